/*
 * Runs the in-game item shop for four item counters kept in MainInfro: defen, skillban, dargon and
 * hpadd. Start finds the buttons and labels, wires the click handlers and fills the labels. Defen
 * and hpadd are paid for in crystals and skillban and dargon in gold, and each counter is capped
 * at 99. When a player cannot afford an item, a Buy method asks the Android activity's Pay method
 * for a purchase. ReceivePay adds 2 of an item when it receives a matching code string.
 */
using UnityEngine;

using Random = UnityEngine.Random; 

public class GameItemBuy : MonoBehaviour 
{
	UILabel Defen_Number;
	UILabel Skillban_Number;
	UILabel Dargon_Number;
	UILabel Hpadd_Number;
	UILabel GoldNumber;
	UILabel CryNumber;
	
	//defen number dargon skillban hp add
	GameObject Bu_defen;
	GameObject Bu_skillban;
	GameObject Bu_dargon;
	GameObject Bu_hpadd;
	GameObject Bu_back;
	
	/// <summary>
	/// skill is refreshed after each count change, so the in-game skill button matches the new
	/// counts.
	/// </summary>
	MainUi ui;
	NewskillButton skill;
	
	void Start()
	{		
		InitState();
		flashItem();
		flashGold();
	}
	
	void InitState()
	{
		
		Bu_defen = GameObject.Find("Bu_Defen");
		Bu_skillban = GameObject.Find("Bu_SkillBan");
		Bu_dargon = GameObject.Find("Bu_Dragon");
		Bu_hpadd = GameObject.Find("Bu_hpadd");
		Bu_back = GameObject.Find("Bu_Shop_Back");
		
		GoldNumber = GameObject.Find("Gold_Number").GetComponent<UILabel>();
		CryNumber = GameObject.Find("Cry_Number").GetComponent<UILabel>();
		Defen_Number = GameObject.Find("Defen_Number").GetComponent<UILabel>();
		Dargon_Number = GameObject.Find("Dargon_Number").GetComponent<UILabel>();
		Skillban_Number = GameObject.Find("Skillban_Number").GetComponent<UILabel>();
		Hpadd_Number = GameObject.Find("Hpadd_Number").GetComponent<UILabel>();
		skill=GameObject.Find("PlaySkill").GetComponent<NewskillButton>();
		
		// The back button forwards to this MainUi component on the main camera.
		ui=Camera.mainCamera.GetComponent<MainUi>();
		
		UIEventListener.Get(Bu_defen).onClick = itemAdd;
		UIEventListener.Get(Bu_skillban).onClick = itemAdd;
		UIEventListener.Get(Bu_dargon).onClick = itemAdd;
		UIEventListener.Get(Bu_hpadd).onClick = itemAdd;
		UIEventListener.Get(Bu_back).onClick = back;
	}
	
	
	void itemAdd(GameObject obj)
	{
		// These per-button messages are sent before any purchase is tried, so they go out whether
		// or not the purchase succeeds.
		if(obj==Bu_defen)
		{
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BuyShieldBtnPause);
		}
		if(obj==Bu_skillban)
		{
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BuySkillBtnPause);
		}
		if(obj==Bu_dargon)
		{
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BuyDragonBtnPause);
		}
		if(obj==Bu_hpadd)
		{
			SendToAndroid.Instance.Send(SendToAndroid.Instance.BuyLiftBtnPause);
		}
		
		// The checks short-circuit, so nothing is charged at the cap. Defen and hpadd test the cap
		// before buying. Skillban and dargon enter their block without buying once the count is 99
		// or more, and the inner check then adds nothing.
		if(obj == Bu_defen && MainInfro.defen_number<99 && BuyDef(MainInfro.defen_pay))
		{
			if(MainInfro.defen_number<99)
			{
				MainInfro.defen_number+=1;
				PlayerPrefs.SetInt(MainValue.PREDEFEN,MainInfro.defen_number);
			}
		}
		else if(obj == Bu_skillban && (MainInfro.skillban_number>=99 || BuySkill(MainInfro.skillban_pay)))
		{
			if(MainInfro.skillban_number<99)
			{
				MainInfro.skillban_number+=1;
				PlayerPrefs.SetInt(MainValue.PRESKILLBAN,MainInfro.skillban_number);
			}
		}
		else if(obj == Bu_dargon && (MainInfro.dargon_number>=99 || BuyDragon(MainInfro.dargon_pay)))
		{
			if(MainInfro.dargon_number<99)
			{
				MainInfro.dargon_number+=1;
				PlayerPrefs.SetInt(MainValue.PREDARGON,MainInfro.dargon_number);
			}
		}
		else if(obj == Bu_hpadd && MainInfro.hpadd_number<99 && BuyCry(MainInfro.hpadd_pay))
		{
			if(MainInfro.hpadd_number<99)
			{
				MainInfro.hpadd_number+=1;
				PlayerPrefs.SetInt(MainValue.PREHPADD,MainInfro.hpadd_number);
			}
		}
		else if(obj != Bu_defen && obj != Bu_hpadd)
		{
			// A skillban or dargon click whose gold purchase failed reaches this branch. It then
			// tries to convert crystals to gold through GoldAdd. Defen and hpadd failures stop
			// here with no further action.
			GoldAdd(obj);
		}
		
		// Gold is saved here on every click, including any gold added by GoldAdd, which saves only
		// crystals itself.
		PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
		flashGold();
		flashItem();
		skill.InitState();
	}
	
	public void flashItem()
	{
		Dargon_Number.text= MainInfro.dargon_number+"";
		Skillban_Number.text=MainInfro.skillban_number+"";
		Defen_Number.text=MainInfro.defen_number+"";
		Hpadd_Number.text = MainInfro.hpadd_number+"";
	}
	
	public void flashGold()
	{
		GoldNumber.text=MainInfro.GoldNumber+"";
		CryNumber.text = MainInfro.CryNumber+"";
	}
	
	/// <summary>
	/// Trades CrySub crystals for GoldAdd gold. For example, 30 crystals with a CrySub of 10 leaves
	/// 20. If there are too few crystals, the crystal payment request opens instead.
	/// </summary>
	public void GoldAdd(GameObject obj)
	{
		if(MainInfro.CryNumber >= MainInfro.CrySub)
		{
			MainInfro.CryNumber -= MainInfro.CrySub;
			MainInfro.GoldNumber += MainInfro.GoldAdd;
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			flashGold();
		}
		else
		{
			PayCry(obj);
		}
	}
	
	void back(GameObject obj)
	{
		ui.PuseGame();
	}
	#region For Pay
	/// <summary>
	/// Each Buy method takes the cost from its currency and saves it, returning true. Otherwise it
	/// opens its payment request and returns false, and the caller adds nothing on that click.
	/// BuyCry and BuyDef charge crystals, while BuySkill and BuyDragon charge gold.
	/// </summary>
	public bool BuyCry(int Num)
	{
		if(MainInfro.CryNumber >= Num)
		{
			MainInfro.CryNumber -= Num;
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			return true;
		}
		else
		{
			PayCry(null);
			return false;
		}
	}
	
	public bool BuyDef(int Num)
	{
		if(MainInfro.CryNumber >= Num)
		{
			MainInfro.CryNumber -= Num;
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
			return true;
		}
		else
		{
			PayDef(null);
			return false;
		}
	}
	
	public bool BuySkill(int Num)
	{
		if(MainInfro.GoldNumber >= Num)
		{
			MainInfro.GoldNumber -= Num;
			PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
			return true;
		}
		else
		{
			PaySkill(null);
			return false;
		}
	}
	
	public bool BuyDragon(int Num)
	{
		if(MainInfro.GoldNumber >= Num)
		{
			MainInfro.GoldNumber -= Num;
			PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
			return true;
		}
		else
		{
			PayDragon(null);
			return false;
		}
	}
	
	void PayCry(GameObject obj)
	{
		// Gets the current Android activity through UnityPlayer.currentActivity and calls its Java
		// Pay method with a code string. The using blocks release both Java references.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
               {
                       using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                       {
                               jo.Call("Pay", new object[] { "2" });
                       }
               }
	}
	
	void PayDef(GameObject obj)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
               {
                       using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                       {
                               jo.Call("Pay", new object[] { "10" });
                       }
               }
	}
	
	void PayDragon(GameObject obj)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
               {
                       using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                       {
                               jo.Call("Pay", new object[] { "12" });
                       }
               }
	}
	
	void PaySkill(GameObject obj)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
               {
                       using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                       {
                               jo.Call("Pay", new object[] { "11" });
                       }
               }
	}

    void ReceivePay(string money)
    {

        // Each recognised code adds 2 to one item, and only below 98, so the count can reach 99
        // but no higher. Any other string changes nothing.
        if(money == "006")
        {
			if(MainInfro.defen_number<98)
			{
				MainInfro.defen_number+=2;
				PlayerPrefs.SetInt(MainValue.PREDEFEN,MainInfro.defen_number);
				flashItem();
				skill.InitState();
			}
		}
		else if(money == "011")
		{
			if(MainInfro.skillban_number<98)
			{
				MainInfro.skillban_number+=2;
				PlayerPrefs.SetInt(MainValue.PRESKILLBAN,MainInfro.skillban_number);
				flashItem();
				skill.InitState();
			}
		}
		else if(money == "012")
		{
			if(MainInfro.dargon_number<98)
			{
				MainInfro.dargon_number+=2;
				PlayerPrefs.SetInt(MainValue.PREDARGON,MainInfro.dargon_number);
				flashItem();
				skill.InitState();
			}
		}
    }
    #endregion
}
