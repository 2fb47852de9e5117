/*
 * Runs the in-game tutorial as a chain of hints. Guide 2 covers moving and looking, guide 1
 * highlights combat buttons, and each click or delayed callback hides one hint and shows the next.
 * The delays use MonoBehaviour.Invoke with method names as strings, so those methods must keep
 * their names. Hiding restores the game state saved when a hint opened and showing saves it again,
 * so a hide followed by a show carries the earlier state forward while the game sits in GUIDEPLAY.
 */
using UnityEngine;

public class GuidePlay : MonoBehaviour
{
    public static GuidePlay guidePlayScript;
    public GameObject guidePlayObj;

    private GameState preGameState;
    private int curGuide;
    private bool guidedSwitchBtn;
    private bool guidedMedical;
    private bool guidedCrouch;
    private bool guidedReloadBtn;
    private bool guidedGenageBtn;
    private bool guidedClipCount;
    private bool guidedFireBtn;

    private bool guidedMoveAround;
    private bool guidedRotateAround;

    private bool guidedStep1;
    private bool guidedStep2;
    public const string GuidedStep1Str = "GuidedStep1";
    public const string GuidedStep2Str = "GuidedStep2";

    /// <summary>
    /// The field is static, so the alternation in ShowWpRecoDelay continues across instances of
    /// this component.
    /// </summary>
    private static int popCount;

    /// <summary>
    /// Records which step led to the fire hint, so a FireBtn click knows whether the clip hint or
    /// the switch hint comes next.
    /// </summary>
    private GUIDEINDEX fireFrom;

    public bool GuidedStep1
    {
        get { return guidedStep1; }
        set
        {
            guidedStep1 = value;
            PreviewLabs.PlayerPrefs.SetBool(GuidedStep1Str, value);
			PreviewLabs.PlayerPrefs.Flush();
        }
    }
    public bool GuidedStep2
    {
        get { return guidedStep2; }
        set
        {
            guidedStep2 = value;
            PreviewLabs.PlayerPrefs.SetBool(GuidedStep2Str, value);
			PreviewLabs.PlayerPrefs.Flush();
        }
    }

    void Awake()
    {
        guidedStep1 = PreviewLabs.PlayerPrefs.GetBool(GuidedStep1Str, false);
        guidedStep2 = PreviewLabs.PlayerPrefs.GetBool(GuidedStep2Str, false);

        guidedStep1 = true; guidedStep2 = true;
    }

    void ShowMoveAroundDelay()
    {
        Show(true, 2, GUIDEINDEX.MoveAround);
    }

    void Start()
    {
        guidePlayScript = this;
        guidePlayObj.SetActive(false);
    }

    void ShowWpRecoDelay()
    {

        // The bomb recommendation wins after at least one play, as long as its reward has not been
        // taken. After that, from two plays on, AK47 is recommended on every other call: popCount
        // 0 shows it, 1 skips it, 2 shows it.
        if (GameR.gameManager.PlayCount >= 1 && !WpRecommend.wpRecommendScript.RewardBombGeted)
        {
            WpRecommend.wpRecommendScript.Show(true, GUNS.BOMB);
        }
        else if (GameR.gameManager.PlayCount >= 2)
        {
            if (popCount % 2 == 0)
            {
                WpRecommend.wpRecommendScript.Show(true, GUNS.AK47);
            }
            popCount++;
        }
    }

    public void Show(bool bShow, int guide, GUIDEINDEX index = GUIDEINDEX.Null)
    {
         if (bShow)
        {
            preGameState = GameR.gameState;
            curGuide = guide;
            GameR.gameState = GameState.GUIDEPLAY;
        }
        else
        {
            GameR.gameState = preGameState;
        }

        guidePlayObj.SetActive(bShow);
        ShowGuide(bShow, guide, index);
    }

    void ShowGuide(bool bShow, int guide, GUIDEINDEX index = GUIDEINDEX.Null)
    {
        Transform guideTran = guidePlayObj.transform.Find("guide" + guide);
        guideTran.gameObject.SetActive(bShow);
        // In guide 1 most highlights sit under the "sfy" child, so SwitchBtn is found at
        // "sfy/SwitchBtn". ClipCount is a direct child of guide1.
        if (guide == 1)
        {
            switch (index)
            {
                case GUIDEINDEX.SwitchBtn:
                    guideTran.Find("sfy/" + GUIDEINDEX.SwitchBtn).gameObject.SetActive(bShow);
                    break;
                case GUIDEINDEX.MedicalBtn:
                    guideTran.Find("sfy/" + GUIDEINDEX.MedicalBtn).gameObject.SetActive(bShow);
                    break;
                case GUIDEINDEX.Crouch:
                    guideTran.Find("sfy/" + GUIDEINDEX.Crouch).gameObject.SetActive(bShow);
                    break;
                case GUIDEINDEX.ReloadBtn:
                    guideTran.Find("sfy/" + GUIDEINDEX.ReloadBtn).gameObject.SetActive(bShow);
                    break;
                case GUIDEINDEX.GenageBtn:
                    guideTran.Find("sfy/" + GUIDEINDEX.GenageBtn).gameObject.SetActive(bShow);
                    break;
                case GUIDEINDEX.ClipCount:
                    guideTran.Find(string.Empty + GUIDEINDEX.ClipCount).gameObject.SetActive(bShow);
                    break;
                case GUIDEINDEX.FireBtn:
                    guideTran.Find("sfy/" + GUIDEINDEX.FireBtn).gameObject.SetActive(bShow);
                    break;
                default:
                    break;
            }
        }
        else if (guide == 2)
        {
            // Any other index in guide 2 changes only the guide frame.
            if (index == GUIDEINDEX.MoveAround)
            {
                guideTran.Find(string.Empty + GUIDEINDEX.MoveAround).gameObject.SetActive(bShow);
            }
            else if (index == GUIDEINDEX.RotateAround)
            {
                guideTran.Find(string.Empty + GUIDEINDEX.RotateAround).gameObject.SetActive(bShow);
            }
        }
    }

