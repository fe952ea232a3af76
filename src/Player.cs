/*
 * Player controller that moves from joystick drags or keyboard axes and swaps between a visible
 * skin and an idle model. It reports hiding through isHide, which guards check before spotting the
 * player. Joystick events set joyActive and moveDir, and Move reads the keyboard only while no
 * drag is active. Triggers collect items and game handles. Fail, called by a guard on contact,
 * stops movement and opens the fail panel a second later. Skin and backpack choices come from
 * saved data and are reapplied on events.
 */
using UnityEngine;
using DG.Tweening;
using MiniFramework;

public class Player : MonoBehaviour
{
    public float walkSpeed;
    public float runSpeed;
    public float angleSpeed;

    public bool isRun;

    public GameObject floatTxt;
    public GameObject floatTxt2;

    private Rigidbody rig;
    private CapsuleCollider capsuleCollider;
    private Vector3 moveDir;
    public bool failed;
    private UIJoystick uIJoystick;
    private bool joyActive;
    private Animator animator;

    private GameObject curSkin;
    private GameObject curBackpackSkin;

    public Backpack backpack;
    public GameObject idleModel;
    private GameObject curIdleSkin;

    public bool isHide;
    public AudioClip pickUpClip;
    private bool hasMove;
    private bool beFound;
    void Start()
    {
        isRun = true;
        // Runs first so curSkin, animator and backpack exist before any input handler uses them.
        SkinInit(null);
        rig = GetComponent<Rigidbody>();
        capsuleCollider = GetComponent<CapsuleCollider>();
        uIJoystick = UIManager.Instance.GetPanel<UIJoystick>();
        if (uIJoystick!=null)
        {
            uIJoystick.OnBeginDragHandler += ChangeWalkModel;
            uIJoystick.OnDragHandler += SetDir;
            uIJoystick.OnEndDragHandler += ChangeIdleModel;
        }
        Singleton<EventManager>.Instance.Regist("ChangeSkin", SkinInit);
        Singleton<EventManager>.Instance.Regist("ChangeBackpack", BackpackInit);

        angleSpeed = 80;
        runSpeed = 4;
    }

    private void SetDir(Vector2 dir)
    {
        if(failed)
        {
            return;
        }
        moveDir.x = dir.x;
        moveDir.z = dir.y;
    }

    private void ChangeWalkModel()
    {
        if(failed)
        {
            return;
        }
        UIManager.Instance.Close<UISetting>();
        // While true, Move skips keyboard input and keeps the joystick direction.
        joyActive = true;
        idleModel.SetActive(false);
        curSkin.SetActive(true);
        isHide = false;
        if (isRun)
        {
            animator.SetBool("Walk", false);
            animator.SetBool("Run", true);
        }
        else
        {
            animator.SetBool("Walk", true);
            animator.SetBool("Run", false);
        }
    }

    private void ChangeIdleModel()
    {
        joyActive = false;
        animator.SetBool("Walk", false);
        animator.SetBool("Run", false);
        moveDir = Vector3.zero;
        // Input is cleared even after failing, but the model swap and hiding happen only while
        // still in play.
        if (failed)
        {
            return;
        }
        idleModel.SetActive(true);
        curSkin.SetActive(false);
        isHide = true;
    }

