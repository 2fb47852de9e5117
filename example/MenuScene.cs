/*
 * Builds the menu scene in code. It creates a LoadGame object pointing at the shared Game prefab,
 * the ads object, and a UI root with the main menu, store tabs, level picker, level info, popups,
 * loading screen and tutorial. Each screen component gets its panels, labels, sprites and sliders
 * in its public fields, and most of a screen's buttons share one response. The loading panel is
 * built after the store and level screens, then handed to both.
 */
using UnityEngine;
using static Widgets;

/// <summary>The menu scene "UI2", built as its scene file would be: every screen's component on its
/// object, its Inspector fields wired, its buttons and sliders wired to their responses.</summary>
public static class MenuScene
{
    public static void Build()
    {
        // Prefabs.Game builds the Game prefab on first access and returns that same object
        // afterward.
        Add<LoadGame>(null, "LoadGame").game = Prefabs.Game.transform;
        Add<EasyMobileAds>(null, "EasyMobile");
        Transform ui = Add<PanelAll>(null, "UI Root").transform;

        Menu menu = Add<Menu>(ui, "MenuUI");
        menu.menuObj = Node(menu.transform, "Menu");
        Label(menu.menuObj.transform, "Title", "SNIPER");
        // Play and Exit both call MenuBtnResponse.
        Buttons(menu.menuObj.transform, menu.MenuBtnResponse, "Play", "Exit");

        BuildStore(ui);
        BuildLevels(ui);

        LevelInfoFps1 levelInfo = Add<LevelInfoFps1>(ui, "LevelInfo");
        levelInfo.levelInfo = Node(levelInfo.transform, "LevelInfoPanel");
        levelInfo.task = Label(levelInfo.levelInfo.transform, "Task");
        levelInfo.task2 = Label(levelInfo.levelInfo.transform, "Task2");
        // Both buttons call OnClick, and the loading bar below starts empty.
        Buttons(levelInfo.levelInfo.transform, levelInfo.OnClick, "PlayBtn", "CloseBtn");
        levelInfo.slider = Slider(levelInfo.levelInfo.transform, "LevelInfoBar", 0);

        // Popup gives the map dialog its panel, text and Close button. The three labels and the
        // Watch button are added to that panel.
        MapDlg mapDlg = Popup<MapDlg>(ui, "MapDlgUI", "MapDlg", "This map is locked");
        mapDlg.mapName = Label(mapDlg.panelObj.transform, "MapName");
        mapDlg.watchAd = Label(mapDlg.panelObj.transform, "WatchAd");
        mapDlg.passedLevel = Label(mapDlg.panelObj.transform, "PassedLevel");
        Button(mapDlg.panelObj.transform, "Watch", mapDlg.MapDlgBtnResponse);
        Popup<ShopZZ>(ui, "ShopUI", "Shop", "Coin shop");
        Popup<StartGift>(ui, "StartGiftUI", "StartGiftPanel", "Starter gift");
        Popup<DefenseUI>(ui, "DefenseGiftUI", "DefenseGiftPanel", "Defence gift");

        LoadingToPlay loading = Add<LoadingToPlay>(ui, "LoadingUI");
        loading.loadingObj = Node(loading.transform, "Loading");
        loading.slider = Slider(loading.loadingObj.transform, "LoadingBar", 0);
        // Transform.Find by child name finds the screens BuildStore and BuildLevels made, so those
        // must run first under these names.
        ui.Find("StoreUI").GetComponent<Store>().loading = loading.loadingObj;
        ui.Find("LevelUI").GetComponent<LevelS>().loading = loading.loadingObj;

        BuildGuide(ui);
        Add<GetMsg>(ui, "GetMsgUI");
        Add<WpRecommend>(ui, "WpRecommendUI");
        Prefabs.Message(ui);
    }

