/*
 * Shows the player's total score, rewriting the label on enable and whenever Refresh is called;
 * other panels call Refresh after changing the score. Open and Close show or hide the panel
 * through UIHide.
 */
using UnityEngine;
using MiniFramework;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UITotalScore : UIPanel
{
    public Text txtTotalScore;

    private UIHide uIHide;

    public override void Close()
    {
        uIHide.Hide();
    }

    public override void Open()
    {
        uIHide.Show();
    }

    public override void Refresh()
    {
        txtTotalScore.text = GameManager.Instance.playerData.score + string.Empty;
    }

    private void OnEnable()
    {
        txtTotalScore.text = GameManager.Instance.playerData.score + string.Empty;
    }

    private void Start()
    {
        // Cached in Start, so Open and Close depend on Start having run.
        uIHide = GetComponent<UIHide>();
        // The panel reopens after each scene load for as long as it exists.
        SceneManager.sceneLoaded += OnSceneLoad;
    }

    private void OnDestroy()
    {
        // Unsubscribes from the static event so a destroyed panel is not reopened.
        SceneManager.sceneLoaded -= OnSceneLoad;
    }

    private void OnSceneLoad(Scene scene, LoadSceneMode mode)
    {
        Open();
    }
}
