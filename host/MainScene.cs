/*
 * Builds every object of the Main scene: the singleton managers, a camera, and a UI root whose
 * children are the HUD widgets and panels. Each component's public fields are wired to the objects
 * made for it. Build's click clip is set first, so every button made afterwards through Ui carries
 * it. Panels that start closed are created and then deactivated with Hidden. The skin, backpack
 * and car panels also get a UIHide flagged to start hidden, and each owned toggle list gets its
 * own ToggleGroup.
 */
using System.Collections.Generic;
using MiniFramework;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds the boot scene "Main": the managers, the camera and the UI with its panels.
/// </summary>
public static class MainScene
{
    public static void Create()
    {
        // This must come before any Ui call that adds a Button, because Ui copies the clip onto
        // each button when it builds it.
        click = new AudioClip("click");
        Go("GameManager", null, typeof(GameManager));
        // The audio manager's clips are found and then chase, in that order.
        Go("AudioManager", null, typeof(AudioManager)).GetComponent<AudioManager>().clips = new[] { new AudioClip("found"), new AudioClip("chase") };
        Go("Ads", null, typeof(Ads));
        // The camera sits 3 up and 8 back and is pitched down 15 degrees.
        GameObject cam = Go("Main Camera", null, new Vector3(0, 3, -8), typeof(Camera), typeof(CameraRayCheck));
        cam.tag = "MainCamera";
        cam.transform.rotation = Quaternion.Euler(15, 0, 0);
        Transform ui = Go("UI", null, typeof(RectTransform), typeof(UIManager)).transform;

        Ui<UIMask>("UIMask", ui, typeof(Image));
        Ui<UIJoystick>("UIJoystick", ui);
        UIGuide guide = Ui<UIGuide>("UIGuide", ui);
        guide.audioClip = new AudioClip("guide");
        guide.hand = Go("Hand", guide.transform, typeof(RectTransform)).transform;
        UITotalScore total = Ui<UITotalScore>("UITotalScore", ui, typeof(UIHide));
        total.txtTotalScore = Label("Text", total.transform);
        // The skin, car and backpack buttons each get button audio from Ui, a UIHide, and inactive
        // effect and newIcon children from Markers.
        UISkin skin = Ui<UISkin>("UISkin", ui, typeof(Button), typeof(UIHide));
        (skin.effect, skin.newIcon) = Markers(skin);
        UICar car = Ui<UICar>("UICar", ui, typeof(Button), typeof(UIHide));
        (car.effect, car.newIcon) = Markers(car);
        UIBackpack backpack = Ui<UIBackpack>("UIBackpack", ui, typeof(Button), typeof(UIHide));
        (backpack.effect, backpack.newIcon) = Markers(backpack);
        // UIBackpackAnim goes on the backpack's newIcon, which has just been deactivated.
        backpack.newIcon.AddComponent<UIBackpackAnim>();
        UISetting setting = Ui<UISetting>("UISetting", ui);
        ((RectTransform)setting.transform).sizeDelta = new Vector2(116, 120);
        Ui<Button>("btOpen", setting.transform);
        setting.volume = Ui<Toggle>("volume", setting.transform);
        setting.shake = Ui<Toggle>("shake", setting.transform);
        // Both settings start switched on.
        setting.volume.isOn = true;
        setting.shake.isOn = true;

        UIProcess process = Ui<UIProcess>("UIProcess", ui);
        process.txtTitle = Label("txtTitle", process.transform);
        process.sliderProcess = Ui<Slider>("sliderProcess", process.transform);
        // There are three star toggles, star0 to star2, and three key toggles, key0 to key2, under
        // gameHandle.
        process.stars = Many("star", 3, n => Ui<Toggle>(n, process.transform));
        process.gameHandle = Go("gameHandle", process.transform, typeof(RectTransform));
        Many("key", 3, n => Ui<Toggle>(n, process.gameHandle.transform));
        // The level progress panel and UICurScore start inactive. Hidden returns its object, so
        // UICurScore's Text label is added after it has been deactivated.
        Hidden(process.gameObject);
        Label("Text", Hidden(Go("UICurScore", ui, typeof(RectTransform), typeof(UICurScore))).transform);

        // Creation order sets the sibling order of these panels under UI.
        SkinPanel(ui);
        BackpackPanel(ui);
        CarPanel(ui);
        SuccessPanel(ui);
        FailPanel(ui);
        SkinReward(ui);
        UIBackpackReward reward = Ui<UIBackpackReward>("UIBackpackReward", ui);
        reward.btGet = Ui<Button>("btGet", reward.transform);
        reward.btNo = Ui<Button>("btNo", reward.transform);
        reward.BackpackContent = Go("BackpackContent", reward.transform, typeof(RectTransform)).transform;
        // The reward panel holds nine children, backpack0 to backpack8, and starts inactive.
        Children(reward.BackpackContent, "backpack", 9, typeof(RectTransform));
        Hidden(reward.gameObject);
    }

