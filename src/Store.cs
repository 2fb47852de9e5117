/*
 * Drives the store screens (map select, weapons, defense and settings) and turns button names into
 * purchases, ad rewards, scene loading and panel changes. Start registers the instance in the
 * static storeScript and hides every panel. ShowStore then hides all four panels, refreshes the
 * coin and medical labels and opens one panel, which also sets GameR's game state. The button
 * handlers read BtnClick.btnname when called without a name. curSWp is shared by the weapon panel,
 * the purchase handlers and the ad and pay callbacks, so each callback acts on whichever weapon
 * was last selected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class Store : MonoBehaviour {

	/// <summary>
	/// Set in Start; other scripts reach the store through it, and it is null until Start has run.
	/// </summary>
	public static Store storeScript;
	public GameObject storeObj;
	public GameObject map;
	public GameObject weapon;
	public GameObject defense;
	public GameObject set;
	public UILabel medical;
	public UILabel coins;
	public GameObject loading;
	public UILabel[] rankScores;
	public UISprite[] wps;
	public UILabel force;
	public UILabel frate;
	public UILabel reload;
	public UILabel clips;
	public UILabel capacity;
	public UILabel wpName;
	public UILabel clipPrice;
	public GameObject equipBtn;
	public GameObject watch;
	public GameObject tryGun;
	public GameObject unlockButton;
	/// <summary>
	/// Found as the "Price" child of unlockButton in Start, so ShowWeapon cannot fill it before
	/// Start has run.
	/// </summary>
	UILabel wpPrice;
	public GameObject equip;
	public GameObject buyClips;
	public UISprite selectedWp;
	public UILabel medicalCount;
	public UILabel medicalPrice;
	public UILabel defensePoint;
	public UILabel inputCoins;
	public UILabel updateToNeed;
	public UILabel avoidAd;
	public UISlider sensitivity;
	public UILabel sensitivityV;
	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;
	public Transform effectPos;
	/// <summary>
	/// Index into both the weapon manager and wps. It starts at 0, and "LW" buttons set it to their
	/// number minus one.
	/// </summary>
	int curSWp;

	public Transform selectWpBg;
	// Use this for initialization
	void Start () {
		storeScript = this;
		// With bShow false the state argument is ignored; every panel and storeObj are simply
		// hidden.
		this.ShowStore (false,GameState.NATURE);
		wpPrice = unlockButton.transform.Find ("Price").GetComponent<UILabel> ();

	}
	// Update is called once per frame
	void Update () {
	
		//pc platform back key to return
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// LEVEL goes back through the level screen. SHOP, SET, MAP, WEAPON and DEFENSE fall
			// through to the same "Back" action, which closes the store and reopens the menu. MENU
			// requests "Exit", and any other state ignores Escape.
			switch (GameR.gameState) {
			case GameState.LEVEL :

				LevelS.levelScript.LevelBtnResponse("Back");

				break;
				
			case GameState.SHOP :
			
			case GameState.SET :

			case GameState.MAP :
			
			case GameState.WEAPON:
			
			case GameState.DEFENSE :
				
				// StoreBtnResponse is called without an argument, so it reads this static name.
				BtnClick.btnname = "Back";
				StoreBtnResponse();
				break;
			case GameState.MENU :
			
				BtnClick.btnname = "Exit";
				Menu.menuScript.MenuBtnResponse();
				break;
			}
		}
	}
	public void UpdateStore(){
		medical.text = ""+GameR.propManager.getMedical().getCount();
		coins.text = ""+PlayerRManager.player.coins;
	}
	public void ShowStore(bool bShow,GameState gameState){
		if (bShow) {
			map.SetActive(false);
			weapon.SetActive(false);
			defense.SetActive(false);
			set.SetActive(false);

			UpdateStore();

			// SHOP only changes the game state and opens no panel, and a state with no case opens
			// none; storeObj is activated in both cases.
			switch(gameState){
				case GameState.SHOP:
					ShowShop(true);
					break;
				case GameState.WEAPON:
					ShowWeapon(true);
					break;
				case GameState.MAP:
					ShowMap(true);
					break;
				case GameState.DEFENSE:
					ShowDefense(true);
					break;
				case GameState.SET :
					ShowSet(true);
					break;
			}

			storeObj.SetActive(true);
		} else {
			map.SetActive(false);
			weapon.SetActive(false);
			defense.SetActive(false);
			set.SetActive(false);

			storeObj.SetActive(false);
		}
	}
	/// <summary>
	/// Returns true only for the tabs that switch panels inside the store (TabMap, Weapon, Defense,
	/// Set). Every other name, known or not, returns false.
	/// </summary>
	public bool StoreBtnResponse(string btnName = null){
		if (btnName==null) {
			btnName=BtnClick.btnname;
		}

		switch (btnName) {
		case "GetFreeCoins" :
			AdsManager.ShowRewardAds(-1,""+RewardItem.Default);
			break;
		case "TabMap" :
			ShowStore(true,GameState.MAP);
			return true;
		case "Weapon" :
			ShowStore (true, GameState.WEAPON);
			return true;
		case "Shop" :
			ShopZZ.shopZZScript.ShowShop(true);
			return false;
		case "Defense" :
			ShowStore(true,GameState.DEFENSE);
			return true;
		case "Set":
			ShowStore(true,GameState.SET);
			return true;
		case "Play":
			// -1 means no level has been picked. curMapIndex is 1-based while the mode manager is
			// 0-based, so map 2 takes getSniperModeLevel(1).
			if(GangsterManagerS.curSelectLevel==-1){
				GangsterManagerS.curSelectLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex-1);
			}
			ShowLoading();
			return false;
		case "Back":
			ShowStore(false,GameState.MENU);
			Menu.menuScript.ShowMenu(true);
			return false;
		case "Rate":
			GameManager.RateGame();
			return false;
		case "Task":
			return false;
		case "ACHV":
				// Takes the highest sniper level over the four maps. The thresholds add up: a best
				// level of 23 unlocks the 5, 10 and 20 achievements, then the achievement UI
				// opens.
				int cur = 0;
				for(int i=0;i<4;i++){
					int mlvel = GameR.modeManager.getSniperModeLevel(i);
					if(cur<mlvel){
						cur = mlvel;
					}
				}
				if(cur>=5){
					GameManager.unlockAchievement("ACHIEVEMENT_ID_LEVEL_5");
				}
				if(cur>=10){
					GameManager.unlockAchievement("ACHIEVEMENT_ID_LEVEL_10");
				}
				if(cur>=20){
					GameManager.unlockAchievement("ACHIEVEMENT_ID_LEVEL_20");
				}
				if(cur>=30){
					GameManager.unlockAchievement("ACHIEVEMENT_ID_LEVEL_30");
				}
				if(cur>=50){
					GameManager.unlockAchievement("ACHIEVEMENT_ID_LEVEL_50");
				}
				GameManager.ShowAchievementsRequested();
				break;
		case "WpGift":
			WpRecommend.wpRecommendScript.Show(true,GUNS.NULL);
			break;
		case "DefenseGift":
			DefenseUI.defenseUIScript.Show(true);
			break;
			case "StartGift" :
				StartGift.startGiftScript.Show(true);
				break;
			case "Game1":
				GameManager.OpenDownload("com.example.othergame");
				break;
		}
		return false;
	}
	void ShowLoading(){
		// Map index 3 gives "map3"; the loading screen shown next uses this name.
		GameR.nextSceneName = "map"+GameR.mapManager.curMapIndex;
		LoadingToPlay.loadingToPlay.Show (true);
	}
	
	public static string LScene="map";
	/// <summary>
	/// With allowSceneActivation false, Unity loads the scene but does not switch to it, and the
	/// yield does not resume until activation is allowed elsewhere through GameR.async.
	/// </summary>
	IEnumerator loadScene()
	{
		LScene = "map"+GameR.mapManager.curMapIndex;
		GameR.async = SceneManager.LoadSceneAsync(LScene);  
		GameR.async.allowSceneActivation = false;  
		yield return GameR.async;
		
		yield break;
	}
	public void ShowMap(bool bShow){
		if (bShow) {
			GameR.SetGameState(GameState.MAP);

			// Slots 0–3 show the sniper level reached on maps 1–4. Map 1 has no unlock overlay to
			// check.
			rankScores[0].text = ""+GameR.modeManager.getSniperModeLevel(0);
			rankScores[1].text = ""+GameR.modeManager.getSniperModeLevel(1);
			rankScores[2].text = ""+GameR.modeManager.getSniperModeLevel(2);
			rankScores[3].text = ""+GameR.modeManager.getSniperModeLevel(3);

			if(GameR.mapManager.GetMapByIndex(1).Active){
				map.transform.Find("Map2").Find("Unlock").gameObject.SetActive(false);
			}else{
				map.transform.Find("Map2").Find("Unlock").gameObject.SetActive(true);
				// Remaining ads are watchAdCount minus HasWatchedAdCount, e.g. 3 required and 1
				// watched shows 2.
				map.transform.Find("Map2").Find("Unlock").Find("WatchAd").GetComponent<UILabel>().text = string.Format(StringLc.WatchVideoAds, GameR.mapManager.GetMapByIndex(1).watchAdCount-GameR.mapManager.GetMapByIndex(1).HasWatchedAdCount);
				map.transform.Find("Map2").Find("Unlock").Find("PassedLevel").GetComponent<UILabel>().text = string.Format(StringLc.PassedLevel, GameR.mapManager.GetMapByIndex(1).passedLevel);
			}

			if(GameR.mapManager.GetMapByIndex(2).Active){
				map.transform.Find("Map3").Find("Unlock").gameObject.SetActive(false);
			}else{
				map.transform.Find("Map3").Find("Unlock").Find("WatchAd").GetComponent<UILabel>().text = string.Format(StringLc.WatchVideoAds, GameR.mapManager.GetMapByIndex(2).watchAdCount-GameR.mapManager.GetMapByIndex(2).HasWatchedAdCount);
				map.transform.Find("Map3").Find("Unlock").Find("PassedLevel").GetComponent<UILabel>().text = string.Format(StringLc.PassedLevel, GameR.mapManager.GetMapByIndex(2).passedLevel);
			}

			if(GameR.mapManager.GetMapByIndex(3).Active){
				map.transform.Find("Map4").Find("Unlock").gameObject.SetActive(false);
			}else{
				map.transform.Find("Map4").Find("Unlock").Find("WatchAd").GetComponent<UILabel>().text = string.Format(StringLc.WatchVideoAds, GameR.mapManager.GetMapByIndex(3).watchAdCount-GameR.mapManager.GetMapByIndex(3).HasWatchedAdCount);
				map.transform.Find("Map4").Find("Unlock").Find("PassedLevel").GetComponent<UILabel>().text = string.Format(StringLc.PassedLevel, GameR.mapManager.GetMapByIndex(3).passedLevel);
			}


			map.SetActive(true);
		} else {
			map.SetActive(false);
		}
	}
	public void MapBtnResponse(string btnName = null){
		if (btnName==null) {
			btnName=BtnClick.btnname;
		}
		if(btnName.StartsWith("Map")){
			// "Map3" parses to 3 and checks map index 2. An active map becomes current (1-based)
			// and opens level select; a locked one is stored as the map to unlock and opens the
			// unlock dialog.
			int mapIndex = int.Parse(btnName.Replace("Map",""));
			if(GameR.mapManager.GetMapByIndex(mapIndex-1).Active){
				GameR.mapManager.SetCurMapIndex(mapIndex);
				LevelS.levelScript.ShowLevelS(true);
			}else{
				GameR.mapManager.SetCurUnlockMap(GameR.mapManager.GetMapByIndex(mapIndex-1));
				MapDlg.mapDlgScript.Show(true);
			}
		}else if(btnName.StartsWith("Rank")){
			// "Rank2" submits the level of map index 1 to the MAP_2 board. A number outside 1–4
			// leaves leaderboardName null, and it is passed on as is.
			int mapIndex = int.Parse(btnName.Replace("Rank",""));
			string leaderboardName=null;
			switch(mapIndex){
				case 1 :
					leaderboardName="LEADERBOARD_ID_MAP_1";
					break;
				case 2 :
					leaderboardName="LEADERBOARD_ID_MAP_2";
					break;
				case 3 :
					leaderboardName="LEADERBOARD_ID_MAP_3";
					break;
				case 4:
					leaderboardName="LEADERBOARD_ID_MAP_4";
					break;
			}
			GameManager.submitScore(leaderboardName, GameR.modeManager.getSniperModeLevel(mapIndex-1));
			GameManager.ShowLeaderboardsRequested();
		}

	}
	/// <summary>
	/// Passing bSetState false refreshes the panel without changing the game state; the reward and
	/// pay callbacks use this.
	/// </summary>
	public void ShowWeapon(bool bShow,bool bSetState=true){
		if (bShow) {
			if(bSetState){
				GameR.SetGameState(GameState.WEAPON);
			}
			for(int i=0;i<wps.Length;i++){
				wps[i].transform.Find("Label").GetComponent<UILabel>().text = GameR.weaponManager.GetWeapon(i).name;
				if(i==curSWp){
					// Reparents the highlight under the selected slot, and the zero local position
					// centres it there.
					this.selectWpBg.parent = wps[i].transform;
					this.selectWpBg.localPosition = Vector3.zero;
				}
			}
			WeaponR cWp = GameR.weaponManager.GetWeapon(curSWp);
			selectedWp.spriteName = cWp.spriteName;
			if(cWp.bSniper){
				this.force.text = "Max";
			}else{
				this.force.text = ""+cWp.attackPower;
			}
			this.frate.text = ""+cWp.FRATES;
			this.reload.text = ""+cWp.RELOAD+"S";
			this.clips.text = ""+cWp.clips;
			this.capacity.text = ""+cWp.bulletsPerClip;
			this.wpName.text = ""+cWp.name;

			this.tryGun.transform.Find("WatchCount").GetComponent<UILabel>().text = string.Format(StringLc.PlayGunOnce,""+(GUNS)curSWp);
			this.tryGun.transform.Find("WatchedCount").GetComponent<UILabel>().text = string.Format(StringLc.WatchVideo,""+1);
			
			// A price of 0 marks a gun sold for real money, so payPrice is shown instead of a coin
			// cost.
			if(cWp.price==0){
				this.wpPrice.text = string.Format(StringLc.NowPrice, cWp.payPrice);
			}else{
				this.wpPrice.text =string.Format(StringLc.Coins, cWp.price);
			}
			// Five clips are sold at once, so the label shows five times the unit price, the same
			// value getClips5Price returns.
			clipPrice.text = ""+(5*cWp.clipPrice);
			if(GameR.weaponManager.CheckCurGunEquiped(curSWp)&&GameR.weaponManager.GetWeapon(curSWp).active){
				equip.SetActive(true);
				equipBtn.SetActive(false);
			}else{
				equip.SetActive(false);
				equipBtn.SetActive(true);
			}
			// A locked gun shows the try and unlock buttons and hides equipBtn even when the
			// branch above turned it on.
			if(cWp.active){
				this.tryGun.SetActive(false);
				this.unlockButton.SetActive(false);
				this.buyClips.SetActive(true);
			}else{
				this.tryGun.SetActive(true);
				this.unlockButton.SetActive(true);
				this.equipBtn.SetActive(false);
				this.buyClips.SetActive(false);
			}
			
		
			weapon.SetActive(true);
		} else {
			weapon.SetActive(false);
		}
	}
	public void WeaponBtnResponse(string btnName = null){
		if (btnName==null) {
			btnName=BtnClick.btnname;
		}

		if(btnName.StartsWith("LW")){
			int curBtn = int.Parse(btnName.Replace("LW",""));
			curSWp = curBtn-1;
			
			ShowWeapon(true,true);
		}else if("UnlockButton".Equals(btnName)){
			WeaponR cWp = GameR.weaponManager.GetWeapon(curSWp);
			// Money guns open the payment flow keyed by the lowercase GUNS name. Coin guns are
			// unlocked and equipped only when Shop.Buy reports a count above 0. The coin label is
			// refreshed either way.
			if(cWp.price==0){
				GameManager.OpenPay((""+(GUNS)curSWp).ToLower());
			}else{
				int boughtCount = Shop.Buy(1,cWp.price,true);
				if(boughtCount>0){
					cWp.setActive(true,false);
					GameR.weaponManager.EquipeGun(curSWp);
					ShowWeapon(true,true);
				}
				UpdateStore();
			}
		}else if("EquipButton".Equals(btnName)){
			GameR.weaponManager.EquipeGun(curSWp);
			ShowWeapon(true,true);
			GameSoundResR.gameSoundRes.PlayEquip();
		}else if("BuyClipsButton".Equals(btnName)){
			WeaponR cWp = GameR.weaponManager.GetWeapon(curSWp);
			// Clips cannot be bought for a locked gun; this returns before UpdateStore.
			if(!cWp.active){
				ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
				return;
			}
			int cPrice = cWp.getClipPrice();
			// Clips grow by the count Shop.Buy reports, e.g. 3 clips plus a full buy of 5 gives 8.
			int boughtCount = Shop.Buy(5,cPrice,true);
			if(boughtCount>0){
				cWp.setClips(cWp.clips+boughtCount,false);
				GameR.gameSoundRes.PlayBuyBullet();
				ShowWeapon(true,true);
			}
			UpdateStore();
		}else if("Watch".Equals(btnName)){
			AdsManager.ShowRewardAds(8);
		}else if("TryGun".Equals(btnName)){
			AdsManager.ShowRewardAds(13);
		}
	}
	public void ShowShop(bool bShow){
		if (bShow) {
			// Only the state changes here; ShowShop(false) does nothing.
			GameR.SetGameState(GameState.SHOP);
		}
	}
	public void ShopBtnResponse(){
		if("CoinsButton".Equals(BtnClick.btnname)){
			
		}else if("WatchAdButton".Equals( BtnClick.btnname)){
		}
	}
	public void ShowDefense(bool bShow){
		if (bShow) {
			GameR.SetGameState(GameState.DEFENSE);
			// medicalCount's label holds the chosen quantity and is parsed each time, e.g. 3 at a
			// unit price of 20 shows 60. Text that is not a number makes int.Parse throw.
			medicalPrice.text = ""+int.Parse(medicalCount.text)*GameR.propManager.getMedical().price;
			defensePoint.text = "Defense:"+PlayerRManager.player.deflevel;
			updateToNeed.text = "Upgrade To Defense "+(PlayerRManager.player.deflevel+1)+"\r\nNeed "+NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel+1)+" Coins.";
			// Shows the share not covered by defensePower as a percentage, e.g. 0.85 shows
			// "15.00".
			avoidAd.text = string.Format(StringLc.AvoidAd, ""+((1-PlayerRManager.player.defensePower)*100f).ToString("f2"));

			defense.SetActive(true);
		} else {
			defense.SetActive(false);
		}
	}
	public int getMedicalPrice(){
		return int.Parse(medicalCount.text)*GameR.propManager.getMedical().price;
	}
	public int getUpgradePrice(){
		// Cost of the next defense level, the same figure the "Upgrade" button charges.
		return NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel+1);
	}
	public int getClips5Price(){
		WeaponR cWp = GameR.weaponManager.GetWeapon(curSWp);
		return 5*cWp.clipPrice;
	}
	public void DefenseBtnResponse(string btnName = null){
		if (btnName==null) {
			btnName=BtnClick.btnname;
		}

		if (btnName!=null) {
			switch(btnName){
				case "Add" :
					medicalCount.text = ""+(int.Parse(medicalCount.text)+1);
					ShowDefense(true);
					break;
				case "Reduce" :
					// The quantity never drops below 1.
					int curCount = int.Parse(medicalCount.text);
					if(curCount<=1)
						return;
					medicalCount.text = ""+(curCount-1);
					ShowDefense(true);
					break;
				case "BuyM" :
					PropR cPr = GameR.propManager.getMedical();
					// Asks for the chosen quantity and adds however many Shop.Buy reports.
					int boughtCount = Shop.Buy(int.Parse(medicalCount.text),cPr.price,true);
					if(boughtCount>0){
						cPr.setCount(cPr.count+boughtCount,false);
						ShowDefense(true);
						UpdateStore();
					}
					break;
				case "Upgrade" :
					// On success the defense level rises by one, and the effect is parented to
					// effectPos so it moves with it.
					int needCoins = NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel+1);
					int payResult = Shop.Buy(1,needCoins,false);
					if(payResult>0){
						PlayerRManager.player.setDefLevel(PlayerRManager.player.deflevel+1);
					
						ShowDefense(true);
						UpdateStore();
						AudioManager.Instance.PlayUpgrade();
						GameObject emitter = (GameObject) Instantiate(Resources.Load("Effects/Emitted_PF_05"), effectPos.transform.position, effectPos.transform.rotation); 
						emitter.transform.parent = this.effectPos;
					}
					break;
				case "FreeD" :

					AdsManager.ShowRewardAds(9,""+RewardItem.Defense);
					break;
				case "FreeM" :
					AdsManager.ShowRewardAds(5,""+RewardItem.Medical);
					break;
			}
		}



	}
	public void ShowSet(bool bShow){
		if (bShow) {
			GameR.SetGameState(GameState.SET);
			// Inverse of OnSSliderChange: a value of 1.0 puts the slider at 0.49, and
			// (0.49+0.01)*2 returns 1.0. The full slider range 0–1 maps to 0.02–2.02.
			sensitivity.value = GameR.sensitivityValue*0.5f-0.01f;
			sensitivityV.text = ""+GameR.sensitivityValue;

			smoothSpeedSlider.value = GameR.smoothSpeed*0.5f-0.01f;
			smoothSpeedLabel.text = ""+GameR.smoothSpeed;
			set.SetActive(true);
		} else {
			set.SetActive(false);
		}
	}
	public void SetBtnResponse(){


	}
	public void OnSSliderChange(){
		// Writes straight into GameR, so the new sensitivity takes effect without a separate save
		// step in this class.
		GameR.sensitivityValue = (sensitivity.value+0.01f)*2;
		sensitivityV.text = ""+GameR.sensitivityValue.ToString("0.00");
	}
	public void OnSSliderChange2(){
		GameR.smoothSpeed = (smoothSpeedSlider.value+0.01f)*2;
		smoothSpeedLabel.text = ""+GameR.smoothSpeed.ToString("0.00");
	}



	/// <summary>
	/// Counts one watched ad for the selected gun and unlocks it once WatchedAds reaches watchAds,
	/// e.g. the third of three ads. The panel is redrawn on every call.
	/// </summary>
	public void RewardWp(){
		
		WeaponR cWp = GameR.weaponManager.GetWeapon(curSWp);
		cWp.WatchedAds++;
		if(cWp.WatchedAds>=cWp.watchAds){
			cWp.setActive(true,false);
			GetMsg.getMsgScript.Show(true,(Good)curSWp,0);
			
			// Equips only when the active scene is the menu. In any other scene the gun is
			// just unlocked.
			if(SceneManager.GetActiveScene().buildIndex==(int)SCENENAME.MENU){
				GameR.weaponManager.EquipeGun(curSWp);
			}
		}
		ShowWeapon(true,false);
	}
	/// <summary>
	/// Unlocks the selected gun with no count or price check.
	/// </summary>
	public void Pay(){
		
		WeaponR cWp = GameR.weaponManager.GetWeapon(curSWp);
		cWp.setActive(true,false);
		GetMsg.getMsgScript.Show(true,(Good)curSWp,0);
		
		if(SceneManager.GetActiveScene().buildIndex==(int)SCENENAME.MENU){
			GameR.weaponManager.EquipeGun(curSWp);
		}
		ShowWeapon(true,false);
	}
	public void RewardDefense(){
		// Raises defense by one level without charging coins.
		PlayerRManager.player.setDefLevel(PlayerRManager.player.deflevel+1);
		ShowDefense(true);
		UpdateStore();
	}
	public void TryGun(){
		
		WeaponR cWp = GameR.weaponManager.GetWeapon(curSWp);
		// Before the trial gun replaces the current main or sub gun, the previous one is stored in
		// WpRecommend, but only if that gun is active.
		cWp.tryGunWatchedAds++;
		if(GameR.weaponManager.CheckBMainGun(curSWp)){
			if(GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedMainGun()).active){
				WpRecommend.preMainGun = (GUNS) GameR.weaponManager.getCurSelectedMainGun();
			}
		}else{
			if(GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedSubGun()).active){
				WpRecommend.preSubGun = (GUNS) GameR.weaponManager.getCurSelectedSubGun();
			}
		}

		// Equips and selects the trial gun only in the menu, as in RewardWp.
		if(SceneManager.GetActiveScene().buildIndex==(int)SCENENAME.MENU){
			GameR.weaponManager.EquipeGun(curSWp);
			PlayerRManager.player.setCurSelectedGun(curSWp);
		}
		ShowWeapon (true,false);
		

		
		
		
		// The gained-item message is shown in every scene, even when the gun was not equipped.
		GetMsg.getMsgScript.Show(true,(Good)curSWp,0);
	}


}
