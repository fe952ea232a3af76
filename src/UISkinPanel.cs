/*
 * Skin selection screen: toggles are enabled and shown as unlocked according to unlockedSkinID,
 * and turning one on stores a skin ID and dispatches ChangeSkin. The ID combines the current page
 * of the child UISkinAnim with the toggle's sibling index, at nine skins per page. Closing turns
 * off the first child of the unlocked toggles, hides the panel through UIHide and reopens the
 * main-screen panels.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniFramework;
using UnityEngine.UI;

public class UISkinPanel : UIPanel
{
    public Button btClose;
    public List<Toggle> skins = new List<Toggle>();
    private UISkinAnim uISkinAnim;
     
    private void Start()
    {
        // Cached in Start, before any toggle handler reads curPage.
        uISkinAnim = GetComponentInChildren<UISkinAnim>();

        btClose.onClick.AddListener(()=> 
        {
            Close();
        });

        foreach (var skin in skins)
        {
            int id = skin.transform.GetSiblingIndex();
            skin.onValueChanged.AddListener((value)=> 
            {
                if (value)
                {
                    // Each page holds nine skins, so page 2 with sibling index 4 gives skin 22.
                    GameManager.Instance.playerData.skinID = uISkinAnim.curPage * 9 + id;
                    EventManager.Instance.Dispatch("ChangeSkin", null);
                }
            });
        }
    }

    private void OnEnable()
    {
        // Here the list index i is compared directly with unlockedSkinID and skinID.
        for (int i = 0; i < skins.Count; i++)
        {
            if (GameManager.Instance.playerData.unlockedSkinID.Contains(i))
            {
                skins[i].transform.GetChild(0).gameObject.SetActive(true);
                skins[i].transform.GetChild(1).gameObject.SetActive(false);
                skins[i].interactable = true;
            }
            else
            {
                skins[i].transform.GetChild(0).gameObject.SetActive(false);
                skins[i].transform.GetChild(1).gameObject.SetActive(true);
                skins[i].interactable = false;
            }

            if (GameManager.Instance.playerData.skinID == i)
            {
                skins[i].isOn = true;
            }
            else
            {
                skins[i].isOn = false;
            }
        }
    }

    public override void Close()
    {
        // Only unlocked toggles have child 0 active, so only those are turned off.
        for (int i = 0; i < skins.Count; i++)
        {
            if (GameManager.Instance.playerData.unlockedSkinID.Contains(i))
            {
                skins[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        GetComponent<UIHide>().Hide();
        MonoSingleton<UIManager>.Instance.Open<UITotalScore>();
        MonoSingleton<UIManager>.Instance.Open<UISkin>();
        MonoSingleton<UIManager>.Instance.Open<UICar>();
        MonoSingleton<UIManager>.Instance.Open<UIBackpack>();
    }

    public override void Open()
    {
        GetComponent<UIHide>().Show();
    }

    public override void Refresh()
    {
    }
}