    private static (GameObject effect, GameObject newIcon) Markers(Component side)
    {
        // Both markers start inactive. The tuple order is effect then newIcon, which matches the
        // deconstruction at each caller.
        return (Hidden(Go("effect", side.transform, typeof(RectTransform))), Hidden(Go("newIcon", side.transform, typeof(RectTransform))));
    }

    private static T HiddenPanel<T>(string name, Transform ui) where T : Component
    {
        // The panel gets a UIHide flagged isStartHide and is also deactivated right away.
        T panel = Ui<T>(name, ui, typeof(UIHide));
        panel.GetComponent<UIHide>().isStartHide = true;
        Hidden(panel.gameObject);
        return panel;
    }

    private static void SkinPanel(Transform ui)
    {
        UISkinPanel panel = HiddenPanel<UISkinPanel>("UISkinPanel", ui);
        panel.btClose = Ui<Button>("btClose", panel.transform);
        UISkinAnim carousel = Ui<UISkinAnim>("Carousel", panel.transform, typeof(ToggleGroup));
        ToggleGroup skins = carousel.GetComponent<ToggleGroup>();
        ToggleGroup dots = panel.gameObject.AddComponent<ToggleGroup>();
        // Three pages with nine lockable toggles each give panel.skins 27 entries, appended page
        // by page, so index 9 is skin0 of page1. All 27 share the carousel's ToggleGroup. The
        // three dots share a separate group added on the panel.
        carousel.Pages = Many("page", 3, n => Go(n, carousel.transform, typeof(RectTransform)));
        foreach (GameObject page in carousel.Pages)
        {
            panel.skins.AddRange(Many("skin", 9, n => Toggle(n, page.transform, skins, true)));
        }
        carousel.toggles = Many("dot", 3, n => Toggle(n, carousel.transform, dots, false));
        carousel.btLeft = Ui<Button>("btLeft", carousel.transform);
        carousel.btRight = Ui<Button>("btRight", carousel.transform);
    }

    private static List<Toggle> OwnedList(Component panel, string list, string prefix)
    {
        // Each list gets a new ToggleGroup added on the panel itself, so its nine toggles, each
        // with unlocked and locked children, are exclusive only among themselves.
        ToggleGroup group = panel.gameObject.AddComponent<ToggleGroup>();
        Transform parent = Go(list, panel.transform, typeof(RectTransform)).transform;
        return Many(prefix, 9, n => Toggle(n, parent, group, true));
    }

    private static void BackpackPanel(Transform ui)
    {
        UIBackpackPanel panel = HiddenPanel<UIBackpackPanel>("UIBackpackPanel", ui);
        panel.btClose = Ui<Button>("btClose", panel.transform);
        panel.backpacks = OwnedList(panel, "backpacks", "backpack");
        panel.curAdd = Label("curAdd", panel.transform);
    }

    private static void CarPanel(Transform ui)
    {
        UICarPanel panel = HiddenPanel<UICarPanel>("UICarPanel", ui);
        panel.btClose = Ui<Button>("btClose", panel.transform);
        panel.cars = OwnedList(panel, "cars", "car");
        // There are nine inactive effect objects, the same count as the cars list.
        panel.effects = Many("effect", 9, n => Hidden(Go(n, panel.transform, typeof(RectTransform))));
        panel.btRangeUnlock = Ui<Button>("btRangeUnlock", panel.transform);
        panel.btVideo = Ui<Button>("btVideo", panel.transform);
        // Each of the two buttons gets a Text child named Text.
        Label("Text", panel.btRangeUnlock.transform);
        Label("Text", panel.btVideo.transform);
    }

