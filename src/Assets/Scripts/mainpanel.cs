/*
 * Runs the main menu screen: it looks up its labels, sprites and buttons by scene name, wires
 * their clicks to its handlers, and shows one panel at a time by moving the other panel roots to
 * ±3000 local units. Start must call InitObject first, because every other method reads the
 * references it fills in. Money, crystals, item counts, hearts and unlock flags live in static
 * MainInfro fields; the purchase handlers change them, write them to PlayerPrefs and redraw the
 * labels through flashGold and flashItem. PanelWhat remembers the shown panel so the back button
 * and Escape can step back, and a one-second timer counts down to the survival mode's ready time.
 * Button presses are also reported through SendToAndroid.
 */
using UnityEngine;
using System;


public class mainpanel : MonoBehaviour {



	UILabel Play_name,Play_lv,GoldNumber,CryNumber,La_renwu,La_Shengcun_Time;
	
	GameObject Bu_playswich,Bu_play_image,Bu_lvup_Info,Bu_Back_Menu,Bu_GameBegin,Bu_goldAdd,Bu_cryAdd,Bu_heartAdd,
	Bu_cry_1,Bu_cry_2,Bu_cry_4,Bu_cry_6,Bu_cry_1000,Bu_cry_first,Bu_renwu,Bu_shengcun,Bu_ExitGame,Bu_BackGame;
	
	GameObject Bu_defen,Bu_skillban,Bu_dargon,Bu_hpadd;
	
	UISprite Play_Image,Rank_Image,Info_Skill_Image,Info_Skill_pross,Info_Act_Pross,Info_Mgadd_Pross,Info_Super_Pross;
	
	UILabel Defen_Number,Skillban_Number,Dargon_Number,Hpadd_Number,First_Label;

	/// <summary>
	/// Panel roots that PanelState moves on or off screen; they are never deactivated, only
	/// repositioned.
	/// </summary>
	GameObject swichUi,BigMap,ShopObject,Midmenu,MainMenu,InfoPanel,SucessObject,Sucess_back,Anchor,Sucess_lvup
	,ExitGame_Ui;


	int LvupGold = 0;



	/// <summary>
	/// Preload holds a prefab from Resources until LoadShengCunMode replaces it with an instance;
	/// Custom is the panel that PanelState(3) brings to the origin.
	/// </summary>
	GameObject Preload,Custom;

	SucessMenu sucessmenu;
	
	/// <summary>
	/// Id of the panel PanelState last showed (0 to 6); BackState uses it to pick the panel to
	/// return to.
	/// </summary>
	int PanelWhat = 0;
	
	
	HelpMainSc help;
	
	NewLvUpSc lvup;
	
	
	
	/// <summary>
	/// Read from PlayerPrefs in initState with a default of 1; at 40 or more the survival mode is
	/// open without paying.
	/// </summary>
	int UnlockNum;
	
	GameObject LableAnimo;
	
	
	GameObject helpObj;



	/// <summary>
	/// The order matters: InitObject fills the references, initState and the flash calls read them,
	/// and only then is a panel chosen.
	/// </summary>
	void Start () {

	

		InitObject ();


		initState ();


		flashGold ();
		flashItem ();


		// After a finished game the result panel is shown and the flag is cleared, so the daily
		// reward check is skipped until the next visit without a game over.
		if (MainInfro.is_GameOver) {
			sucessmenu = SucessObject.GetComponent<SucessMenu> ();
			PanelState (4);
			sucessmenu.FlashState ();
			MainInfro.is_GameOver = false;
			DayAddObject.SetActive(false);
		} else {
			IsAddSee();
		}

 






	}


	/// <summary>
	/// Not looked up in InitObject, so it has to be assigned on the component before Start runs.
	/// </summary>
	public GameObject DayAddObject;
	
	
	int nowDay;
	int oldDay;
	long fixedTime = 200000;
	string datStr = "LoadDay";
	string oldStr = "OldDay";
	
	
	
