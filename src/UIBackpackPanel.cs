/*
 * Lets the player pick among backpack toggles, enabling only unlocked ones and showing the current
 * reward bonus as a percentage. Start wires each toggle so that turning it on stores its sibling
 * index as backpackID, refreshes the label and dispatches ChangeBackpack. OnEnable syncs each
 * toggle's locked look, interactability and on-state from playerData every time the panel appears.
 * Closing hides the panel through UIHide and reopens the main-screen panels.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniFramework;
using UnityEngine.UI;

public class UIBackpackPanel : UIPanel
{
    public Button btClose;
    public List<Toggle> backpacks = new List<Toggle>();
    public Text curAdd;

    private void Start()
    {
        btClose.onClick.AddListener(() =>
        {
            Close();
        });

        foreach (var backpack in backpacks)
        {
            // The sibling index is read once and captured per toggle, so a toggle's position in
            // the hierarchy is its backpack ID.
            int id = backpack.transform.GetSiblingIndex();
            backpack.onValueChanged.AddListener((value) =>
            {
                if (value)
                {
                    GameManager.Instance.playerData.backpackID = id;
                    // Refresh runs before the dispatch, so the percentage is already updated when
                    // listeners react.
                    Refresh();
                    EventManager.Instance.Dispatch("ChangeBackpack", null);
                }
            });
        }
    }

    private void OnEnable()
    {
        for (int i = 0; i < backpacks.Count; i++)
        {
            if (GameManager.Instance.playerData.unlockedBackpackID.Contains(i))
            {
                // Child 0 is the unlocked look and child 1 the locked look; locked toggles also
                // cannot be clicked.
                backpacks[i].transform.GetChild(0).gameObject.SetActive(true);
                backpacks[i].transform.GetChild(1).gameObject.SetActive(false);
                backpacks[i].interactable = true;
            }
            else
            {
                backpacks[i].transform.GetChild(0).gameObject.SetActive(false);
                backpacks[i].transform.GetChild(1).gameObject.SetActive(true);
                backpacks[i].interactable = false;
            }

            // OnEnable first runs before Start, so the first sync fires no listener; on later
            // enables a change of isOn raises onValueChanged, and the handler stores backpackID
            // again and dispatches ChangeBackpack.
            if (GameManager.Instance.playerData.backpackID == i)
            {
                backpacks[i].isOn = true;
            }
            else
            {
                backpacks[i].isOn = false;
            }
        }

        Refresh();
    }

    public override void Close()
    {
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
        // The bonus is stored as a fraction; multiplying by 100 and truncating to int gives the
        // label, e.g. 0.2 shows "20%".
        curAdd.text = ((int)(GameManager.Instance.playerData.curBackpackAddReward * 100)) + "%";
    }
}