    private static void SuccessPanel(Transform ui)
    {
        UISuccessPanel panel = Ui<UISuccessPanel>("UISuccessPanel", ui, typeof(UIPanelAudio));
        panel.GetComponent<UIPanelAudio>().aClip = new AudioClip("win");
        panel.backpackProcess = Label("backpackProcess", panel.transform);
        panel.backpackProcessSlider = Ui<Slider>("backpackProcessSlider", panel.transform);
        panel.levelReward = Label("levelReward", panel.transform);
        panel.backpackReward = Label("backpackReward", panel.transform);
        panel.totalReward = Label("totalReward", panel.transform);
        panel.stars = Many("star", 3, n => Ui<Toggle>(n, panel.transform));
        // btGet also carries Flowing and a Shine child. btGet3 carries UIButtonAnim and UIBreath,
        // plus children named label, icon and x2 to x4.
        panel.btGet = Ui<Button>("btGet", panel.transform, typeof(Flowing));
        Go("Shine", panel.btGet.transform, typeof(RectTransform));
        panel.btGet3 = Ui<Button>("btGet3", panel.transform, typeof(UIButtonAnim), typeof(UIBreath));
        foreach (string n in new[] { "label", "icon", "x2", "x3", "x4" })
        {
            Go(n, panel.btGet3.transform, typeof(RectTransform));
        }
        // The score bar is a UISliderAnim with a Slider on the same object and a Text label under
        // it.
        UISliderAnim bar = Ui<UISliderAnim>("ScoreBar", panel.transform, typeof(Slider));
        bar.txtNum = Label("Text", bar.transform);
        // Unlike the panels built with HiddenPanel, the success and fail panels get no UIHide;
        // they are only deactivated.
        Hidden(panel.gameObject);
    }

    private static void FailPanel(Transform ui)
    {
        UIFailPanel panel = Ui<UIFailPanel>("UIFailPanel", ui, typeof(UIPanelAudio));
        panel.GetComponent<UIPanelAudio>().aClip = new AudioClip("lose");
        panel.title = Go("title", panel.transform, typeof(RectTransform)).transform;
        // There are four title children, title0 to title3, each with UITitleAnim.
        Children(panel.title, "title", 4, typeof(RectTransform), typeof(UITitleAnim));
        panel.btVideo = Ui<Button>("btVideo", panel.transform);
        panel.btAgain = Ui<Button>("btAgain", panel.transform);
        Hidden(panel.gameObject);
    }

    private static void SkinReward(Transform ui)
    {
        UISkinReward panel = Ui<UISkinReward>("UISkinReward", ui);
        // Nine gift buttons are built, each with a box, a coin label and a skin object whose
        // previews child holds preview0 to preview25.
        panel.gifts = Many("gift", 9, n =>
        {
            Button gift = Ui<Button>(n, panel.transform);
            Go("box", gift.transform, typeof(RectTransform));
            Label("coin", gift.transform);
            Transform previews = Go("previews", Go("skin", gift.transform, typeof(RectTransform)).transform, typeof(RectTransform)).transform;
            Children(previews, "preview", 26, typeof(RectTransform));
            return gift;
        });
        panel.gameHandles = Many("key", 3, n => Ui<Toggle>(n, panel.transform));
        panel.targetReward = Go("targetReward", panel.transform, typeof(RectTransform)).transform;
        // targetReward holds 26 children, skin0 to skin25.
        Children(panel.targetReward, "skin", 26, typeof(RectTransform));
        panel.btClose = Ui<Button>("btClose", panel.transform);
        panel.btVideo = Ui<Button>("btVideo", panel.transform);
        Ui<UIQuanAnim>("Glow", panel.transform);
        Ui<UIAutoRoate>("Rays", panel.transform);
        Hidden(panel.gameObject);
    }
}
