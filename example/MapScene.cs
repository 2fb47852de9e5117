/*
 * Builds a map scene's object tree in code. It creates the player, carrying the camera and a
 * weapon rack with a slot per gun, a managers object, and a UI root holding the HUD, pause,
 * results, shop, popup and tutorial screens. Each builder makes nodes through Widgets, stores them
 * in the screen component's public fields, and wires buttons and sliders to that component's
 * response methods. The names and nesting made here are the paths Host.Find matches and Host.Show
 * prints. Many panels start inactive.
 */
using UnityEngine;
using static Widgets;

/// <summary>A map scene ("map1".."map4"), built as its scene file would be: the player with the
/// camera and weapons of the first-person kit, the sniper-mode manager, and the HUD and the
/// screens of a match.</summary>
public static class MapScene
{
    /// <summary>
    /// Sprite names put under each weapon offer's "front" node, all created inactive.
    /// </summary>
    public static readonly string[] GunNodes =
        { "M16", "AWP", "AK47", "SL8G", "AS50", "M400", "WA2000", "Deagle", "P90", "M249", "MG3", "Gatling", "Bomb" };

    public static void Build()
    {
        // The player sits at the root, and the camera is its child 1.6 units up, tagged MainCamera
        // so Camera.main can find it.
        Transform player = Add<PlayerController>(null, "Player").transform;
        GameObject camera = Node(player, "Main Camera");
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 1.6f, 0);
        camera.AddComponent<Camera>();
        PlayerWeapons weapons = Add<PlayerWeapons>(camera.transform, "Weapons");
        // CameraKick is handed the Weapons object that sits under the camera.
        camera.AddComponent<CameraKick>().weaponObj = weapons.gameObject;
        // Slot 0 is the inactive "Hands". Guns 0 through GUNS.BOMB fill slots 1 onward, so the 14
        // slots fit only while GUNS.BOMB is at most 12.
        weapons.weaponOrder = new GameObject[14];
        weapons.weaponOrder[0] = Node(weapons.transform, "Hands", false);
        for (int i = 0; i <= (int)GUNS.BOMB; i++)
        {
            // Each weapon starts inactive, is named after the weapon manager's entry for its
            // index, and gets a "Mesh" child as its weaponMesh.
            WeaponBehavior weapon = Add<WeaponBehavior>(weapons.transform, GameR.weaponManager.GetWeapon(i).name, false);
            weapon.weaponMesh = Node(weapon.transform, "Mesh");
            weapons.weaponOrder[i + 1] = weapon.gameObject;
        }

        GameObject managers = Node(null, "Managers");
        // Reading Prefabs.Gangster builds the gangster prefab on first use and returns the same
        // object after that.
        managers.AddComponent<GangsterManagerS>().gangsterPref = Prefabs.Gangster;
        managers.AddComponent<GameSoundResPlayR>();

        Transform ui = Add<PanelAll>(null, "UI Root").transform;
        // These two objects only carry their components; the buttons of their prefabs are wired in
        // Host.RegisterScenes.
        Add<GetMsg>(ui, "GetMsgUI");
        Add<WpRecommend>(ui, "WpRecommendUI");
        BuildHUD(ui);
        BuildPause(ui);
        BuildOver(ui);

        GrenadeUI grenade = Add<GrenadeUI>(ui, "GrenadeUI");
        // The grenade shop panel starts hidden and has a TweenScale. All five buttons share
        // GrenadeBtnResponse.
        grenade.panelObj = Node(grenade.transform, "GrenadeShop", false);
        grenade.panelObj.AddComponent<TweenScale>();
        Label(grenade.panelObj.transform, "Text", "Out of grenades");
        Buttons(grenade.panelObj.transform, grenade.GrenadeBtnResponse, "Close", "Watch", "PayItem1", "PayItem2", "PayItem3");

        PlayRateFps1 rate = Add<PlayRateFps1>(ui, "RateUI");
        // The rate prompt panel also starts hidden, with its two buttons on PlayRateBtnResponse.
        rate.playRateFps1 = Node(rate.transform, "Rate", false);
        Label(rate.playRateFps1.transform, "Text", "Enjoying the game? Rate it!");
        Buttons(rate.playRateFps1.transform, rate.PlayRateBtnResponse, "Close", "Rate");

