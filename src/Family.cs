/*
 * Guard that walks a waypoint path, watches a fan-shaped view cone, chases the player once it sees
 * them and catches them on contact. FixedUpdate switches on isPatrol and isFollow. Patrolling runs
 * Patrol and then the sight check, and a sighting switches to the chase. A collision during the
 * chase makes the Rigidbody kinematic, which leaves only the branch that turns the guard to face
 * the player. The NavMeshAgent only plans the chase path; the Rigidbody does all the moving.
 */
using UnityEngine;
using UnityEngine.AI;
using MiniFramework;

public class Family : MonoBehaviour
{
    /// <summary>
    /// Full width of the view cone in degrees; each edge ray is turned by half of it to either side
    /// of forward.
    /// </summary>
    public float checkAngle;
    public float checkRadius;
    /// <summary>
    /// Sight distance for the current physics step: checkRadius cut down to the nearest wall hit,
    /// and mirrored on the light's range.
    /// </summary>
    private float realTimeCheckRadius;
    public float moveSpeed;
    public float followSpeed;
    public float angleSpeed;
    public float followDelay = 0.5f;
    [SerializeField]
    private float curDelay;
    private Rigidbody rig;
    private CapsuleCollider capsuleCollider;
    private Vector3 moveDir;
    private PathPoint pathPoint;
    [SerializeField]
    private int curTargetIndex;
    private bool isForward;
    private bool isPatrol;
    private bool isFollow;
    private Player target;
    private Animator animator;

    private CustomPath path;
    private int wallMask;

    private NavMeshAgent agent;
    private Vector3 targetPos;
    private GameObject spotLight;
    private GameObject warning;

    private Light light;
    private void Start()
    {
        light = GetComponentInChildren<Light>();
        realTimeCheckRadius = checkRadius;
        capsuleCollider = GetComponent<CapsuleCollider>();
        // Starts as a trigger so it does not physically collide while patrolling; Follow turns
        // this off so OnCollisionEnter can fire against the player.
        capsuleCollider.isTrigger = true;
        // Relies on child order: child 1 is the warning marker and child 0 the spotlight.
        warning = transform.GetChild(1).gameObject;
        spotLight = transform.GetChild(0).gameObject;
        wallMask = LayerMask.GetMask("Wall");
        path = GetComponent<CustomPath>();
        animator = GetComponentInChildren<Animator>();
        rig = GetComponent<Rigidbody>();
        target = FindObjectOfType<Player>();    
        agent = GetComponent<NavMeshAgent>();
        // The agent stays off until a sighting, and with updatePosition false it never moves the
        // transform; Follow steers the Rigidbody toward agent.nextPosition instead.
        agent.enabled = false;
        agent.updatePosition = false;
        if (path!=null)
        {
            curTargetIndex = 0;
            pathPoint = path.points[curTargetIndex];
            // Places the guard on waypoint 0 with that waypoint's delay, so the first Patrol step
            // finds it already arrived and waiting.
            transform.position = pathPoint.pos;
            curDelay = pathPoint.delay;
            isForward = true;
            isPatrol = true;
        }
        followSpeed = 4.2f;
    }

    private void FixedUpdate()
    {
        if (isPatrol&&path!=null)
        {
            Patrol();
            RaycastHit hit;
            Vector3 rightDir = Quaternion.AngleAxis(checkAngle / 2, Vector3.up) * transform.forward;
            Vector3 leftDir = Quaternion.AngleAxis(-checkAngle / 2, Vector3.up) * transform.forward;
            // Reset to full length each step; any wall hit closer than the current value shortens
            // it. For example, with checkRadius 8 and walls at 6 ahead and 3 on the left edge, the
            // result is 3.
            realTimeCheckRadius = checkRadius;
            light.range = realTimeCheckRadius;
            if (Physics.Raycast(transform.position + Vector3.up, transform.forward, out hit, checkRadius, wallMask))
            {
                if (hit.distance < realTimeCheckRadius)
                {
                    realTimeCheckRadius = hit.distance;
                    light.range = realTimeCheckRadius;
                }
            }

            if (Physics.Raycast(transform.position + Vector3.up, rightDir, out hit, checkRadius, wallMask))
            {
                if (hit.distance < realTimeCheckRadius)
                {
                    realTimeCheckRadius = hit.distance;
                    light.range = realTimeCheckRadius;
                }
            }

            if (Physics.Raycast(transform.position + Vector3.up, leftDir, out hit, checkRadius, wallMask))
            {
                if (hit.distance < realTimeCheckRadius)
                {
                    realTimeCheckRadius = hit.distance;
                    light.range = realTimeCheckRadius;
                }
            }

            // A hiding player is never seen; otherwise the fan check uses the wall-shortened
            // radius.
            if (target!=null&&!target.isHide&&RangeCheck.FanCheck(transform, target.transform.position, checkAngle, realTimeCheckRadius))
            {
                isPatrol = false;
                isFollow = true;
                spotLight.SetActive(false);
                warning.SetActive(true);
                agent.enabled = true;
                target.BeFound();
            }
        }
        else if (isFollow)
        {
            if (target != null && !target.failed)
            {
                Follow();
            }
            else
            {
                animator.SetBool("Walk", false);
                animator.SetBool("Run", false);
                isFollow = false;
            }
            
        }
        else if (rig.isKinematic&&target!=null)
        {
            moveDir = (target.transform.position - transform.position).normalized;
            transform.forward = Vector3.Slerp(transform.forward, moveDir, angleSpeed * Time.deltaTime);
        }
    }

