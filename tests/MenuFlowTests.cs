using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class MenuFlowTests
{
	/// <summary>
	/// Random is reseeded before every case, so each one follows the same path whatever ran before
	/// it.
	/// </summary>
	public MenuFlowTests() { Seed(); }

	// Runs the game until the named object shows (a minute of game time at most)
	static void Until(string name)
	{
		// Host.Find must find the object, shown or not, or the check throws; the wait is at most 5
		// + 60 × 60 frames.
		Host.Frames(5);
		for (int i = 0; i < 60 && !Host.Find(name).activeInHierarchy; i++) Host.Frames(60);
	}

	static void Title(params string[] save)
	{
		// Today goes last, so the daily reward panel never covers the title.
		Game.Start(save.Concat(new[] { Today }).ToArray());
		Host.Click("BeginButton");
	}

	[Fact]
	public void LevelSelectOpensChaptersAndLoadsALevel()
	{
		var o = Log();
		Title("unlocknum=3", "customsour2=2");
		// Click gives false when the button can't be hit.
		Assert.False(Host.Click("cub0")); // the level select is off the screen
		Host.Click("Bu_Game_Begin");
		Assert.Equal("Chapter One:North Forest", Text("CusTitle"));
		CusomBu cub1 = Host.Find("cub1").GetComponent<CusomBu>();
		Assert.Equal("2", cub1.label.text);
		Assert.Equal("STAR_S_yes", cub1.star2.spriteName);
		Assert.Equal("bt_task_Closs", Sprite("cub3").spriteName);
		Host.Click("Cright");
		Assert.Equal("Chapter Two:The Sunset Hills", Text("CusTitle"));
		Assert.False(cub1.label.gameObject.activeSelf);
		Host.Click("cub0");
		// A chapter-two level that is still locked asks Android for payment 14 and leaves
		// unlocknum at 3.
		Assert.Contains("android: Pay 14", o.ToString());
		Assert.Equal("3", Game.Saved("unlocknum"));
		Host.Click("Cleft");
		Host.Click("cub1");
		Assert.Equal(2, MainInfro.Custom);
		// The load takes frames: after one the bar is past 0.3, and after two more level 1 is
		// loaded.
		Host.Frames(1);
		Assert.True(Sprite("Progress").fillAmount > 0.3f);
		Host.Frames(2);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, Engine.errors);

		// No life left: the lives panel instead
		Title("preheartnumber=0", In("pretimeheart", 840));
		// The save above holds no lives, with the next one 840 seconds off.
		Host.Click("Bu_Game_Begin");
		Host.Click("cub0");
		Assert.True(Shown("heartadd(Clone)"));
		Host.Frames(5);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SurvivalUnlocksForCrystalsAndCountsDown()
	{
		// The survival timer ends 3 seconds on; the 240 frames below run past it.
		Title("precry=40", "pregold=1000", In("pretimeshengcun", 3));
		Assert.StartsWith("0:00:0", Text("La_Shengcun_Time"));
		Host.Click("Bu_Shengcun");
		// Pressed while the timer still runs, survival stays locked.
		Assert.Null(Game.Saved("shengcunlock"));
		Host.Frames(240);
		Assert.Equal("0:00:00", Text("La_Shengcun_Time"));
		Host.Click("Bu_Crly");
		Host.Click("Bu_Shengcun");
		Assert.Equal("1", Game.Saved("shengcunlock"));
		Assert.Equal("40", Game.Saved("precry"));
		Assert.Equal(MainValue.MODE_SHENGCUN, MainInfro.GameModel);
		Assert.True(Shown("Preload(Clone)"));

		// The next start: unlocked, the timer ends with READY!
		Host.Start();
		// Host.Start alone reopens the same save file, so the unlock carries over.
		Host.Click("BeginButton");
		Host.Frames(240);
		Assert.Equal("READY!", Text("La_Shengcun_Time"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void HeroInfoFollowsTheHeroAndAPaidLevelUp()
	{
		Title("acher=2");
		Host.Click("Bu_lvup_info");
		Assert.Equal("Warrior", Text("Info_Play_name"));
		Host.Click("Bu_Back_Menu");
		Host.Click("Bu_main_left");
		Host.Click("Bu_lvup_info");
		Assert.Equal("Archer", Text("Info_Play_name"));
		Assert.Equal(Color.black, Sprite("Info_Lv_s3").color);
		// acher=2 fills a third of the skill bar, and acher=3 fills two thirds.
		Assert.Equal(1f / 3f, Sprite("Info_Skill_pross").fillAmount);
		Assert.Equal(2f / 3f, Sprite("Info_Act_Pross").fillAmount); // MainValue.INFO_ACHER_ACTLV1
		GameObject root = Host.Find("UI Root");
		// The payment result reaches UI Root as the PayGame message.
		root.SendMessage("PayGame", "<PAY_CODE_10>");
		Assert.Equal("3", Game.Saved("acher"));
		Assert.Equal(Color.white, Sprite("Info_Lv_s3").color);
		Assert.Equal(2f / 3f, Sprite("Info_Skill_pross").fillAmount);
		for (int i = 0; i < 3; i++) root.SendMessage("PayGame", "<PAY_CODE_10>");
		Assert.Equal("5", Game.Saved("acher")); // no higher than 5
		Assert.Equal(1f, Sprite("Info_Act_Pross").fillAmount); // MainValue.INFO_ACHER_ACTLV2
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void UpgradesCostGoldAndLastAcrossARestart()
	{
		// 1900 gold less three upgrades leaves 70, too little for the next dragon level at 220.
		Title("pregold=1900");
		Host.Click("Up_Drangon");
		Host.Click("Up_Drangon");
		Host.Click("Up_MpAdd");
		Host.Click("Up_Act");
		Host.Frames(1);
		Assert.Equal("3/12", Text("Up_Drangon_Lv"));
		Assert.Equal("220", Text("Up_Drangon_Gold"));
		Assert.Equal("70", Text("Skill_Gold"));
		Host.Click("Up_Drangon");
		// Short of gold, SkillPay shows and the gold stays at 70.
		Assert.True(Shown("SkillPay"));
		Assert.Equal(70, MainInfro.GoldNumber);

		Host.Start();
		Host.Click("BeginButton");
		Assert.Equal(2, MainInfro.Boom);
		Assert.Equal("3/12", Text("Up_Drangon_Lv"));
		Assert.Equal("2/12", Text("Up_MpAdd_Lv"));
		Assert.Equal("2/3", Text("Up_Act_Lv"));
		Assert.Equal(70, MainInfro.GoldNumber);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void ModeButtonsSetTheModeAndShowPreload()
	{
		Title();
		Host.Click("Bu_lvup_info");
		Host.Click("Customs_Custom");
		Assert.Equal(MainValue.MODE_RENWU, MainInfro.GameModel);
		int first = MainInfro.Sence;
		Assert.InRange(first, 1, 4);
		Assert.True(Shown("Preload"));
		// Once Preload shows, the level button can no longer be hit.
		Assert.False(Host.Click("Customs_Custom"));
		Host.Click("Customs_Shengcun");
		Assert.Equal(MainValue.MODE_SHENGCUN, MainInfro.GameModel);
		Assert.NotEqual(first, MainInfro.Sence);
		Host.Frames(3);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void ResultsAfterARun()
	{
		// Survival: dead, no crystals to revive, Back: the rank letter and Retry, a life spent; back to level select
		Title("shengcunlock=1", "prehp=1", "prerank=4");
		// prehp=1 makes the hero fall fast, so one of the default 5 lives is spent.
		Host.Click("Bu_Shengcun");
		Until("GameOver_Back");
		Host.Click("GameOver_Back");
		Host.Frames(2);
		Assert.Equal("d", Sprite("Sucess_Rank").spriteName);
		Assert.Equal("Retry", Text("Next_label"));
		Assert.Equal("4", Game.Saved("preheartnumber"));
		Assert.Null(Game.Saved("GameIsEnd")); // reported only for a task level
		Assert.Equal(GameStatic.R_gold + 100, MainInfro.GoldAdd_Scour); // a death, though the save holds an S rank
		Host.Click("Sucess_Button_back");
		// The level select is on screen when Custommenu is back at the origin.
		Assert.Equal(Vector3.zero, Host.Find("Custommenu").transform.localPosition);

		// A task level lost: failed, Retry; Sucess_Button opens the hero info
		Title("prehp=1");
		Host.Click("Bu_Game_Begin");
		Host.Click("cub0");
		Until("GameOver_Back");
		Host.Click("GameOver_Back");
		Host.Frames(2);
		Assert.True(Shown("Sucess_La_faild"));
		Assert.Equal("Retry", Text("Next_label"));
		Host.Click("Sucess_Button");
		Assert.Equal(0, X("InfoPanel"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void PaymentsReachEveryMenuReceiverAndTheFirstAddsTheGift()
	{
		// The writer catches only what is printed after this, so it is set up before the title
		// starts.
		var o = Log();
		Title();
		Host.Click("Bu_Heart");
		Host.Click("HeartAdd_10");
		Host.Click("HeartAdd_Back");
		// The \r is dropped so the \n match also holds with Windows line ends; the \n keeps Pay 10
		// to Pay 14 from matching.
		Assert.Contains("android: Pay 1\n", o.ToString().Replace("\r", ""));
		Host.Click("Bu_playswich");
		Host.Click("Bu_cry_first");
		Assert.Equal(2, MainInfro.defen_number);

		GameObject root = Host.Find("UI Root");
		root.SendMessage("PayGame", "<PAY_CODE_02>");
		Assert.Equal("50", Text("Cry_Number"));
		Assert.Equal("1", Game.Saved("isfirst"));
		root.SendMessage("PayGame", "<PAY_CODE_14>");
		Assert.Equal("40", Game.Saved("unlocknum"));
		Assert.Equal("bt_task_Open", Sprite("cub1").spriteName);
		root.SendMessage("PayGame", "<PAY_CODE_07>");
		root.SendMessage("PayGame2", "magic");
		Assert.Equal("1", Game.Saved("acher"));
		Assert.Equal("1", Game.Saved("magic"));
		root.SendMessage("PayGame", "<PAY_CODE_05>");
		Assert.Equal("1", Game.Saved("shengcunlock"));

		// The gift once
		Host.Click("Bu_cry_first");
		// The second click gives nothing: defence stays at 3.
		Host.Click("Bu_cry_first");
		Assert.Equal(3, MainInfro.defen_number);
		Assert.Equal("3", Game.Saved("preydargon"));

		// In the run: GameItemBuy takes the shield, skill and dragon packs
		Host.Click("Bu_Back_Menu");
		// UI Root is found again after the level loads, so the run's receiver gets the payments.
		Host.Click("Bu_Game_Begin");
		Host.Click("cub0");
		Host.Frames(5);
		Host.Click("Bu_Puse");
		root = Host.Find("UI Root");
		foreach (string code in new[] { "06", "11", "12" }) root.SendMessage("PayGame", "<PAY_CODE_" + code + ">");
		Assert.Equal("5", Text("Defen_Number"));
		Assert.Equal("5", Text("Skill_Defen_Number"));
		Assert.Equal("5", Game.Saved("preydargon"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void MenuReportsItsEventsToAndroid()
	{
		var o = Log();
		Title();
		Host.Click("Bu_Gold");
		Host.Click("Bu_music");
		Host.Click("Bu_playswich");
		Host.Click("Bu_Back_Menu");
		Host.Click("Bu_Game_Begin");
		Host.Click("cub0");
		Host.Frames(5);
		Host.Click("Bu_Puse");
		Host.Click("Music_puse");
		string log = o.ToString();
		foreach (string e in new[] { "CharacterSelectScene", "AddCoinsBtn", "MusicBtn", "ShopBtn", "ShopScene", "StartBtn", "LevelSelectScene", "LoadingScene", "GameScene", "GamePauseBtn", "GamePauseScene", "MusicBtnPause" })
			Assert.Contains("android: Send " + e + "\n", log.Replace("\r", ""));
		Assert.DoesNotContain("AddSapphireBtn", log);
	}

	[Fact]
	public void TutorialHintsAttackThenJump()
	{
		// This replaces the default prenewplayer=6, so the tutorial runs.
		Title("prenewplayer=0");
		Host.Click("Bu_Game_Begin");
		Host.Click("cub0");
		Host.Frames(60);
		Host.Key(KeyCode.Space, 1);
		Assert.True(Shown("Help_Num1"));
		Host.Key(KeyCode.W, 1);
		Assert.True(Shown("Help_Num2"));
		Host.Key(KeyCode.Space, 1);
		Assert.True(Shown("Help_Num3"));
		Assert.False(Shown("Help_Num2"));
		Assert.Equal(2, MainInfro.is_New_Player);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void EquipmentFromTheExampleInventory()
	{
		Title();
		InvEquipment eq = Host.Find("Equipment").GetComponent<InvEquipment>();
		Assert.Equal(new[] { "Sword", "Shield" }, eq.equipped.Values.Select(i => i.baseItem.name).ToArray());
		Assert.Null(Host.Find("Equipment").GetComponent<EquipItems>());
		for (int i = 0; i < 30; i++) Host.Click("Bu_EquipRandom");
		Assert.Equal(3, eq.equipped.Count);
		Assert.Equal(0, Engine.errors);
	}
}
