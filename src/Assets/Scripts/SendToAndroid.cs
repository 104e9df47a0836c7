/*
 * Passes string event names from the game to the Android activity that hosts the Unity player.
 * Callers take a name from the public fields of the shared Instance and hand it to Send or
 * SendWithStateInfo. Both go through Call, which finds the current activity and invokes the Java
 * method of the same name with that one string.
 */
using UnityEngine;

public class SendToAndroid
{
	/// <summary>
	/// The class has no static members apart from this one, so callers reach the names and methods
	/// through this shared object.
	/// </summary>
	public static SendToAndroid Instance = new SendToAndroid();

	/// <summary>
	/// Each field holds its own name as text, so Send(Instance.StartBtn) passes the string StartBtn
	/// and the Java side receives only that string.
	/// </summary>
	public string AddCoinsBtn = "AddCoinsBtn";
	public string AddLiftBtn = "AddLiftBtn";
	public string AddSapphireBtn = "AddSapphireBtn";
	public string AttackBtn = "AttackBtn";
	public string BackMainMenuBtnPause = "BackMainMenuBtnPause";
	public string BackMainMenuScore = "BackMainMenuScore";
	public string BackToMainMenuWin = "BackToMainMenuWin";
	public string BuyCharacterBtn = "BuyCharacterBtn";
	public string BuyDragonBtnPause = "BuyDragonBtnPause";
	public string BuyFireDragonBtn = "BuyFireDragonBtn";
	public string BuyLifeBtn = "BuyLifeBtn";
	public string BuyLiftBtnPause = "BuyLiftBtnPause";
	public string BuySapphireBtn = "BuySapphireBtn";
	public string BuySapphireWithCoinsBtn = "BuySapphireWithCoinsBtn";
	public string BuyShieldBtn = "BuyShieldBtn";
	public string BuyShieldBtnPause = "BuyShieldBtnPause";
	public string BuySkillBtn = "BuySkillBtn";
	public string BuySkillBtnPause = "BuySkillBtnPause";
	public string CharacterSelectScene = "CharacterSelectScene";
	public string Continue = "Continue";
	public string GamePauseBtn = "GamePauseBtn";
	public string GamePauseScene = "GamePauseScene";
	public string GameScene = "GameScene";
	public string GetRewardBtn = "GetRewardBtn";
	public string GiftPackageBtn = "GiftPackageBtn";
	public string JumpBtn = "JumpBtn";
	public string LevelSelectScene = "LevelSelectScene";
	public string LoadingScene = "LoadingScene";
	public string LoginRewardScene = "LoginRewardScene";
	public string MusicBtn = "MusicBtn";
	public string MusicBtnPause = "MusicBtnPause";
	public string ReplayBtnPause = "ReplayBtnPause";
	public string Return = "Return";
	public string ReviveBtn = "ReviveBtn";
	public string ScoreScene = "ScoreScene";
	public string ShopBtn = "ShopBtn";
	public string ShopScene = "ShopScene";
	public string SoundBtn = "SoundBtn";
	public string SoundBtnPause = "SoundBtnPause";
	public string StartBtn = "StartBtn";
	public string UpdateCharacterBtn = "UpdateCharacterBtn";
	public string UpdateCharacterScene = "UpdateCharacterScene";
	public string UpgradeScoreSceneBtn = "UpgradeScoreSceneBtn";

	public void Send(string what)
	{
		Call("Send", what);
	}

	public void SendWithStateInfo(string info)
	{
		Call("SendWithStateInfo", info);
	}

	/// <summary>
	/// Looks the activity up again on every call through the static currentActivity field of
	/// UnityPlayer, then calls the Java method named by method with arg as its single argument. The
	/// using blocks release both Java references once the call returns. AndroidJavaClass needs an
	/// Android player, so this path only works there.
	/// </summary>
	void Call(string method, string arg)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call(method, new object[] { arg });
			}
		}
	}
}