    private void Patrol()
    {
        if (Vector3.Distance(transform.position,pathPoint.pos)<0.1f)
        {
            // A one-point path has nowhere to go, so the guard stays put.
            if (path.points.Count<2)
            {
                return;
            }
            curDelay -= Time.deltaTime;
            if (curDelay>0)
            {
                animator.SetBool("Walk", false);
                animator.SetBool("Run", false);
                return;
            }
            // Inside the path, the index steps one way in the current direction, and stepping back
            // below 0 turns around to index 1. At the last index a circle path wraps to 0, while a
            // ping path steps back and reverses. With 3 points, a ping path visits 0, 1, 2, 1, 0,
            // 1, 2.
            if (curTargetIndex<path.points.Count-1)
            {
                if (isForward)
                {
                    curTargetIndex++;
                }
                else 
                {
                    curTargetIndex--;
                    if (curTargetIndex<0)
                    {
                        curTargetIndex = 1;
                        isForward = true;
                    }
                }
                
            }
            else if (path.pathType==PathType.circle)
            {
                curTargetIndex = 0;
            }
            else if (path.pathType == PathType.ping)
            {
                curTargetIndex--;
                isForward = false;
            }
        }
        pathPoint = path.points[curTargetIndex];
        curDelay = pathPoint.delay;
        // Flattens the target to the guard's height, so distance and direction ignore vertical
        // offset.
        pathPoint.pos.y = transform.position.y;
        animator.SetBool("Walk", true);
        animator.SetBool("Run", false);
        moveDir = (pathPoint.pos - transform.position).normalized;
        rig.MovePosition(rig.position + moveDir * Time.deltaTime * moveSpeed);
        transform.forward = Vector3.Slerp(transform.forward, moveDir, angleSpeed * Time.deltaTime);
    }

    private void Follow()
    {
        if (capsuleCollider.isTrigger)
        {
            capsuleCollider.isTrigger = false;
        }
        if (followDelay<=0)
        {
            // Re-plans to the player's current position each step and moves at followSpeed toward
            // the agent's simulated next position.
            agent.SetDestination(target.transform.position);
            moveDir = (agent.nextPosition - transform.position).normalized;
            rig.MovePosition(rig.position + moveDir * Time.deltaTime * followSpeed);
            animator.SetBool("Walk", false);
            animator.SetBool("Run", true);
            if (warning.activeSelf)
            {
                warning.SetActive(false);
            }
        }
        else
        {
            animator.SetBool("Walk", false);
            animator.SetBool("Run", false);
            // With the default 0.5, the guard stands still for about half a second of physics
            // steps before running.
            followDelay -= Time.deltaTime;
        }
    }

    private void OnCollisionEnter(Collision other) 
    {
        // Contact counts only while chasing. It fails the player, halts the agent, clears both
        // states and makes the body kinematic, so FixedUpdate moves to the face-target branch.
        if (other.transform.tag=="Player")
        {
            if (isFollow)
            {
                target.Fail();
                agent.isStopped = true;
                isFollow = false;
                isPatrol = false;
                rig.isKinematic = true;
                animator.SetBool("Walk", false);
                animator.SetBool("Run", false);
                animator.Play("Talk");
            }
        }
    }
}