    static void BuildStore(Transform ui)
    {
        Store store = Add<Store>(ui, "StoreUI");
        Transform s = (store.storeObj = Node(store.transform, "Store")).transform;
        store.coins = Label(s, "Coins");
        store.medical = Label(s, "Medical");
        // One callback shared by the store's top buttons and the map tab's Play button.
        EventDelegate.Callback storeResponse = () => store.StoreBtnResponse();
        Buttons(s, storeResponse, "Back", "TabMap", "Weapon", "Defense", "Set", "Shop", "GetFreeCoins", "Rate", "ACHV",
            "WpGift", "DefenseGift", "StartGift", "Game1");

        Transform map = (store.map = Node(s, "Map")).transform;
        // Map i stores its Level label at rankScores[i - 1]. Maps 2 to 4 also get an "Unlock" node
        // with its two labels, Map1 does not, and each map has a Rank button beside it.
        store.rankScores = new UILabel[4];
        for (int i = 1; i <= 4; i++)
        {
            Transform m = Button(map, "Map" + i, () => store.MapBtnResponse()).transform;
            store.rankScores[i - 1] = Label(m, "Level");
            if (i > 1)
            {
                Transform unlock = Node(m, "Unlock").transform;
                Label(unlock, "WatchAd");
                Label(unlock, "PassedLevel");
            }
            Button(map, "Rank" + i, () => store.MapBtnResponse());
        }
        Button(map, "Play", storeResponse);

        Transform w = (store.weapon = Node(s, "Weapon")).transform;
        EventDelegate.Callback weaponResponse = () => store.WeaponBtnResponse();
        // LW1 to LW12 are buttons that are also sprites, stored in wps[0] to wps[11]. Each has a
        // "Label" child.
        store.wps = new UISprite[12];
        for (int i = 0; i < 12; i++)
        {
            GameObject lw = Button(w, "LW" + (i + 1), weaponResponse);
            store.wps[i] = lw.AddComponent<UISprite>();
            Label(lw.transform, "Label");
        }
        store.selectWpBg = Sprite(w, "SelectBg").transform;
        store.selectedWp = Sprite(w, "SelectedWp");
        store.force = Label(w, "Force");
        store.frate = Label(w, "FireRate");
        store.reload = Label(w, "Reload");
        store.clips = Label(w, "Clips");
        store.capacity = Label(w, "Capacity");
        store.wpName = Label(w, "WpName");
        store.equipBtn = Button(w, "EquipButton", weaponResponse);
        store.equip = Sprite(w, "Equiped").gameObject;
        store.tryGun = Button(w, "TryGun", weaponResponse);
        Label(store.tryGun.transform, "WatchCount");
        Label(store.tryGun.transform, "WatchedCount");
        store.unlockButton = Button(w, "UnlockButton", weaponResponse);
        Label(store.unlockButton.transform, "Price");
        // The Watch button sits under UnlockButton, so its path is ".../UnlockButton/Watch".
        store.watch = Button(store.unlockButton.transform, "Watch", weaponResponse);
        store.buyClips = Button(w, "BuyClipsButton", weaponResponse);
        store.clipPrice = Label(store.buyClips.transform, "ClipPrice");

        Transform d = (store.defense = Node(s, "Defense")).transform;
        // The medkit count label starts at "1".
        store.medicalCount = Label(d, "MedicalCount", "1");
        store.medicalPrice = Label(d, "MedicalPrice");
        store.defensePoint = Label(d, "DefensePoint");
        store.updateToNeed = Label(d, "UpdateToNeed");
        store.avoidAd = Label(d, "AvoidAd");
        Buttons(d, () => store.DefenseBtnResponse(), "Add", "Reduce", "BuyM", "Upgrade", "FreeD", "FreeM");
        store.effectPos = Node(d, "EffectPos").transform;

        Transform set = (store.set = Node(s, "Set")).transform;
        // Both sliders start at 0.49, each calling its own Store handler.
        store.sensitivity = Slider(set, "Sensitivity", 0.49f, store.OnSSliderChange);
        store.sensitivityV = Label(set, "SensitivityValue");
        store.smoothSpeedSlider = Slider(set, "SmoothSpeed", 0.49f, store.OnSSliderChange2);
        store.smoothSpeedLabel = Label(set, "SmoothSpeedValue");
    }

    static void BuildLevels(Transform ui)
    {
        LevelS levelS = Add<LevelS>(ui, "LevelUI");
        Transform page = (levelS.levelObj = Node(levelS.transform, "Level")).transform;
        levelS.map = Sprite(page, "MapSprite");
        levelS.mapName = Label(page, "MapName");
        levelS.level = Node(page, "Levels").transform;
        // BtnClick.btnname is read when the callback runs, not when it is built.
        EventDelegate.Callback response = () => levelS.LevelBtnResponse(BtnClick.btnname);
        for (int i = 1; i <= 12; i++)
        {
            // Twelve level buttons, Level1 to Level12, under "Levels". Each is also a sprite and
            // has a "Label" child.
            GameObject level = Button(levelS.level, "Level" + i, response);
            level.AddComponent<UISprite>();
            Label(level.transform, "Label");
        }
        Buttons(page, response, "Pre", "Next", "Back", "Play", "TabMap", "Weapon", "Defense", "Set");
    }

    static void BuildGuide(Transform ui)
    {
        GuideMenu guide = Add<GuideMenu>(ui, "GuideMenuUI");
        Transform g = (guide.guideMenuObj = Node(guide.transform, "GuideMenu")).transform;
        // Row i becomes the hidden container "guide" + (i + 1). A leading "-" makes that button
        // inactive and is stripped from its name, so "-BuyM" becomes an inactive "BuyM" in guide2,
        // while "Defense" is an active button in guide1.
        string[][] hints =
        {
            new[] { "Defense" }, new[] { "-BuyM", "-Upgrade" }, new[] { "Weapon" }, new[] { "-LW8", "-BuyClipsButton" },
            new[] { "TabMap" }, new[] { "Map1" }, new[] { "Play" },
        };
        for (int i = 0; i < hints.Length; i++)
        {
            Transform container = Node(g, "guide" + (i + 1), false).transform;
            foreach (string hint in hints[i])
                Button(container, hint.TrimStart('-'), guide.GuideMenuBtnResponse, !hint.StartsWith("-"));
        }
    }
}