	/// <summary>
	/// Compares today's day of year with the day stored under the OldDay key (0 if absent) and
	/// shows the daily reward panel when at least one day has passed. This method never writes that
	/// key.
	/// </summary>
	private void IsAddSee()
	{
		nowDay = DateTime.Now.DayOfYear;		

		oldDay = PlayerPrefs.GetInt(oldStr,0);
		// Handles a year change. Example: stored day 365, today 1, last year not leap, so oldDay
		// becomes 365 - 365 = 0 and the gap is 1, which triggers the reward.
		if(oldDay > nowDay) oldDay -= DateTime.IsLeapYear(DateTime.Now.Year - 1) ? 366 : 365;
		
		Debug.Log("nowDay"+nowDay);
		
		if( nowDay -  oldDay >= 1)//两个时间相差一天上
		{
			Debug.Log("Login Reward!!!");
			SendToAndroid.Instance.Send(SendToAndroid.Instance.LoginRewardScene);
			
			DayAddObject.SetActive(true);
			// Hands this panel to the reward object, then PanelState(6) moves every menu panel
			// away so only the reward object is visible.
			DayAddObject.GetComponent<DayAddSc>().setMain(this);
			PanelState(6);
			
		}else{
			PanelState(0);
			DayAddObject.SetActive(false);
		}
		

	}
	/// <summary>
	/// Handles both the back buttons and Escape (obj is null then).
	/// </summary>
	void BackState (GameObject obj) {
		// An open heart popup is closed first and nothing else happens, so one back press never
		// closes the popup and changes panels at once.
		if(GameObject.Find("heartadd(Clone)")){
			GameObject.Find("heartadd(Clone)").GetComponent<HeartAddSc>().pressback(null);
			return;

		}




		// Only the result screen's back button sends this event; Escape and Bu_Back_Menu do not.
		if(obj == Sucess_back)
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BackMainMenuScore);
		switch (PanelWhat) {
		case 1:
			PanelState(0);
			break;
		case 2:
			PanelState(0);
			break;
		case 3:
			PanelState(0);
			break;

		// From the result screen the player goes to panel 3 and the result menu state is cleared.
		case 4:
			PanelState(3);
			sucessmenu.StateClear();
			break;

		// Back from the main menu opens the exit dialog (panel 5) instead of quitting.
		case 0:
			PanelState(5);
			break;

		case 5:
			PanelState(0);
			break;

		// Panel 6, the daily reward, ignores back presses here.
		default:
			break;
		}



	}

	
	 /// <summary>
	 /// Sets PanelWhat and places each panel root: the one to show at its on-screen position, the
	 /// rest at ±3000. Ids outside 0 to 6 change nothing.
	 /// </summary>
	 public void PanelState (int what) {
		switch (what) {
		
		case 0:
			PanelWhat = 0;
			Midmenu.transform.localPosition = new Vector3(3000f,0f,0f);
			MainMenu.transform.localPosition = new Vector3(0f,20f,0f);
			InfoPanel.transform.localPosition = new Vector3(3000f,0f,0f);
			ShopObject.transform.localPosition = new Vector3(-3000f,0f,0f);
			Custom.transform.localPosition = new Vector3(0f,3000f,0f);
			Bu_Back_Menu.transform.localPosition = new Vector3(0f,-3000f,0f);
			SucessObject.transform.localPosition = new Vector3(-3000f,0f,0f);
			ExitGame_Ui.transform.localPosition = new Vector3(-3000f,0f,0f);



			// Tutorial steps run only when help is set; a new player (is_New_Player 0) and a
			// failed player (isFailed) get the same step on every panel except 0.
			if(MainInfro.is_New_Player == 0 && help){

				help.HelpStep(1);
			}else if(MainInfro.isFailed && help){
				help.HelpStep(3);
			}

			Debug.Log("CharacterSelectScene");
			SendToAndroid.Instance.Send(SendToAndroid.Instance.CharacterSelectScene);

			break;
			
			
		case 1:
			PanelWhat = 1;
			
			
			Midmenu.transform.localPosition = new Vector3(-290f,0f,0f);
			MainMenu.transform.localPosition = new Vector3(3000f,0f,0f);
			InfoPanel.transform.localPosition = new Vector3(0f,0f,0f);
			ShopObject.transform.localPosition = new Vector3(-3000f,0f,0f);
			Custom.transform.localPosition = new Vector3(0f,3000f,0f);
			Bu_Back_Menu.transform.localPosition = new Vector3(480f,270f,0f);
			SucessObject.transform.localPosition = new Vector3(-3000f,0f,0f);
			ExitGame_Ui.transform.localPosition = new Vector3(-3000f,0f,0f);
		

			
			
			if(MainInfro.is_New_Player == 0 && help){
				help.HelpStep(0);
			}else if(MainInfro.isFailed && help){
				help.HelpStep(0);
			}
			
			break;
		case 2:

			PanelWhat = 2;
			
			
			Midmenu.transform.localPosition = new Vector3(3000f,0f,0f);
			MainMenu.transform.localPosition = new Vector3(3000f,0f,0f);
			InfoPanel.transform.localPosition = new Vector3(3000f,0f,0f);
			ShopObject.transform.localPosition = new Vector3(-240f,0f,0f);
			Custom.transform.localPosition = new Vector3(0f,3000f,0f);
			Bu_Back_Menu.transform.localPosition = new Vector3(480f,270f,0f);
			SucessObject.transform.localPosition = new Vector3(-3000f,0f,0f);
			ExitGame_Ui.transform.localPosition = new Vector3(-3000f,0f,0f);
			
			if(MainInfro.is_New_Player == 0 && help){
				help.HelpStep(2);
			}else if(MainInfro.isFailed && help){
				help.HelpStep(2);
			}

			Debug.Log("Shop Scene");
			SendToAndroid.Instance.Send(SendToAndroid.Instance.ShopBtn);
			SendToAndroid.Instance.Send(SendToAndroid.Instance.ShopScene);
			break;
		case 3:
			PanelWhat = 3;
			
			
			Midmenu.transform.localPosition = new Vector3(3000f,0f,0f);
			MainMenu.transform.localPosition = new Vector3(3000f,0f,0f);
			InfoPanel.transform.localPosition = new Vector3(3000f,0f,0f);
			ShopObject.transform.localPosition = new Vector3(3000f,0f,0f);
			Custom.transform.localPosition = new Vector3(0f,0f,0f);
			Bu_Back_Menu.transform.localPosition = new Vector3(480f,270f,0f);
			SucessObject.transform.localPosition = new Vector3(-3000f,0f,0f);
			ExitGame_Ui.transform.localPosition = new Vector3(-3000f,0f,0f);
			
			
			if(MainInfro.is_New_Player == 0 && help){
				help.HelpStep(0);
			}else if(MainInfro.isFailed && help){
				help.HelpStep(0);
			}
			break;
		case 4:
			
			
			PanelWhat = 4;
			Midmenu.transform.localPosition = new Vector3(130f,0f,0f);
			MainMenu.transform.localPosition = new Vector3(3000f,0f,0f);
			InfoPanel.transform.localPosition = new Vector3(3000f,0f,0f);
			ShopObject.transform.localPosition = new Vector3(-3000f,0f,0f);
			Custom.transform.localPosition = new Vector3(0f,3000f,0f);
			Bu_Back_Menu.transform.localPosition = new Vector3(480f,270f,0f);
			SucessObject.transform.localPosition = new Vector3(-200f,0f,0f);
			ExitGame_Ui.transform.localPosition = new Vector3(-3000f,0f,0f);
			
			
			if(MainInfro.is_New_Player == 0 && help){
				help.HelpStep(0);
			}else if(MainInfro.isFailed && help){
				help.HelpStep(0);
			}
			
			break;
		// MainMenu is not moved here, so it stays where panel 0 left it, behind the exit dialog.
		case 5:
			PanelWhat = 5;
			Midmenu.transform.localPosition = new Vector3(3000f,0f,0f);
			InfoPanel.transform.localPosition = new Vector3(3000f,0f,0f);
			ShopObject.transform.localPosition = new Vector3(-3000f,0f,0f);
			Custom.transform.localPosition = new Vector3(0f,3000f,0f);
			Bu_Back_Menu.transform.localPosition = new Vector3(3000f,270f,0f);
			SucessObject.transform.localPosition = new Vector3(3000f,0f,0f);
			ExitGame_Ui.transform.localPosition = new Vector3(0f,0f,0f);
			
			if(MainInfro.is_New_Player == 0 && help){
				help.HelpStep(0);
			}else if(MainInfro.isFailed && help){
				help.HelpStep(0);
			}
			break;
		// Every menu panel and the back button are moved away; DayAddObject is the only thing
		// shown.
		case 6:
			PanelWhat = 6;
			MainMenu.transform.localPosition = new Vector3(3000f,0f,0f);
			Midmenu.transform.localPosition = new Vector3(3000f,0f,0f);
			InfoPanel.transform.localPosition = new Vector3(3000f,0f,0f);
			ShopObject.transform.localPosition = new Vector3(-3000f,0f,0f);
			Custom.transform.localPosition = new Vector3(0f,3000f,0f);
			Bu_Back_Menu.transform.localPosition = new Vector3(3000f,270f,0f);
			SucessObject.transform.localPosition = new Vector3(3000f,0f,0f);
			ExitGame_Ui.transform.localPosition = new Vector3(3000f,0f,0f);
			
			if(MainInfro.is_New_Player == 0 && help){
				help.HelpStep(0);
			}else if(MainInfro.isFailed && help){
				help.HelpStep(0);
			}
			break;
		default:
			break;
		}
		
		
	}
	 /// <summary>
	 /// Maps the whatPlayer string to a sprite name; any other value leaves the sprite as it was.
	 /// It needs lvup, so it must not run before InitObject.
	 /// </summary>
	 public void FlashImage () {
		if (MainInfro.whatPlayer.Equals ("warrior")) {
			Play_Image.spriteName = "worria";
			Play_Image.MakePixelPerfect ();
		} else if (MainInfro.whatPlayer.Equals ("magic")) {
			Play_Image.spriteName = "magic";
			Play_Image.MakePixelPerfect ();
			
		} else if (MainInfro.whatPlayer.Equals ("acher")) {
			Play_Image.spriteName = "archer";
			Play_Image.MakePixelPerfect ();
			
		}
		lvup.FlashPlayInfo ();
		lvup.FlashSkill ();

	}
	
	 /// <summary>
	 /// Fills the portrait, rank badge and task counter, then starts the survival countdown.
	 /// </summary>
	 void initState () {
		 

		
		FlashImage ();

		// Ranks 0 to 4 map to letter sprites; any other value shows the same sprite as rank 0.
		switch (MainInfro.Rank) {
		case 0:
			Rank_Image.spriteName = "d";
			break;
		case 1:
			Rank_Image.spriteName = "c";
			break;
		case 2:
			Rank_Image.spriteName = "b";
			break;
		case 3:
			Rank_Image.spriteName = "a";
			break;
		case 4:
			Rank_Image.spriteName = "s";
			break;
		default:
			Rank_Image.spriteName = "d";
			break;
			
		}
		La_renwu.text = MainInfro.Start_Number+"/120";
		// Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds; the result is the
		// number of seconds left until the saved survival time.
		startTime = MainInfro.Shengcun_SaveTime - (int)(DateTime.Now.Ticks/10000000);//当前时间 
		
		// A time that is already past makes survival ready right away.
		if(startTime <=0){
			MainInfro.is_ShengCun_Cry = true ;
		}

		UnlockNum = PlayerPrefs.GetInt(MainValue.UNLOCKNUM,1);
		// Calls timeAdd at once and then every second until CancelInvoke.
		InvokeRepeating("timeAdd",0,1);
		
		// READY! is only shown when the mode is unlocked; otherwise the label keeps whatever
		// timeAdd writes.
		if(UnlockNum >= 40 || MainInfro.is_shengcun_Unock == 1){
			
			if(MainInfro.is_ShengCun_Cry){
				La_Shengcun_Time.text = "READY!";
			}

			
		}


	}

	 /// <summary>
	 /// Replaces the swichUi prefab reference with a new instance under BigMap, then destroys this
	 /// menu object.
	 /// </summary>
	 void pressSwich (GameObject obj) {
		
		swichUi = (GameObject)Instantiate(swichUi);
		swichUi.transform.parent = BigMap.transform;
		swichUi.transform.localPosition = new Vector3(0f,0f,0f);
		swichUi.transform.localScale = new Vector3(1f,1f,1f);
		Destroy (this.gameObject);
	}

	 /// <summary>
	 /// Handler shared by the four item buttons. Shield and life cost crystals through BuyCry;
	 /// skill ban and dragon cost gold. Every count stops at 99.
	 /// </summary>
	 void itemAdd (GameObject obj) {


		// The click is reported before any check, so it is sent even when the purchase then fails.
		if(obj ==Bu_defen){
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BuyShieldBtn);
		}
		if(obj ==Bu_skillban){
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BuySkillBtn);
		}
		if(obj ==Bu_dargon){
			
				SendToAndroid.Instance.Send(SendToAndroid.Instance.BuyFireDragonBtn);
		}
		if(obj ==Bu_hpadd){
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BuyLifeBtn);
		}






		// BuyCry is the last condition, so crystals are taken only when the count is below 99; the
		// inner check repeats that test.
		if (obj == Bu_defen && MainInfro.defen_number < 99 && BuyCry (MainInfro.defen_pay)) {//买防御
			if (MainInfro.defen_number < 99) {
				
				MainInfro.defen_number ++;
				PlayerPrefs.SetInt(MainValue.PREDEFEN, MainInfro.defen_number);
			}
		} else if (obj == Bu_skillban && MainInfro.GoldNumber >= MainInfro.skillban_pay) {
			if (MainInfro.skillban_number < 99) {
				CreatLabelAnimo("-"+MainInfro.skillban_pay,"金币",0.3f,1f,new Vector3(150f,100f,0));
				MainInfro.GoldNumber -= MainInfro.skillban_pay;
				MainInfro.skillban_number ++;
				
				PlayerPrefs.SetInt(MainValue.PRESKILLBAN, MainInfro.skillban_number);

			}
		} else if (obj == Bu_dargon && MainInfro.GoldNumber >= MainInfro.dargon_pay) {
			if (MainInfro.dargon_number < 99) {
				CreatLabelAnimo("-"+MainInfro.dargon_pay,"金币",0.3f,1f,new Vector3(150f,100f,0));
				MainInfro.GoldNumber -= MainInfro.dargon_pay;
				MainInfro.dargon_number ++;
				PlayerPrefs.SetInt(MainValue.PREDARGON, MainInfro.dargon_number);

			}
		} else if (obj == Bu_hpadd && MainInfro.hpadd_number < 99 && BuyCry (MainInfro.hpadd_pay)) {
			
			if (MainInfro.hpadd_number < 99) {
				MainInfro.hpadd_number ++;
				
				PlayerPrefs.SetInt(MainValue.PREHPADD, MainInfro.hpadd_number);
			}
		} else if (obj != Bu_defen && obj != Bu_hpadd) {
			
			
			
			GoldAdd(obj);//购买金币
			
		}

		// Gold is saved and the labels redrawn after every branch, even when nothing changed.
		PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
		flashGold ();
		flashItem ();
	}
	 /// <summary>
	 /// Trades MainInfro.CrySub crystals for MainInfro.GoldAdd gold, shows two floating labels 150
	 /// units below the gold and crystal buttons, and saves both values.
	 /// </summary>
	 void GoldAdd (GameObject obj) {
		if(obj == Bu_goldAdd){
			SendToAndroid.Instance.Send(SendToAndroid.Instance.AddCoinsBtn);
		}
		if (MainInfro.CryNumber >= MainInfro.CrySub) {
			
			CreatLabelAnimo("-"+MainInfro.CrySub,"cry_new",0.3f,1f,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			CreatLabelAnimo("+"+MainInfro.GoldAdd,"金币",0.3f,1f,new Vector3(Bu_goldAdd.transform.position.x,Bu_goldAdd.transform.position.y-150,0));
			
			MainInfro.CryNumber -= MainInfro.CrySub;
			MainInfro.GoldNumber += MainInfro.GoldAdd;
			PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			flashGold ();
		} else {
			
			// With too few crystals the sender is passed on to PayCry4, which only acts when the
			// sender is Bu_cryAdd.
			PayCry4(obj);
		}
	}
	 /// <summary>
	 /// A mage or archer at level 0 or below has not been bought yet, so the press tries to buy it
	 /// instead of opening the level-up panel.
	 /// </summary>
	 void PressPlayInfo (GameObject obj) {//玩家处于哪个状态时候的UPdate按钮监听
		Debug.Log("UpGradeCharacter Scene");
		SendToAndroid.Instance.Send(SendToAndroid.Instance.UpdateCharacterBtn);
		SendToAndroid.Instance.Send(SendToAndroid.Instance.UpdateCharacterScene);
		if (MainInfro.whatPlayer.Equals ("magic") && MainInfro.LV_MAGIC <= 0) {
			BuyPlayer (obj);
		} else if (MainInfro.whatPlayer.Equals ("acher") && MainInfro.LV_ACHER <= 0) {
			BuyPlayer (obj);
		} else {
			PanelState(1);
		}
		
	}


     public void flashItem () {
		Dargon_Number.text = "" + MainInfro.dargon_number;
		Skillban_Number.text = "" + MainInfro.skillban_number;
		Defen_Number.text = "" + MainInfro.defen_number;
		Hpadd_Number.text = "" + MainInfro.hpadd_number;

	}
	/// <summary>
	/// Redraws the gold and crystal labels from MainInfro; call it after any change to those
	/// values.
	/// </summary>
	public void flashGold () {
		GoldNumber.text = "" + MainInfro.GoldNumber;
		CryNumber.text = "" + MainInfro.CryNumber;
	}
	
	/// <summary>
	/// Opens survival mode when it is unlocked; otherwise 50 crystals unlock it for good and start
	/// it; with fewer crystals nothing happens.
	/// </summary>
	void EnterShengcun (GameObject obj) {
		




		
		if(UnlockNum >= 40 || MainInfro.is_shengcun_Unock == 1){
			///生存模式
			MainInfro.GameModel = MainValue.MODE_SHENGCUN;
			LoadShengCunMode();
		}else if(MainInfro.CryNumber >= 50){
			
			// The floating label shows the cost next to the crystal button, 150 units lower.
			CreatLabelAnimo("-"+50,"cry_new",0.3f,1f,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			
			MainInfro.CryNumber -= 50 ;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			
			MainInfro.is_shengcun_Unock = 1;
			PlayerPrefs.SetInt(MainValue.SHENGCUNLOCK,1);
			
			MainInfro.GameModel = MainValue.MODE_SHENGCUN;
			LoadShengCunMode();
		}else{
			
		}
		
		
	}
	
	
	
	 /// <summary>
	 /// Same buy-first rule as PressPlayInfo; an owned hero goes to panel 3.
	 /// </summary>
	 void StartGame (GameObject obj) { //模式：SECNE == CUSTOM
		if (MainInfro.whatPlayer.Equals ("magic") && MainInfro.LV_MAGIC <= 0) {
			BuyPlayer (obj);
		} else if (MainInfro.whatPlayer.Equals ("acher") && MainInfro.LV_ACHER <= 0) {
			BuyPlayer (obj);
		} else {
			LoadCustomMode();
		}
		// These events are sent whichever branch ran, including a failed purchase.
		Debug.Log("LevelSelect Scene!!!");
		SendToAndroid.Instance.Send(SendToAndroid.Instance.StartBtn);
		SendToAndroid.Instance.Send(SendToAndroid.Instance.LevelSelectScene);
	}

	 /// <summary>
	 /// Needs at least one heart or the infinite-heart flag. It sets Custom and Sence to 1, places
	 /// the Preload instance under BigMap, and destroys the tutorial object and this menu. Without
	 /// hearts it opens the heart popup.
	 /// </summary>
	 void LoadShengCunMode () {
		if(MainInfro.Heart_Number>=1||MainInfro.is_Heart_infinite == 1){
			
			MainInfro.Custom = 1;
			MainInfro.Sence = 1;
			Preload = (GameObject)Instantiate(Preload);
			Preload.transform.parent = BigMap.transform;
			Preload.transform.localPosition = new Vector3(0f,0f,0f);
			Preload.transform.localScale = new Vector3(1f,1f,1f);
			// The tutorial object is removed here, since this menu is destroyed with it.
			if(helpObj){
				Destroy(helpObj);
			}
			Destroy (this.gameObject);
		}else{
			pressHeartAdd(null);
		}
	}
	
	
	
	
	 void LoadCustomMode () {
		PanelState(3);
	}
	
	 void CancelCustom (GameObject obj) {
		PanelState(2);
	}
	 /// <summary>
	 /// Sets the task mode and then moves to the shop panel (2), not the level panel.
	 /// </summary>
	 void EnterCustom (GameObject obj) {
		
		MainInfro.GameModel = MainValue.MODE_RENWU;
		PanelState(2);
	}	


	/// <summary>
	/// Uses GameObject.Find, which only finds active objects; a missing or inactive name leaves a
	/// null that fails on the next GetComponent or listener call.
	/// </summary>
	void InitObject () {
		GoldNumber = GameObject.Find ("Gold_Number").GetComponent<UILabel> ();
		CryNumber = GameObject.Find ("Cry_Number").GetComponent<UILabel> ();
		La_renwu = GameObject.Find("La_renwu").GetComponent<UILabel>();
		La_Shengcun_Time = GameObject.Find("La_Shengcun_Time").GetComponent<UILabel>();
		
		ExitGame_Ui = GameObject.Find ("ExitGame_Ui");

		Bu_lvup_Info = GameObject.Find ("Bu_lvup_info");
		Bu_playswich = GameObject.Find ("Bu_playswich");
		Bu_goldAdd = GameObject.Find ("Bu_Gold");
		Bu_cryAdd = GameObject.Find ("Bu_Crly");
		Bu_shengcun = GameObject.Find ("Bu_Shengcun");
		Bu_defen = GameObject.Find ("Bu_Defen");
		Bu_skillban = GameObject.Find ("Bu_SkillBan");
		Bu_dargon = GameObject.Find ("Bu_Dragon");
		Bu_hpadd = GameObject.Find ("Bu_hpadd");
		Bu_Back_Menu = GameObject.Find("Bu_Back_Menu");
		Bu_heartAdd = GameObject.Find ("Bu_Heart");
		Bu_GameBegin = GameObject.Find ("Bu_Game_Begin");

		Custom = GameObject.Find("Custommenu");
		
		Bu_cry_1 = GameObject.Find("Bu_cry_1");
		Bu_cry_2 = GameObject.Find("Bu_cry_2");
		Bu_cry_4 = GameObject.Find("Bu_cry_4");
		Bu_cry_6 = GameObject.Find("Bu_cry_6");
		Bu_cry_1000 = GameObject.Find("Bu_cry_1000");
		Bu_cry_first = GameObject.Find("Bu_cry_first");
		
		Bu_ExitGame = GameObject.Find("Bu_EeitGame");
		Bu_BackGame = GameObject.Find("Bu_BackGame");
		
		
		// isFirst 2 means the gift was taken (gray label); 1 means it can be claimed.
		First_Label = Bu_cry_first.GetComponentInChildren<UILabel>();
		
		if(MainInfro.isFirst == 2){
			First_Label.color = Color.gray;
		}else if(MainInfro.isFirst == 1){
			First_Label.text = "领取大礼包(每种道具各赠送一个)";
		}
		
		
	
		
		
		Bu_play_image = GameObject.Find ("Bu_player");
		Play_Image = Bu_play_image.GetComponentInChildren<UISprite> ();
		Rank_Image = GameObject.Find ("Sp_Rank").GetComponent<UISprite> ();
		
		Defen_Number = GameObject.Find ("Defen_Number").GetComponent<UILabel> ();
		Dargon_Number = GameObject.Find ("Dargon_Number").GetComponent<UILabel> ();
		Skillban_Number = GameObject.Find ("Skillban_Number").GetComponent<UILabel> ();
		Hpadd_Number = GameObject.Find ("Hpadd_Number").GetComponent<UILabel> ();
		// These three fields hold prefab assets, not scene objects, until they are instantiated.
		swichUi = (GameObject)Resources.Load ("UI/playswich");
		
		
		Preload = (GameObject)Resources.Load ("UI/Preload");
		
		LableAnimo = (GameObject)Resources.Load("UI/AnimoLabel");
		BigMap = GameObject.Find ("BigMap");
		MainMenu = GameObject.Find ("mainMenu");
		ShopObject = GameObject.Find("ShopObject");
		Midmenu = GameObject.Find ("Midmenu");
		InfoPanel = GameObject.Find ("InfoPanel");
		SucessObject = GameObject.Find ("SucessObject");
		Sucess_back = GameObject.Find ("Sucess_Button_back");
		Sucess_lvup = GameObject.Find ("Sucess_Button");
		Anchor = GameObject.Find ("Anchor");
		
		// FlashImage calls lvup, so this lookup must come before initState.
		lvup = InfoPanel.GetComponent<NewLvUpSc>();
		
		// Several buttons share one handler; the handlers tell them apart by comparing the sender
		// with the stored button fields.
		UIEventListener.Get (Bu_playswich).onClick = CancelCustom;
		UIEventListener.Get (Bu_GameBegin).onClick = StartGame;
		UIEventListener.Get (Bu_lvup_Info).onClick = PressPlayInfo;
		
		UIEventListener.Get (Bu_goldAdd).onClick = GoldAdd;
		UIEventListener.Get (Bu_cryAdd).onClick = PayCry4;
		UIEventListener.Get (Bu_shengcun).onClick = EnterShengcun;
		UIEventListener.Get (Bu_defen).onClick = itemAdd;
		UIEventListener.Get (Bu_skillban).onClick = itemAdd;
		UIEventListener.Get (Bu_dargon).onClick = itemAdd;
		UIEventListener.Get (Bu_hpadd).onClick = itemAdd;
		UIEventListener.Get (Bu_Back_Menu).onClick = BackState;
		UIEventListener.Get (Sucess_back).onClick = BackState;
		UIEventListener.Get (Sucess_lvup).onClick = Press_Sucess_Back;
		
		UIEventListener.Get (Bu_heartAdd).onClick = pressHeartAdd;
		
		
		UIEventListener.Get (Bu_cry_2).onClick = PayCry2;
		UIEventListener.Get (Bu_cry_1).onClick = BuyHeart1;
		UIEventListener.Get (Bu_cry_4).onClick = PayCry4;
		UIEventListener.Get (Bu_cry_6).onClick = BuyHeart2;
		
		UIEventListener.Get (Bu_cry_first).onClick = GetItem;
		UIEventListener.Get (Bu_cry_1000).onClick = GoldToCry;
		
		UIEventListener.Get (Bu_ExitGame).onClick = Press_Exit_Game;
		UIEventListener.Get (Bu_BackGame).onClick = Press_Back_Game;
		
	}

	/// <summary>
	/// Quits the application from the exit dialog.
	/// </summary>
	void Press_Exit_Game (GameObject obj) {
		Application.Quit();
	}
	
	/// <summary>
	/// Closes the exit dialog by going back to the main menu panel.
	/// </summary>
	void Press_Back_Game (GameObject obj) {
		PanelState (0);
	}

	/// <summary>
	/// Goes from the result screen to the upgrade panel.
	/// </summary>
	void Press_Sucess_Back (GameObject Obj) {
		SendToAndroid.Instance.Send(SendToAndroid.Instance.UpgradeScoreSceneBtn);
		PanelState (1);
	}
	/// <summary>
	/// The Escape key goes through BackState with a null sender.
	/// </summary>
	void Update () {
		

		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			BackState (null);
		}

		
	}

	
	/// <summary>
	/// Trades 300 gold for 10 crystals; with less gold nothing happens except the reported click.
	/// </summary>
	void GoldToCry (GameObject obj) {
		
		if(obj == Bu_cry_1000){
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BuySapphireWithCoinsBtn);
		}

		
		if (MainInfro.GoldNumber >= 300) {
			
			
			MainInfro.GoldNumber -= 300;
			
			MainInfro.CryNumber += 10;
			
			CreatLabelAnimo("+"+10,"cry_new",0.3f,1f,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			CreatLabelAnimo("-"+300,"金币",0.3f,1f,new Vector3(Bu_goldAdd.transform.position.x,Bu_goldAdd.transform.position.y-150,0));
			
			flashGold ();

			PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
		}



		

	}
	
	
	
	/// <summary>
	/// The gift pack adds one of each item only while isFirst is 1, then sets it to 2 so a second
	/// click does nothing.
	/// </summary>
	void GetItem (GameObject obj) {
		
		if(obj == Bu_cry_first){
			SendToAndroid.Instance.Send(SendToAndroid.Instance.GiftPackageBtn);
		}
		if(MainInfro.isFirst == 1){
			MainInfro.defen_number++;
			PlayerPrefs.SetInt(MainValue.PREDEFEN, MainInfro.defen_number);
			
			MainInfro.skillban_number++;
			PlayerPrefs.SetInt(MainValue.PRESKILLBAN, MainInfro.skillban_number);
			
			MainInfro.dargon_number++;
			PlayerPrefs.SetInt(MainValue.PREDARGON, MainInfro.dargon_number);
			
			MainInfro.hpadd_number++;
			PlayerPrefs.SetInt(MainValue.PREHPADD, MainInfro.hpadd_number);
			
			MainInfro.isFirst = 2;
			PlayerPrefs.SetInt(MainValue.ISFIRST,2);
			
			First_Label.color = Color.gray;
			flashItem ();
		}
		
	}
	
	
	
	/// <summary>
	/// Sets hearts to 5 (not adds) for 10 crystals.
	/// </summary>
	void BuyHeart1 (GameObject Obj){
		
		if(MainInfro.CryNumber >= 10){
			
			MainInfro.Heart_Number = 5;
			
			MainInfro.CryNumber -= 10;
			
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER,5);
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			flashGold ();
		}
	}
	
	/// <summary>
	/// For 40 crystals sets hearts to 5 and turns on infinite hearts, which LoadShengCunMode and
	/// pressHeartAdd check.
	/// </summary>
	void BuyHeart2 (GameObject Obj){
		
		if(MainInfro.CryNumber >= 40){
			MainInfro.Heart_Number = 5;
			MainInfro.CryNumber -= 40;
			MainInfro.is_Heart_infinite = 1;
			
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER,5);
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			PlayerPrefs.SetInt(MainValue.HEART_INFINITE,1);
			flashGold ();
		}
		
	}
	
	

	/// <summary>
	/// Takes Num crystals and saves them when there are enough and returns true; otherwise it
	/// changes nothing and returns false.
	/// </summary>
	public bool BuyCry (int Num) {
		if (MainInfro.CryNumber >= Num) {
			
			CreatLabelAnimo("-"+Num,"cry_new",0.3f,1f,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			
			MainInfro.CryNumber -= Num;
			PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
			return true;
		} else {
			
			// Called with a null sender, so PayCry4 does not get past its sender check.
			PayCry4(null);	
			return false;
		}
	}


	/// <summary>
	/// The popup is only created while hearts are not infinite; it is given this menu object and is
	/// closed through BackState while it exists.
	/// </summary>
	void pressHeartAdd (GameObject obj) {
		Debug.Log("Add Life!!!");
		SendToAndroid.Instance.Send(SendToAndroid.Instance.AddLiftBtn);
		
		if(MainInfro.is_Heart_infinite == 0){
			GameObject heartAdd = (GameObject)Resources.Load("UI/heartadd");
			heartAdd = (GameObject)Instantiate(heartAdd);
			heartAdd.transform.parent = BigMap.transform;
			heartAdd.GetComponent<HeartAddSc>().setPanel(gameObject);
			
			
			
		}
	}
	/// <summary>
	/// Countdown state used by timeAdd; startTime holds the seconds left and is lowered by one on
	/// each tick.
	/// </summary>
	int minute,hour,second;
	int startTime,endTime;
	int currentTime;
	string stringEndTime;
	
	/// <summary>
	/// Runs once a second after initState; it does nothing once survival is ready.
	/// </summary>
	void timeAdd () {
		
		if(!MainInfro.is_ShengCun_Cry){
			endTime = startTime-1;
			
			if(endTime>=0){
				// Example: 3725 seconds gives hour 1, minute 2, second 5; both are below 10, so
				// the text is 1:02:05. Hours are not padded.
				hour =endTime/3600;
				minute = (endTime - hour*3600)/60;
				second = endTime - hour*3600-minute*60;
				
				String je,fy;
				
				if(second<10){
					je=":0";
				}else{
					je=":";
				}
				
				if(minute<10){
					fy=":0";
				}else{
					fy=":";
				}
				
				stringEndTime =hour+fy+minute+je+second;
				La_Shengcun_Time.text = stringEndTime; 
				startTime = endTime;
				
				
			}else{
				// At zero the mode only becomes ready if it is unlocked; the countdown stops
				// either way.
				if(MainInfro.is_shengcun_Unock == 1 || UnlockNum >= 40){
					
					MainInfro.is_ShengCun_Cry = true;
					La_Shengcun_Time.text = "READY!";
					}
					// CancelInvoke stops every Invoke on this component, not only timeAdd.
					CancelInvoke();//关闭当前脚本所有方法  
					}
			
		
			}
	
		}
	
	
	/// <summary>
	/// For the Bu_cry_2 sender only: 500 gold becomes 20 crystals, with no floating label.
	/// </summary>
	void PayCry2 (GameObject obj) {
		if(obj == Bu_cry_2){
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BuySapphireBtn);
			
			if (MainInfro.GoldNumber >= 500) {
				
				MainInfro.GoldNumber -= 500;
				
				MainInfro.CryNumber += 20;
				
				
				
				
				flashGold ();
				
				PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
				PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			}
		}
		
	}
	
	/// <summary>
	/// For the Bu_cryAdd sender only: 1000 gold becomes 50 crystals; calls from GoldAdd with
	/// another sender or from BuyCry with null change nothing.
	/// </summary>
	void PayCry4 (GameObject obj) {
		if(obj == Bu_cryAdd){
			SendToAndroid.Instance.Send(SendToAndroid.Instance.AddSapphireBtn);
			if (MainInfro.GoldNumber >= 1000) {
				
				
				MainInfro.GoldNumber -= 1000;
				
				MainInfro.CryNumber += 50;
				
				
				
				
				flashGold ();
				
				PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
				PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			}
		}
		

	}

	/// <summary>
	/// Charges 20 crystals to buy the mage and then tells the playswich component on mainMenu; with
	/// fewer crystals nothing happens.
	/// </summary>
	public void PayMagic () {
		

		if (MainInfro.CryNumber >= 20) {
			
			MainInfro.CryNumber -= 20;
			
			flashGold ();
			
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);

			
			
			GameObject.Find ("mainMenu").GetComponent<playswich>().ReceivePay("magic");

		}
		
	}

	/// <summary>
	/// Same as PayMagic for the archer, for 10 crystals.
	/// </summary>
	public void PayAcher () {
		

		if (MainInfro.CryNumber >= 10) {
	
			
			MainInfro.CryNumber -= 10;
			
			flashGold ();
			
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			
			
			
			GameObject.Find ("mainMenu").GetComponent<playswich>().ReceivePay("acher");
			
		}
		
	}

	/// <summary>
	/// Chooses the purchase by whatPlayer; the warrior, or any other value, buys nothing.
	/// </summary>
	public void BuyPlayer (GameObject obj) {//购买模式　　！！！

			if (MainInfro.whatPlayer.Equals ("acher")) {
				PayAcher ();
			} else if (MainInfro.whatPlayer.Equals ("magic")) {
				PayMagic ();
			}

	}
	
	/// <summary>
	/// Creates the floating text prefab under BigMap and lets NewLabelAnimo animate it with the
	/// given text, sprite name, scale, speed and position.
	/// </summary>
	void CreatLabelAnimo (String text,String name,float scal,float Speed,Vector3 postion){
		GameObject Temp =(GameObject)Instantiate(LableAnimo);
		
		Temp.transform.parent = BigMap.transform;
		
		Temp.GetComponent<NewLabelAnimo>().Init(text,name,scal,Speed,postion);
		
	}
	
	/// <summary>
	/// Reacts to a result code: 001 and 002 show +20 or +50 crystal labels, 003 only redraws, 005
	/// unlocks survival. It does not change CryNumber itself; it only redraws what MainInfro holds.
	/// </summary>
	void ReceivePay (String money){
		if(money.Equals("001")){
			CreatLabelAnimo("+"+20,"cry_new",0.3f,1f,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			flashGold();
			
		}else if(money.Equals("002")){
			CreatLabelAnimo("+"+50,"cry_new",0.3f,1f,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			
			flashGold();
		}else if(money.Equals("003")){
			flashGold();
		}else if(money.Equals("005")){
			MainInfro.is_shengcun_Unock =1;
			PlayerPrefs.SetInt(MainValue.SHENGCUNLOCK,1);
		}
		
		// Checked apart from the chain above; it resets the gift label text so the gift can be
		// claimed again.
		if(money.Equals("first")){
        First_Label.text = "领取大礼包(每种道具各赠送一个)";
        flashGold();
		}

	}
	

}