    void Update()
    {
        // isRun starts true; the first Shift release switches to walking, and holding Shift runs
        // again.
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            isRun = true;
        }
        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            isRun = false;
        }

    }
    private void FixedUpdate()
    {
        if (failed)
        {
            return;
        }
        Move();
    }

    void Move()
    {
        
        if (!joyActive)
        {
            moveDir.x = Input.GetAxisRaw("Horizontal");
            moveDir.z = Input.GetAxisRaw("Vertical");
            if(moveDir.x!=0||moveDir.z!=0)
            {
                idleModel.SetActive(false);
                curSkin.SetActive(true);
                isHide = false;
                if (isRun)
                {
                    animator.SetBool("Walk", false);
                    animator.SetBool("Run", true);
                }
                else
                {
                    animator.SetBool("Walk", true);
                    animator.SetBool("Run", false);
                }
                if (!hasMove)
                {
                    hasMove = true;
                    UIManager.Instance.Close<UIGuide>();
                }
            }
            else if (hasMove)
            {
                // Stopping hides the player only after the first move, so before ever moving the
                // player stays visible and can be spotted.
                moveDir = Vector3.zero;
                if (failed)
                {
                    return;
                }
                idleModel.SetActive(true);
                curSkin.SetActive(false);
                isHide = true;
            }

            
        }
        if (moveDir != Vector3.zero)
        {
            // Slerp clamps its factor to 1. With angleSpeed 80 and a 0.02 s step, 80 × 0.02 = 1.6,
            // so the turn is immediate. Movement then follows the facing rather than moveDir.
            transform.forward = Vector3.Slerp(transform.forward, moveDir.normalized, angleSpeed * Time.deltaTime);
            if (isRun)
            {
                    rig.MovePosition(transform.position + transform.forward * Time.deltaTime * runSpeed);
            }
            else
            {
                    rig.MovePosition(transform.position + transform.forward * Time.deltaTime * walkSpeed);
            }
        }
        else
        {
            // With no input, velocity is cleared so the body does not slide.
            rig.velocity = Vector3.zero;
        }
    }

    //被发现
    public void BeFound()
    {
        // The alert sound, music change and vibration happen only on the first sighting; later
        // calls do nothing.
        if (!beFound)
        {
            if (MonoSingleton<AudioManager>.Instance.isShake==1)
            {
                Vibrator.Peek();
            }
            beFound = true;
            MonoSingleton<AudioManager>.Instance.PlaySound(MonoSingleton<AudioManager>.Instance.clips[0], false);
            MonoSingleton<AudioManager>.Instance.PlayMusic(MonoSingleton<AudioManager>.Instance.clips[1]);
        }
    }

    public void Idle()
    {
        animator.SetBool("Walk", false);
        animator.SetBool("Run", false);
    }

    //被抓
    public void Fail()
    {

        failed = true;
        // Setting failed stops Move and the joystick handlers. The "BeCatch" event is sent at
        // once, but the fail panel opens after a 1 s delay.
        animator.Play("Fail");
        rig.isKinematic = true;
        DelayAction.Excute(this,1, () => 
        {
            GameManager.Instance.BeCatch();
        });
        Singleton<EventManager>.Instance.Dispatch("BeCatch");
        if(MonoSingleton<AudioManager>.Instance.isShake==1)
        {
            Vibrator.Pop();
        }
    }

    //接触事件
    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag=="Item")
        {
            other.transform.GetComponent<Item>().PickUp(transform,floatTxt,floatTxt2, pickUpClip);
        }
        if(other.transform.tag=="GameHandle")
        {
            other.transform.GetComponent<GameHandle>().PickUp();
        }
    }

    //皮肤切换刷新
    private void SkinInit(object[] data)
    {
        // The child at index skinID becomes curSkin and stays shown, and every other child is
        // hidden; skinID 2 leaves only child 2 active.
        transform.GetChild(0).gameObject.SetActive(false);
        for(int i = 0;i<transform.childCount;i++)
        {
            if(i == GameManager.Instance.playerData.skinID)
            {
                curSkin = transform.GetChild(i).gameObject;
                curSkin.SetActive(true);
            }
            else
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        animator = curSkin.GetComponent<Animator>();
        BackpackInit(null);
        // GetComponentInChildren skips inactive objects by default, so backpacks under the hidden
        // skins are not returned.
        backpack = GetComponentInChildren<Backpack>();
        backpack.player = this;
    }

    //背包切换
    private void BackpackInit(object[] data)
    {
        // Within the current skin's Backpack, and likewise in the idle model, only the child at
        // backpackID stays active.
        Transform skin = curSkin.GetComponentInChildren<Backpack>().transform;
        for(int i = 0;i<skin.childCount;i++)
        {
            if (i == GameManager.Instance.playerData.backpackID)
            {
                curBackpackSkin = skin.GetChild(i).gameObject;
                curBackpackSkin.SetActive(true);
            }
            else
            {
                skin.GetChild(i).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < idleModel.transform.childCount; i++)
        {
            if (i == GameManager.Instance.playerData.backpackID)
            {
                curIdleSkin = idleModel.transform.GetChild(i).gameObject;
                curIdleSkin.SetActive(true);
            }
            else
            {
                idleModel.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    private void OnDestroy()
    {
        // Unhooks the joystick and event handlers so nothing calls into a destroyed player.
        if(uIJoystick != null)
        {
            uIJoystick.OnBeginDragHandler -= ChangeWalkModel;
            uIJoystick.OnDragHandler -= SetDir;
            uIJoystick.OnEndDragHandler -= ChangeIdleModel;
        }
        Singleton<EventManager>.Instance.UnRegist("ChangeSkin", SkinInit);
        Singleton<EventManager>.Instance.UnRegist("ChangeBackpack", BackpackInit);
    }
}