    public void GuidePlayBtnPressed()
    {
        string btnName = BtnClick.btnname;
        switch (btnName)
        {
            case "MoveAround":
                // The flag turns later presses into no-ops, so only one swap to the rotate hint is
                // ever scheduled.
                if (!guidedMoveAround)
                {
                    guidedMoveAround = true;
                    // Two seconds later ShowRotateAroundDelay swaps the move hint for the rotate
                    // hint.
                    Invoke("ShowRotateAroundDelay", 2f);
                }
                break;
            case "RotateAround":
                if (!guidedRotateAround)
                {
                    guidedRotateAround = true;
                    // Two seconds later HideRotateAroundDelay closes guide 2. The fire hint opens
                    // 1.2 seconds after that, about 3.2 seconds after this press.
                    Invoke("HideRotateAroundDelay", 2f);
                }
                break;
            default: break;
        }
    }

    public void GuidePlayBtnResponse()
    {
        switch (BtnClick.btnname)
        {
            case "MedicalBtn":
                PlayUI.playUIScript.PlayBtnResponse("MedicalBtn");
                Show(false, curGuide, GUIDEINDEX.MedicalBtn);               
                guidedMedical = true;
                GuidedStep2 = true;
                break;
            case "FireBtn":
                // The fire hint is reached in two ways. Coming from the look step, the clip hint
                // follows 3 seconds later, and only once. Coming from the grenade step, the switch
                // hint follows 2 seconds later. The fire hint stays visible until that callback
                // hides it.
                if (!guidedFireBtn && fireFrom == GUIDEINDEX.RotateAround)
                {
                    Invoke("ShowClipDelay", 3f);
                    guidedFireBtn = true;
                }
                else if (fireFrom == GUIDEINDEX.GenageBtn)
                {
                    Invoke("ShowSwitchDelay", 2f);
                }
                
                break;
            case "ClipCount":
                if (!guidedClipCount)
                {
                    // Grants five clips' worth of the selected weapon's clip price before the clip
                    // purchase is forwarded. For example, a clip price of 40 grants 200 coins.
                    PlayerRManager.player.addCoins(GameR.weaponManager.GetCurSelectWeapon().getClipPrice() * 5);
                    Show(false, curGuide, GUIDEINDEX.ClipCount);
                    PlayUI.playUIScript.PlayBtnResponse("ClipCount");
                    guidedClipCount = true;
                    // Closing the clip hint restored the earlier state. Opening the reload hint
                    // saves that state again and returns to GUIDEPLAY.
                    Show(true, 1, GUIDEINDEX.ReloadBtn);
                }
                break;
            case "GenageBtn":
                PlayUI.playUIScript.PlayBtnResponse("GenageBtn");
                Show(false, curGuide, GUIDEINDEX.GenageBtn);                
                guidedGenageBtn = true;
                // Set before the fire hint opens, so the next FireBtn click schedules the switch
                // hint.
                fireFrom = GUIDEINDEX.GenageBtn;
                Show(true, curGuide, GUIDEINDEX.FireBtn);
                break;
            case "ReloadBtn":
                PlayUI.playUIScript.PlayBtnResponse("ReloadBtn");
                Show(false, curGuide, GUIDEINDEX.ReloadBtn);
                guidedReloadBtn = true;
                // The property setter writes this step to PreviewLabs.PlayerPrefs and flushes it,
                // so it survives a restart. The medical step does the same for step 2.
                GuidedStep1 = true;
                break;
            case "Crouch":
                PlayUI.playUIScript.PlayBtnResponse("Crouch");
                Show(false, curGuide, GUIDEINDEX.Crouch);
                guidedCrouch = true;
                break;
            case "SwitchBtn":
                PlayUI.playUIScript.PlayBtnResponse("SwitchBtn");
                Show(false, curGuide, GUIDEINDEX.SwitchBtn);                
                guidedSwitchBtn = true;
                break;
            default:
                break;
        }
    }

    void ShowRotateAroundDelay()
    {
        // Uses ShowGuide instead of Show, so the saved state is left as it is and the game stays
        // in GUIDEPLAY.
        ShowGuide(false, 2, GUIDEINDEX.MoveAround);
        ShowGuide(true, 2, GUIDEINDEX.RotateAround);
    }

    void HideRotateAroundDelay()
    {
        Show(false, 2, GUIDEINDEX.RotateAround);
        Invoke("ShowFireBtnDelay", 1.2f);
    }

    void ShowFireBtnDelay()
    {
        // Must be set before the fire hint is shown, because the FireBtn branch reads it.
        fireFrom = GUIDEINDEX.RotateAround;
        Show(true, 1, GUIDEINDEX.FireBtn);
    }

    void ShowClipDelay()
    {
        Show(false, 1, GUIDEINDEX.FireBtn);
        Show(true, 1, GUIDEINDEX.ClipCount);
    }

    void ShowSwitchDelay()
    {
        // The switch hint appears only if the tutorial still holds the game state when the
        // 2-second delay ends.
        if (GameR.gameState == GameState.GUIDEPLAY)
        {
            Show(false, 1, GUIDEINDEX.FireBtn);
            Show(true, 1, GUIDEINDEX.SwitchBtn);
        }
        

    }
}