        // Popup leaves each panel active, with a Text label and a Close button on
        // PopupBtnResponse.
        Popup<MedicalUI>(ui, "MedicalUI", "MedicalShop", "No medkit to use, or no need of one");
        Popup<NewPGiftUI>(ui, "NewGiftUI", "NewGiftPanel", "New player gift");
        Popup<ContinueUI>(ui, "ContinueUI", "Continue", "Continue?");
        Add<TJWpUI>(ui, "TJWpUI");
        QDT qdt = Add<QDT>(ui, "QDT");
        qdt.addBlood = Sprite(qdt.transform, "AddBlood").gameObject;
        qdt.result = Sprite(qdt.transform, "QDTResult").gameObject;

        // Nodes built later come later in Active's order, so when a path matches several objects,
        // Find picks the later one.
        BuildGuide(ui);
        Prefabs.Message(ui);
    }

    static void BuildHUD(Transform ui)
    {
        PlayUI play = Add<PlayUI>(ui, "PlayUI");
        Transform hud = (play.playUI = Node(play.transform, "HUD")).transform;
        // The radar sprite hangs directly under PlayUI, outside the HUD node; every other HUD
        // element is under HUD.
        play.rader = Sprite(play.transform, "Radar").gameObject;
        play.sniperShot = Sprite(hud, "SniperShot").gameObject;
        // The field-of-view slider starts at 0.5 and calls DoCameraFovS on change. The blood
        // slider below starts full and has no callback.
        play.cameraFovS = Slider(hud, "CameraFov", 0.5f, play.DoCameraFovS);
        play.slight = Sprite(hud, "Sight").gameObject;
        play.gunClip = Label(hud, "GunClip");
        play.clipSS = Sprite(hud, "ClipIcon");
        play.medicalCount = Label(hud, "MedicalCount");
        play.medicalSS = Sprite(hud, "MedicalIcon");
        play.coinsCount = Label(hud, "Coins");
        play.eggCount = Label(hud, "DecoyCount");
        play.eggSS = Sprite(hud, "DecoyIcon");
        play.gCount = Label(hud, "GrenadeCount");
        play.gSS = Sprite(hud, "GrenadeIcon");
        play.killCount = Label(hud, "KillCount");
        play.bloodSlider = Slider(hud, "Blood", 1);
        play.bloodLabel = Label(hud, "BloodLabel");
        play.eggCool = Sprite(Node(hud, "DecoyCoolPanel").transform, "DecoyCool");
        play.snperIcon = Sprite(hud, "SniperIcon").gameObject;
        play.curLevel = Label(Node(hud, "LevelPanel").transform, "Level");
        play.leftTime = Label(Node(hud, "TimePanel").transform, "Time");
        // The task panel and its two labels start hidden.
        Transform task = Node(hud, "TaskPanel", false).transform;
        play.taskname = Label(task, "TaskName");
        play.task = Label(task, "Task");
        play.ydPanel = Node(hud, "Hint");
        Label(play.ydPanel.transform, "Text", "Tap Zoom to scope in, hold Fire to shoot");
        Transform wpBtn = Button(Node(hud, "rightbottom").transform, "WpBtn", () => play.PlayBtnResponse()).transform;
        // Adds one inactive sprite per GUNS name except NULL and GRENADE to the weapon button.
        foreach (string gun in System.Enum.GetNames(typeof(GUNS)))
            if (gun != "NULL" && gun != "GRENADE")
                Sprite(wpBtn, gun, false);
        // FireBtn carries FireBtnClick and no BtnClick, so Host's press and release reach it and
        // click does not.
        Node(hud, "FireBtn").AddComponent<FireBtnClick>();
        // Every HUD button shares one callback, PlayBtnResponse.
        Buttons(hud, () => play.PlayBtnResponse(), "ReloadBtn", "Zoom", "Jump", "Crouch", "SwitchBtn", "ClipCount",
            "MedicalBtn", "GenageBtn", "Decoy", "RecommandWP", "NewGift", "Pause");
    }

    static void BuildPause(Transform ui)
    {
        PauseUI pause = Add<PauseUI>(ui, "PauseUI");
        Transform p = (pause.qPause = Node(pause.transform, "Pause")).transform;
        // The ad panel and the menu both sit under the "Pause" node kept in qPause. The menu gets
        // the TweenScale stored in ts.
        pause.pauseUi = Node(p, "PauseAd");
        Label(pause.pauseUi.transform, "Text", "Advertisement");
        Transform menu = (pause.pauseObj = Node(p, "PauseMenu")).transform;
        pause.ts = pause.pauseObj.AddComponent<TweenScale>();
        // Both sliders start at 0.49, each with its own change handler, and each has a label
        // beside it.
        pause.sensitivity = Slider(menu, "Sensitivity", 0.49f, pause.SensitivityChange);
        pause.sensitivityValue = Label(menu, "SensitivityValue");
        pause.smoothSpeedSlider = Slider(menu, "SmoothSpeed", 0.49f, pause.SmoothSpeedChange);
        pause.smoothSpeedLabel = Label(menu, "SmoothSpeedValue");
        Buttons(menu, pause.PauseBtnResponse, "Resume", "Exit", "More", "GetFreeCoins", "WpReco", "Game1");
        // The offer's component goes on PauseUI's own object, while its panel goes under the pause
        // menu.
        pause.wpRecommend2 = Offer(pause.transform, menu, "PauseOffer");
        // The loading bar starts empty and has no callback.
        pause.slider = Slider(p, "PauseLoading", 0);
    }

    static void BuildOver(Transform ui)
    {
        OverUI over = Add<OverUI>(ui, "OverUI");
        Transform o = (over.qOver = Node(over.transform, "Over")).transform;
        over.result = Label(o, "Result");
        over.mode = Label(o, "Mode", "Sniper");
        over.kills = Label(o, "Kills");
        over.headShots = Label(o, "Headshots");
        over.time = Label(o, "Time");
        over.reward = Label(o, "Reward");
        over.levelObj = Node(o, "LevelPanel");
        over.level = Label(over.levelObj.transform, "Level");
        over.starBg = Sprite(o, "StarBg").gameObject;
        over.stars = new GameObject[3];
        // Star1 to Star3 start hidden under StarBg, in stars[0] to stars[2].
        for (int i = 0; i < 3; i++)
            over.stars[i] = Sprite(over.starBg.transform, "Star" + (i + 1), false).gameObject;
        Buttons(o, over.ResponseQOverBtn, "RestartBtn", "MenuBtn", "RateBtn", "ShareBtn", "RankBtn", "MoreBtn",
            "GetFreeCoins", "WpReco");
        // NextLevelBtn shares ResponseQOverBtn with the other buttons, but is also kept in its own
        // field.
        over.nextLevelBtn = Button(o, "NextLevelBtn", over.ResponseQOverBtn);
        over.wpRecommend2 = Offer(over.transform, o, "OverOffer");
        over.slider = Slider(o, "OverLoading", 0);

        // The result popup is a separate screen beside OverUI, with one OK button.
        OverResultUI overResult = Add<OverResultUI>(ui, "OverResultUI");
        overResult.resultObj = Node(overResult.transform, "OverResult");
        overResult.result = Label(overResult.resultObj.transform, "Result");
        Button(overResult.resultObj.transform, "OK", overResult.OverResultBtnResponse);
    }

    /// <summary>The small weapon offer of the pause and results screens: its panel on the screen,
    /// its component on an object that is always active.</summary>
    static WpRecommend2 Offer(Transform owner, Transform screen, string name)
    {
        WpRecommend2 offer = Add<WpRecommend2>(owner, name);
        // The panel named "Offer" is made under the screen, apart from the component's own object.
        offer.wpRecommendObj = Node(screen, "Offer");
        Sprite(offer.wpRecommendObj.transform, "Bg1", false);
        Transform front = Node(offer.wpRecommendObj.transform, "front").transform;
        Label(front, "GunName");
        foreach (string gun in GunNodes)
            Sprite(front, gun, false);
        return offer;
    }

    static void BuildGuide(Transform ui)
    {
        GuidePlay guide = Add<GuidePlay>(ui, "GuidePlayUI");
        guide.guidePlayObj = Node(guide.transform, "GuidePlay");
        // guide1 starts hidden. Its six hint buttons sit under "sfy", and its "ClipCount" hint
        // sits directly under guide1; all seven are inactive and call GuidePlayBtnResponse.
        Transform guide1 = Node(guide.guidePlayObj.transform, "guide1", false).transform;
        Transform sfy = Node(guide1, "sfy").transform;
        foreach (string hint in new[] { "SwitchBtn", "MedicalBtn", "Crouch", "ReloadBtn", "GenageBtn", "FireBtn" })
            Button(sfy, hint, guide.GuidePlayBtnResponse, false);
        Button(guide1, "ClipCount", guide.GuidePlayBtnResponse, false);
        Transform guide2 = Node(guide.guidePlayObj.transform, "guide2", false).transform;
        // guide2 also starts hidden, and its two buttons call GuidePlayBtnPressed instead.
        Button(guide2, "MoveAround", guide.GuidePlayBtnPressed, false);
        Button(guide2, "RotateAround", guide.GuidePlayBtnPressed, false);
    }
}
