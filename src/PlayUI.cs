/*
 * Drives the in-game HUD. Awake registers the static playUIScript, derives GameR.fov from the zoom
 * slider and enters GAMEPLAY. Update then blinks empty item sprites, fills the decoy cooldown and
 * refreshes the counters while fire is held. PlayBtnResponse dispatches clicked button names to
 * reload, jump, crouch, purchases, decoys, weapon switches and the sniper scope. Scope view is the
 * shared bSight state: HideWp and HideWpFromSniper set it, and ShowWp and its delayed variants
 * clear it, each also swapping zoomFOV and the weapon mesh. ShowTime counts down the timed modes
 * each second and ends the match at zero.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayUI : MonoBehaviour {

	public GameObject playUI;
	public GameObject sniperShot;
	public UISlider cameraFovS;
	public GameObject slight;
	private float preCameraFovSV;

	public UILabel gunClip;
	public UILabel medicalCount;
	public UILabel coinsCount;
	public UILabel eggCount;
	public UILabel gCount;
	public UILabel killCount;
	
	public UISprite medicalSS;
	public UISprite clipSS;
	public UISprite gSS;
	public UISprite eggSS;
	/// <summary>
	/// Each blink helper keeps its own timestamp: timeS for the clip and grenade sprites, timeS2
	/// for the decoy and timeS3 for the medkit. This keeps their red and white phases independent.
	/// </summary>
	private float timeS;
	private float timeS2;
	private float timeS3;
	private float switchWTime;

	public GameObject egg;
	public UISlider bloodSlider;
	public UISprite eggCool;
	public UISprite gCool;
	/// <summary>
	/// Starting at -100 makes Time.time minus this at least 100, so any grenade cooldown shorter
	/// than 100 seconds already reads as over at launch.
	/// </summary>
	public static float gStartCoolTime = -100;
	public static float gCoolTime = 10;
	/// <summary>
	/// Starting at -100 makes Time.time - eggStartCoolTime at least 100, so the decoy cooldown
	/// reads as finished from launch while eggCoolTime stays below 100.
	/// </summary>
	private float eggStartCoolTime=-100;
	private float eggCoolTime=60f;
	/// <summary>
	/// Holds the reciprocal of eggCoolTime once ShowPlay has run, so Update's fill multiplies
	/// rather than divides.
	/// </summary>
	private float eggCoolTime2=0.017f;
	/// <summary>
	/// ShowPlay derives this as 1/gCoolTime, the same way as eggCoolTime2.
	/// </summary>
	private float gCoolTime2=0.1f;
	public GameObject eggBtn;

	public GameObject snperIcon;

	/// <summary>
	/// bHide is flipped on every Crouch press in PlayBtnResponse, so it alternates with each press.
	/// </summary>
	[HideInInspector]
	public bool bHide=false;

	public UISprite genageSprite;
	public UISprite tjWpSprite;

	public UILabel curLevel;

	private int curTjWeapon;
	private float tjWpScaleX=0f;
	private float tjWpScaleY=0f;
	public GameObject ydPanel;
	public UILabel leftTime;
	public UILabel task;
	public UILabel taskname;

    public static PlayUI playUIScript;

	/// <summary>
	/// PlayBtnResponse only ever sets bReload, bJump, bCrouch and bZoom to true; nothing in this
	/// class clears them.
	/// </summary>
	[HideInInspector]
	public bool bReload=false;
	[HideInInspector]
	public bool bJump=false;
	[HideInInspector]
	public bool bCrouch=false;
	[HideInInspector]
	public bool bZoom=false;
	/// <summary>
	/// bSight is true while the scope view is up, with the zoom slider and sight overlay shown and
	/// the weapon mesh hidden.
	/// </summary>
	[HideInInspector]
	public bool bSight;

	public GameObject weaponObj;


	public TweenAlpha bloodTweenAlpha;
	public UILabel bloodLabel;
    /// <summary>
    /// bShooting is true from a sniper shot in ShowWpFromSniper until HideWpFromSniper re-scopes or
    /// ShowWp runs. While it is set, the Zoom button returns early.
    /// </summary>
    private bool bShooting = false;


	public GameObject rader;

	/// <summary>
	/// SetRecoWp chooses recoGun, and its enum name is also the child object name looked up under
	/// rightbottom/WpBtn.
	/// </summary>
	private GUNS recoGun;


    /// <summary>
    /// Awake runs before any Start, so playUIScript and weaponObj are already set when Start calls
    /// SetRecoWp.
    /// </summary>
    void Awake() {
		PlayerRManager.player.bStartedGame = true; 
		Ads.HasPlayedGame = true;
		AdsManager.HideBanner();
	    playUIScript = this;
		preCameraFovSV = cameraFovS.sliderValue;
		// Maps the 0 to 1 slider value linearly onto fovmin..fovmax. With fovmin 20 and fovmax 60,
		// a value of 0.5 gives 20 + 0.5 × 40 = 40.
		GameR.fov = cameraFovS.sliderValue * (GameR.fovmax - GameR.fovmin) + GameR.fovmin;
		cameraFovS.gameObject.SetActive(false);
		slight.SetActive (false);
		Debug.Log (tjWpSprite);
		ydPanel.SetActive (false);

		GameR.SetGameState (GameState.GAMEPLAY);


		// Replaces any Inspector value with the weapon root held by the main camera's CameraKick,
		// so the main camera must carry that component.
		weaponObj = Camera.main.transform.GetComponent<CameraKick> ().weaponObj;
    }

	void Start () {
		SetRecoWp ();
	}
	
	void Update () {

		// Escape opens the pause screen only from active play; in any other state this branch
		// ignores it.
		if (Input.GetKeyDown(KeyCode.Escape)&&GameR.gameState==GameState.GAMEPLAY) {
			PauseUI.pauseUIScript.ShowQPause();
		}
		
		// Clearing the fire flag outside GAMEPLAY keeps a held fire button from staying pressed
		// through a pause or menu.
		if (GameR.gameState != GameState.GAMEPLAY) {
			FireBtnClick.bPressedFireBtn=false;
		}

		// Blinking runs every frame: medkits use timeS3 and decoys use timeS2. The grenade sprite
		// or the clip sprite, depending on the weapon held, uses the shared timeS.
		SSColor3 (medicalSS, GameR.propManager.getMedical ().getCount ());
		SSColor2 (eggSS, GameR.propManager.getDecoy ().getCount ());
		if (PlayerRManager.player.curSelectedGun == (int)GUNS.GRENADE) {
			SSColor (gSS, GameR.propManager.getCurSelectedGrenades ().getCount ());
		} else {
			SSColor (clipSS, GameR.weaponManager.GetCurSelectWeapon ().getClips ());
		}
		// The fill goes from 1 down to 0 over the cooldown: with eggCoolTime 60 and 15 seconds
		// elapsed, 1 - 15 × (1/60) = 0.75. The object is toggled only when its active state
		// differs.
		if(Time.time-eggStartCoolTime<=eggCoolTime){
			if(!eggCool.gameObject.active){
				eggCool.gameObject.SetActiveRecursively(true);
			}
			eggCool.fillAmount=1-(Time.time-eggStartCoolTime)*eggCoolTime2;
		}else{
			if(eggCool.gameObject.active){
				eggCool.gameObject.SetActiveRecursively(false);
			}
		}
		// The counters refresh only on frames where fire is held. Holding fire with a grenade that
		// has neither clips nor bullets opens the grenade panel.
		if(FireBtnClick.bPressedFireBtn){
			updatePlayData();
			if(GameR.weaponManager.getCurSelectedGun()==(int)GUNS.GRENADE){
				if(GameR.weaponManager.GetCurSelectWeapon().clips<=0&&GameR.weaponManager.GetCurSelectWeapon().bullets<=0){
					GrenadeUI.grenadeUIScript.Show(true);
				}
			}
		}
	}

	/// <summary>
	/// Blinks the sprite while count is 0 or less, flipping white and red once more than 0.5 s have
	/// passed since the last flip: red at 10.0 s, white at 10.55 s. Any non-white color flips to
	/// white. Once a blink has set timeS3, a positive count forces white every frame. Before any
	/// blink, the sprite keeps its current color.
	/// </summary>
	public void SSColor3(UISprite ss,int count){
		if (count <= 0) {
			if (Time.time - timeS3 > 0.5f) {
				timeS3 = Time.time;
				if (ss.color == Color.white) {
					ss.color = Color.red;
				} else {
					ss.color = Color.white;
				}
			}
		} else {
			if (timeS3 != 0) {
				ss.color = Color.white;
			}
		}
	}

	/// <summary>
	/// This is the same blink as SSColor3, timed by timeS2 so the decoy sprite keeps its own phase.
	/// </summary>
	public void SSColor2(UISprite ss,int count){
		if (count <= 0) {
			if (Time.time - timeS2 > 0.5f) {
				timeS2 = Time.time;
				if (ss.color == Color.white) {
					ss.color = Color.red;
				} else {
					ss.color = Color.white;
				}
			}
		} else {
			if (timeS2 != 0) {
				ss.color = Color.white;
			}
		}
	}

	/// <summary>
	/// This is the same blink again, timed by timeS. Update passes either the grenade or the clip
	/// sprite, so both share one phase.
	/// </summary>
	public void SSColor(UISprite ss,int count){
		if (count <= 0) {
			if (Time.time - timeS > 0.5f) {
				timeS = Time.time;
				if (ss.color == Color.white) {
					ss.color = Color.red;
				} else {
					ss.color = Color.white;
				}
			}
		} else {
			if (timeS != 0) {
				ss.color = Color.white;
			}
		}
	}

	/// <summary>
	/// Pushes the current weapon, item, coin and health numbers into the labels, then shows or
	/// hides the level, task and timer groups by game mode. Modes missing from the switch leave
	/// those groups as they were.
	/// </summary>
	public void updatePlayData() {
		WeaponR wr=GameR.weaponManager.GetCurSelectWeapon();
		if(wr.bSniper){
			sniperShot.SetActive(true);
		}else{
			sniperShot.SetActive(false);
		}
		// Both branches write the same bullets/clips text, so 7 bullets and 3 clips show as 7/3.
		if(GameR.weaponManager.getCurSelectedGun()==(int)GUNS.GRENADE){
			gunClip.text = string.Empty+wr.bullets+"/"+wr.clips;
		}else{
		gunClip.text = string.Empty+wr.bullets+"/"+wr.clips;}

		medicalCount.text = "X"+GameR.propManager.getMedical().getCount();
		coinsCount.text = string.Empty+PlayerRManager.player.coins;
		eggCount.text="X"+GameR.propManager.getDecoy().getCount();
		// Health is on a 0 to 100 scale: blood 75.6 gives slider 0.756 and label 75/100, because
		// the cast truncates.
		bloodSlider.sliderValue = PlayerRManager.player.blood * 0.01f;
		bloodLabel.text=string.Empty+(int)PlayerRManager.player.blood+"/100";


		// The grenade total counts full clips plus loose bullets: 2 clips of 3 with 1 loose gives
		// 2 × 3 + 1 = 7.
		WeaponR gr=GameR.weaponManager.GetWeapon((int)GUNS.GRENADE);
		gCount.text="X"+(gr.clips*gr.bulletsPerClip+gr.bullets);
		switch(GameR.modeManager.curMode){

		case GameMode.CompetitiveMode:
			killCount.text=string.Empty+GangsterQModeManager.killedCount+"/"+GangsterQModeManager.gangstersCount;
			curLevel.transform.parent.gameObject.SetActive(false);
			taskname.transform.parent.gameObject.SetActive(false);
			leftTime.transform.parent.gameObject.SetActive(false);
			break;
		case GameMode.ZombieMode:
            // The zombie kill target sums regular zombies, bosses and medium bosses.
            int count = ZombieQModeManager.zombiesCount + ZombieQModeManager.bossCount + ZombieQModeManager.mediumBossCount;
			killCount.text=string.Empty+ZombieQModeManager.killedCount+"/"+count;
            curLevel.transform.parent.gameObject.SetActive(true);
            curLevel.text = string.Empty + ZombieQModeManager.curSelectLevel;
			break;
		case GameMode.KnifeMode:
			killCount.text=string.Empty+GangsterQModeManager.killedCount+"/"+GangsterQModeManager.gangstersCount;
			curLevel.transform.parent.gameObject.SetActive(false);
			taskname.transform.parent.gameObject.SetActive(false);
			leftTime.transform.parent.gameObject.SetActive(false);
			break;
		case GameMode.EliteMode:
			// Elite mode shows only the kill count, with no target after a slash.
			killCount.text=string.Empty+EliteQModeManager.killedCount+"";
			curLevel.transform.parent.gameObject.SetActive(false);
			break;
		case GameMode.SniperMode:
				killCount.text=string.Empty+GangsterManagerS.gCountKilled_DefaultMode+"/"+GangsterManagerS.gCountOneLevel_DefaultMode;
				curLevel.transform.parent.gameObject.SetActive(true);
                curLevel.text = "L"+GangsterManagerS.curSelectLevel;
				leftTime.transform.parent.gameObject.SetActive(true);
				break;
		case GameMode.HostageRescue:
				killCount.text=string.Empty+HostageRescueModeManager.killedCount+"/"+HostageRescueModeManager.gangstersCount;
                curLevel.transform.parent.gameObject.SetActive(true);
                curLevel.text = "L" + HostageRescueModeManager.curSelectLevel;
				task.text=string.Empty+HostageRescueModeManager.hasRescueHostageCount+"/"+HostageRescueModeManager.needRescueHostageCount;
                taskname.text="Hostages:";
				taskname.transform.parent.gameObject.SetActive(true);
                leftTime.transform.parent.gameObject.SetActive(true);
				break;
		case GameMode.BreakBomb:
				killCount.text=string.Empty+BreakBombModeManager.killedCount+"/"+BreakBombModeManager.gangstersCount;
                curLevel.transform.parent.gameObject.SetActive(true);
                curLevel.text = "L" + BreakBombModeManager.curSelectLevel;
				task.text=string.Empty+BreakBombModeManager.hasBreakedBombCount+"/"+BreakBombModeManager.needBreakBombCount;
				taskname.transform.parent.gameObject.SetActive(false);
                leftTime.transform.parent.gameObject.SetActive(true);
				break;
		}

		if(GameR.weaponManager.isSniperCurSelectGun()){
			snperIcon.SetActiveRecursively(true);
		}else{
			snperIcon.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Dispatches on the button name, either passed in or, when null, taken from BtnClick.btnname.
	/// Each name runs at most one branch, and unknown names and "Sniper" do nothing.
	/// </summary>
	public void PlayBtnResponse (string btnname=null) {
		if(btnname==null){
			btnname=BtnClick.btnname;
		}
        if (btnname == "ReloadBtn") {
            // Reload
            {
                bReload = true;
            }
        }
        else {
            if ("Sniper".Equals(btnname))
            {
            }
            else {
                if ("Pause".Equals(btnname))
                {
                    // The HUD is hidden before the pause screen opens, and ShowPlay(true) brings
                    // it back.
                    ShowPlay(false);
                    PauseUI.pauseUIScript.ShowQPause();
                }
                else {
                    if ("Jump".Equals(btnname))
                    {
                        Debug.Log("GameManager jump");
                        bJump = true;
                    }
                    else {

                        if ("WpBtn".Equals(btnname))
                        {
                            ShowPlay(false);
                            // The HUD is hidden before the recommendation panel opens for recoGun.
                            WpRecommend.wpRecommendScript.Show(true, recoGun);
                        }
                        else {
                            if ("Crouch".Equals(btnname))
                            {
                                Debug.Log("GameManager crouch");
                                bCrouch = true;
                                // bCrouch is only ever set here, while bHide toggles on each
                                // press.
                                bHide = !bHide;

                            }
                            else {
                                if ("SwitchBtn".Equals(btnname))
                                {
                                    Debug.Log("GameR.weaponManager.getCurSelectedSubGun():" + GameR.weaponManager.getCurSelectedSubGun() + "");
                                    Debug.Log("GameR.weaponManager.getCurSelectedMainGun():" + GameR.weaponManager.getCurSelectedMainGun() + "");
                                    SwitchWP();
                                }
                                else {
                                    if ("ClipCount".Equals(btnname))
                                    {
                                        // For a gun, this buys a clip with gold through Shop.Buy,
                                        // and a returned count of 0 leaves everything unchanged.
                                        // With grenades held, the grenade panel opens instead.
                                        if (GameR.weaponManager.getCurSelectedGun() != (int)GUNS.GRENADE)
                                        {
                                            WeaponR wr = GameR.weaponManager.GetCurSelectWeapon();
                                            int clipPrice = wr.getClipPrice();
                                            int count = Shop.Buy((int)CionType.GOLD, clipPrice, true);
                                            if (count != 0)
                                            {
                                                wr.setClips(wr.getClips() + count, false);
                                                PlayerWeapons playerWs = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
                                                // weaponOrder is indexed one past the GUNS value, so
                                                // the model for gun n sits at slot n + 1. SetAmmo
                                                // resyncs that model after the clip count changes.
                                                playerWs.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>().SetAmmo();

                                                updatePlayData();
                                            }
                                        }
                                        else
                                        {
                                            GrenadeUI.grenadeUIScript.Show(true);
                                        }
                                    }
                                    else {
                                        if ("MedicalBtn".Equals(btnname))
                                        {
                                            PropR medical = GameR.propManager.getMedical();
                                            PlayerR playr = PlayerRManager.player;
                                            // With medkits in stock and health under 100, one
                                            // medkit heals 40, capped at 100: blood 75 becomes
                                            // 115, then 100. At full health, or with none left,
                                            // the medkit panel opens. The full-health case returns
                                            // before the counters refresh.
                                            if (medical.getCount() > 0)
                                            {
                                                if (playr.blood >= 100)
                                                {
                                                    MedicalUI.medicalUIScript.Show(true);
                                                    return;
                                                }
                                                else
                                                {
                                                    playr.setBlood(playr.blood + 40f);
                                                    if (playr.blood > 100)
                                                    {
                                                        playr.setBlood(100);
                                                    }
                                                    medical.setCount(medical.getCount() - 1, false);
                                                    BtnClick.enableClick = false;
                                                    QDT.qdt.ShowAddBlood();
                                                    GameSoundResPlayR.gameSoundResPlayR.DrinkMedkitSound();
                                                }
                                            }
                                            else
                                            {
                                                MedicalUI.medicalUIScript.Show(true);
                                            }
                                            updatePlayData();
                                        }
                                        else {
                                            if ("GenageBtn".Equals(btnname))
                                            {
                                                // This switches to grenades only when another gun is
                                                // held. The scope is dropped first, then the grenade
                                                // is made current and its model at slot GRENADE + 1
                                                // is equipped by coroutine. Pressing it with
                                                // grenades already held opens the grenade panel.
                                                if (GameR.weaponManager.getCurSelectedGun() != (int)GUNS.GRENADE)
                                                {
                                                    ShowWp();
                                                    PlayerWeapons playerWs = weaponObj.GetComponentInChildren<PlayerWeapons>();
                                                    PlayerRManager.player.setCurSelectedGun((int)GUNS.GRENADE);
                                                    // equip
                                                    StartCoroutine(playerWs.SelectWeapon((int)GUNS.GRENADE + 1));
                                                }
                                                else
                                                {
                                                    GrenadeUI.grenadeUIScript.Show(true);
                                                }
                                            }else if ("Decoy".Equals(btnname))
                                            {
                                                PropR decoy = GameR.propManager.getDecoy();
                                                if (decoy.getCount() > 0)
                                                {
                                                    // A press within eggCoolTime seconds of the last
                                                    // throw only shows the cooling message.
                                                    if (Time.time - eggStartCoolTime <= eggCoolTime)
                                                    { // show tip cooling;
                                                        ShowMessage.msg.showMsg(GameStringR.eCooling);
                                                    }
                                                    else
                                                    {
                                                        // The cooldown restarts before the Egg.bHasEgg
                                                        // check, so a press while a decoy exists starts the
                                                        // cooldown without spending a decoy.
                                                        eggStartCoolTime = Time.time;
                                                        // instance egg
                                                        if (!Egg.bHasEgg)
                                                        {
                                                            Transform tf = PlayerRManager.player.playerController.transform;
                                                            // Only the player's yaw is kept, so the decoy
                                                            // launches level in the facing direction with a
                                                            // forward force of 2500, and Egg.liveTime is reset
                                                            // to 10.
                                                            Vector3 angles = tf.eulerAngles;
                                                            angles.z = 0f;
                                                            angles.x = 0f;
                                                            GameObject egg = (GameObject)GameObject.Instantiate(GameR.propManager.getDecoy().pref, tf.position, Quaternion.Euler(angles.x, angles.y, angles.z));
                                                            egg.GetComponent<Rigidbody>().AddForce(egg.transform.forward * 2500);
                                                            decoy.setCount(decoy.getCount() - 1, false);
                                                            Egg.liveTime = 10f;
                                                            updatePlayData();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // With no decoys left, the button buys more with
                                                    // gold instead, and a returned count of 0 changes
                                                    // nothing.
                                                    int count = Shop.Buy((int)CionType.GOLD, decoy.getPrice(), true);
                                                    if (count != 0)
                                                    {
                                                        decoy.setCount(decoy.getCount() + count, false);
                                                        updatePlayData();
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if ("RecommandWP".Equals(btnname))
                                                {
                                                    // Opens the recommended-weapon panel for
                                                    // curTjWeapon.
                                                    TJWpUI.tJWpUIScript.ShowRecommandWp (curTjWeapon);
                                                }
                                                else
                                                {
                                                    if ("NewGift".Equals(btnname))
                                                    {
                                                        NewPGiftUI.newpGiftUIScript.ShowNewPGiftUI(true);
										
                                                    }
                                                    else
                                                    {
                                                        if ("Zoom".Equals(btnname))
                                                        {
                                                            // The sound plays and clicks are disabled even when
                                                            // bShooting then cancels the toggle during a sniper
                                                            // shot.
                                                            BtnClick.enableClick = false;
                                                            GameSoundResPlayR.gameSoundResPlayR.SwitchShotSound();
                                                            // hud zoom;
                                                            {
                                                                if (bShooting)
                                                                {
                                                                    return;
                                                                }
                                                                bZoom = true;
                                                                // bSight picks the direction: when scoped, ShowWp
                                                                // drops the scope; when unscoped, HideWp scopes, but
                                                                // only for a sniper gun.
                                                                if (bSight)
                                                                {
                                                                    ShowWp();
                                                                }
                                                                else
                                                                {
                                                                    HideWp();
                                                                }
                                                            }

                                                        }

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
	}
	/// <summary>
	/// Briefly drops the scope after a sniper shot, and does nothing when not scoped. ShowWpDeleay2
	/// unscopes 0.01 s later, and HideWpFromSniper re-scopes after the weapon's FRATES interval.
	/// bShooting stays set in between.
	/// </summary>
	public void ShowWpFromSniper() {
        if (!bSight)
        {
            return;
        }
        bShooting = true;
        StartCoroutine(HideWpFromSniper());
        StartCoroutine(ShowWpDeleay2());
	}

	public IEnumerator HideWpFromSniper() {
		// Waiting FRATES seconds keeps the scope off for one firing interval. A ShowWp call within
		// that window stops this coroutine, leaving the scope off.
		yield return new WaitForSeconds(GameR.weaponManager.GetCurSelectWeapon().FRATES);
		cameraFovS.gameObject.SetActive (true);
		bSight = true;
		slight.SetActive (true);
		PlayerWeapons PlayerWeaponsComponent =  Camera.main.transform.GetComponent<CameraKick> ().weaponObj.GetComponent<PlayerWeapons> ();
		WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder [GameR.weaponManager.getCurSelectedGun () + 1].GetComponent<WeaponBehavior> ();
		wb.weaponMesh.SetActive (false);
		// The slider's 0 to 1 range spans 37 degrees above fovmin: slider 0.5 with fovmin 20 gives
		// 0.5 × 37 + 20 = 38.5.
		wb.zoomFOV = cameraFovS.sliderValue*37+GameR.fovmin;
        bShooting = false;
	}

	/// <summary>
	/// Leaves scope view by hiding the slider and sight, restoring zoomFOV 60 and the weapon mesh,
	/// and clearing bShooting.
	/// </summary>
	public void ShowWp() {
		// Stops every coroutine on this component, a pending re-scope among them, so the ShowTime
		// countdown of a match still on is started again.
		StopAllCoroutines ();
		if (!GameR.gameManager.bGameOver)
			StartShowTime ();
		cameraFovS.gameObject.SetActive (false);
		bSight = false;
		slight.SetActive (false);
		PlayerWeapons PlayerWeaponsComponent =  Camera.main.transform.GetComponent<CameraKick> ().weaponObj.GetComponent<PlayerWeapons> ();
		WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder [GameR.weaponManager.getCurSelectedGun () + 1].GetComponent<WeaponBehavior> ();
		wb.zoomFOV = 60;
		wb.weaponMesh.SetActive (true);
        bShooting = false;
	}

	/// <summary>
	/// Does the same unscoping as ShowWp after a 0.01 s wait, but stops no coroutines and leaves
	/// bShooting set. This lets the pending re-scope from ShowWpFromSniper still run.
	/// </summary>
	public IEnumerator ShowWpDeleay2() {
		yield return new WaitForSeconds(0.01f);
		cameraFovS.gameObject.SetActive (false);
		bSight = false;
		slight.SetActive (false);
		PlayerWeapons PlayerWeaponsComponent =  Camera.main.transform.GetComponent<CameraKick> ().weaponObj.GetComponent<PlayerWeapons> ();
		WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder [GameR.weaponManager.getCurSelectedGun () + 1].GetComponent<WeaponBehavior> ();
		wb.zoomFOV = 60;
		wb.weaponMesh.SetActive (true);
	}
	/// <summary>
	/// Does the same unscoping as ShowWpDeleay2, without the wait.
	/// </summary>
	private void ShowWpDeleay(){
		cameraFovS.gameObject.SetActive (false);
		bSight = false;
		slight.SetActive (false);
		PlayerWeapons PlayerWeaponsComponent =  Camera.main.transform.GetComponent<CameraKick> ().weaponObj.GetComponent<PlayerWeapons> ();
		WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder [GameR.weaponManager.getCurSelectedGun () + 1].GetComponent<WeaponBehavior> ();
		wb.zoomFOV = 60;
		wb.weaponMesh.SetActive (true);
	}

	/// <summary>
	/// Enters scope view only when not already scoped and the current gun is a sniper; otherwise it
	/// does nothing. The FOV uses the same slider mapping as HideWpFromSniper.
	/// </summary>
	public void HideWp() {
		if (!bSight&&GameR.weaponManager.isSniper (PlayerRManager.player.curSelectedGun)) {
			cameraFovS.gameObject.SetActive (true);
			bSight = true;
			slight.SetActive (true);
			PlayerWeapons PlayerWeaponsComponent = Camera.main.transform.GetComponent<CameraKick> ().weaponObj.GetComponent<PlayerWeapons> ();
			WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder [GameR.weaponManager.getCurSelectedGun () + 1].GetComponent<WeaponBehavior> ();
			wb.weaponMesh.SetActive (false);
			wb.zoomFOV = cameraFovS.sliderValue * 37 + GameR.fovmin;
		}
	}

	/// <summary>
	/// Switches to curTjWeapon through the weapon manager before calling ShowTjWeapon.
	/// </summary>
	public void UnlockWeaponCallback() {
		GameR.weaponManager.SwitchWeapon(curTjWeapon);
		ShowTjWeapon();
	}
	public void ShowTjWeapon(){
	}



	/// <summary>
	/// Showing re-enters GAMEPLAY, stops the menu music and rebuilds the cooldown timings and
	/// counters. Hiding turns off only the HUD root and radar and leaves the game state to the
	/// caller.
	/// </summary>
	public void ShowPlay(bool bShow) {
        if (bShow)
        {
			GameR.SetGameState(GameState.GAMEPLAY);
			AudioManager.Instance.StopMenu ();
			// ydPanel appears only while gameManager.ydcount is under 2, and HideYDPanel hides it
			// 8 seconds later. Invoke finds that method by name, so renaming it breaks the call.
			if (GameR.gameManager.ydcount>=2) {
				ydPanel.SetActive(false);
			}else{
				ydPanel.SetActive(true);
				Invoke("HideYDPanel",8);
			}
            playUI.SetActive(true);
			cameraFovS.gameObject.SetActive(false);
			// The cooldown lengths come from the items' power, and their reciprocals feed the fill
			// math: power 30 gives 1/30 per second. A power of 0 makes the float reciprocal
			// infinite.
			eggCoolTime=GameR.propManager.getDecoy().getPower();
			gCoolTime=GameR.propManager.getCurSelectedGrenades().getPower();
			eggCoolTime2=1/eggCoolTime;
			gCoolTime2=1/gCoolTime;

			// The decoy cooldown indicator is shown only in ZombieMode.
			if(GameR.modeManager.curMode==GameMode.ZombieMode){
				eggCool.transform.parent.gameObject.SetActive(true);
			}else{
				eggCool.transform.parent.gameObject.SetActive(false);
			}
			ShowTjWeapon();
			updatePlayData();
			rader.SetActive(true);
        }
		else
		{
            playUI.SetActive(false);
			rader.SetActive(false);
        }
	}


	public void HideYDPanel(){
		ydPanel.SetActive (false);
	}

	/// <summary>
	/// Reapplies the slider to the held weapon's zoomFOV with the same 37-degree mapping as HideWp:
	/// slider 1 with fovmin 20 gives 57.
	/// </summary>
	public void DoCameraFovS() {
		PlayerWeapons PlayerWeaponsComponent =  Camera.main.transform.GetComponent<CameraKick> ().weaponObj.GetComponent<PlayerWeapons> ();
		WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder [GameR.weaponManager.getCurSelectedGun () + 1].GetComponent<WeaponBehavior> ();
		wb.zoomFOV = cameraFovS.sliderValue * 37 + GameR.fovmin;
	}

	/// <summary>
	/// Alternates between the main and sub guns: from grenades or the main gun it equips the sub
	/// gun, and otherwise the main gun. The scope is dropped first through ShowWp, and the model
	/// loads at slot gun + 1.
	/// </summary>
	public void SwitchWP() {
		BtnClick.enableClick = false;
		ShowWp ();
		if (GameR.weaponManager.getCurSelectedGun () == (int)GUNS.GRENADE) {
			PlayerWeapons playerWs = weaponObj.GetComponentInChildren<PlayerWeapons>();
			GameR.weaponManager.EquipeGun(GameR.weaponManager.getCurSelectedSubGun());
			// equip 
			StartCoroutine(playerWs.SelectWeapon(GameR.weaponManager.getCurSelectedSubGun()+1));
		} else {
			PlayerWeapons playerWs = weaponObj.GetComponentInChildren<PlayerWeapons>();
			if (GameR.weaponManager.getCurSelectedGun () == GameR.weaponManager.getCurSelectedMainGun ()) {
				GameR.weaponManager.EquipeGun(GameR.weaponManager.getCurSelectedSubGun());
				// equip 
				StartCoroutine(playerWs.SelectWeapon(GameR.weaponManager.getCurSelectedSubGun()+1));
			} else {
				GameR.weaponManager.EquipeGun(GameR.weaponManager.getCurSelectedMainGun());
				// equip 
				StartCoroutine(playerWs.SelectWeapon(GameR.weaponManager.getCurSelectedMainGun()+1));
			}
		}
		Debug.Log (GameR.weaponManager.getCurSelectedSubGun());
		Debug.Log (GameR.weaponManager.getCurSelectedMainGun());
		updatePlayData();
	}

	/// <summary>
	/// Re-equips the model of the gun already selected, at slot gun + 1.
	/// </summary>
	public void SelectWp() {
		PlayerWeapons playerWs = weaponObj.GetComponentInChildren<PlayerWeapons>();
		StartCoroutine(playerWs.SelectWeapon(GameR.weaponManager.getCurSelectedGun()+1));
	}


	/// <summary>
	/// Stopping by name before starting by name keeps only one ShowTime running. StopCoroutine with
	/// a string stops only coroutines started with that string, so both calls use the name.
	/// </summary>
	public void StartShowTime() {
		StopCoroutine("ShowTime");
		StartCoroutine("ShowTime");

	}

	/// <summary>
	/// Once a second in timed modes, this shows the seconds left as timeLimit minus the time since
	/// playTime, truncated. With limit 120, playTime 10 and now 75.4, the result is 120 - 65.4 =
	/// 54.6, shown as 54. At 0 or below it marks a loss and calls ShowGameOver(1), repeating each
	/// second until the state becomes QGAMEOVER. Other modes just wait.
	/// </summary>
	IEnumerator ShowTime() {
		int ilt=1;
		while(GameR.gameState!=GameState.QGAMEOVER){
			GameMode gm=GameR.modeManager.curMode;
			switch(gm){
			case GameMode.SniperMode:
				ilt=(int)(GangsterManagerS.timeLimit- (Time.time -GangsterManagerS.playTime));
				leftTime.text=string.Empty+ilt;
				if(ilt<=0){
					GameR.gameManager.bGameOver=true;
					GameR.gameManager.bWin=false;
					OverUI.overUIScript.ShowGameOver(1);
				}
				break;
				
			case GameMode.BreakBomb:
					ilt=(int)(BreakBombModeManager.timeLimit- (Time.time -BreakBombModeManager.playTime));
					leftTime.text=string.Empty+ilt;
					if(ilt<=0){
						GameR.gameManager.bGameOver=true;
						GameR.gameManager.bWin=false;
						OverUI.overUIScript.ShowGameOver(1);
					}
				break;
			case GameMode.HostageRescue:
					ilt=(int)(HostageRescueModeManager.timeLimit- (Time.time -HostageRescueModeManager.playTime));
					leftTime.text=string.Empty+ilt;
					if(ilt<=0){
						GameR.gameManager.bGameOver=true;
						GameR.gameManager.bWin=false;
						OverUI.overUIScript.ShowGameOver(1);
					}
				break;
			}
			yield return new WaitForSeconds(1f);
		}
		StopCoroutine("ShowTime");
	}

	/// <summary>
	/// Copies the clip count from the weapon data into the model's ammo field.
	/// </summary>
	public void UpdateClips() {
		PlayerWeapons PlayerWeaponsComponent =  Camera.main.transform.GetComponent<CameraKick> ().weaponObj.GetComponent<PlayerWeapons> ();
		WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder [GameR.weaponManager.getCurSelectedGun () + 1].GetComponent<WeaponBehavior> ();
		WeaponR wr = GameR.weaponManager.GetCurSelectWeapon ();
		wb.ammo =wr.clips;
	}
	/// <summary>
	/// Unlike SwitchWP, this equips the given gun directly and also records it as the player's
	/// selected gun.
	/// </summary>
	public void SwitchWp(GUNS gun) {
		ShowWp ();
		PlayerWeapons playerWs = weaponObj.GetComponentInChildren<PlayerWeapons>();
		GameR.weaponManager.EquipeGun ((int)gun);
        PlayerRManager.player.setCurSelectedGun((int)gun);
		StartCoroutine(playerWs.SelectWeapon((int)gun+1));
	}
	/// <summary>
	/// The icon child is found by recoGun's enum name under rightbottom/WpBtn. Showing enables the
	/// button and that child, while hiding disables only the button and leaves its children as they
	/// were.
	/// </summary>
	public void ShowRecoWp(bool bShow) {
		if (bShow) {
			playUI.transform.Find("rightbottom/WpBtn").gameObject.SetActive(bShow);
			Transform wpbtntf = playUI.transform.Find("rightbottom/WpBtn/"+recoGun);
			if(wpbtntf!=null){
				wpbtntf.gameObject.SetActive(true);
			}
		} else {
			playUI.transform.Find("rightbottom/WpBtn").gameObject.SetActive(bShow);
		}
	}

	/// <summary>
	/// Toggles only the icon of the current recoGun, and a missing child is ignored.
	/// </summary>
	public void ShowRecoWpSprite(bool bShow) {
		Transform wpbtntf = playUI.transform.Find("rightbottom/WpBtn/"+recoGun);
		if(wpbtntf!=null){
			wpbtntf.gameObject.SetActive(bShow);
		}
	}
	
	/// <summary>
	/// A result of -1 from ShowRandowGun means no recommendation, so the button is hidden.
	/// Otherwise the old gun's icon is hidden before recoGun changes, and then the new one is
	/// shown.
	/// </summary>
	public void SetRecoWp() {
		int gun=WpRecommend.wpRecommendScript.ShowRandowGun ();
		if (gun != -1) {
			ShowRecoWpSprite (false);
			recoGun=(GUNS)gun;
			ShowRecoWp(true);
		} else {
			ShowRecoWp(false);
		}
	}

}
