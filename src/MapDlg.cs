/// <summary>Tells how the locked map that was picked opens; Watch plays an ad towards it.</summary>
public class MapDlg : PopupUI
{
    public static MapDlg mapDlgScript;
    public UILabel mapName;
    public UILabel watchAd;
    public UILabel passedLevel;

    void Awake()
    {
        mapDlgScript = this;
    }

    public override void Show(bool bShow)
    {
        if (bShow)
        {
            // The map comes from MapManager.SetCurUnlockMap; the labels are filled before
            // base.Show, so they are ready when the popup appears.
            MapR map = GameR.mapManager.curUnlockMap;
            mapName.text = map.name;
            // Ads still needed: Harbor needs 3, so with 1 watched the label shows 2.
            watchAd.text = string.Format(StringLc.WatchVideoAds, map.watchAdCount - map.HasWatchedAdCount);
            passedLevel.text = string.Format(StringLc.PassedLevel, map.passedLevel);
        }
        base.Show(bShow);
    }

    public void MapDlgBtnResponse()
    {
        // BtnClick stored the clicked object's name; only Watch does anything here.
        if (BtnClick.btnname == "Watch")
            AdsManager.ShowRewardAds(7);
    }
}
