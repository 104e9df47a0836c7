/*
 * Drives the title and main menu as a player would, through the Game and Host helpers. Each test
 * seeds a save from key=value strings, clicks buttons or presses keys, and then asserts on labels,
 * sprites, panel positions, the static MainInfro fields and the saved values. Host.Start begins
 * the scene again without a new save, so later steps see what earlier clicks stored. Each test
 * also asserts that Engine.errors stays 0.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so Seed runs before every one of them.
	/// </summary>
	public MenuTests() { Seed(); }

	[Fact]
	public void MenuShowsTheSaveAndTheNextStartWhatWasSaved()
	{
		// startnumber 7 must show as 7/120, and prerank 2 as the rank sprite "b".
		Game.Start(Today, "pregold=1234", "precry=56", "prerank=2", "startnumber=7", "acher=1", "preyplay=acher");
		Host.Click("BeginButton");
		Assert.Equal("1234", Text("Gold_Number"));
		Assert.Equal("56", Text("Cry_Number"));
		Assert.Equal("2", Text("Defen_Number"));
		Assert.Equal("b", Sprite("Sp_Rank").spriteName);
		Assert.Equal("7/120", Text("La_renwu"));
		Assert.Equal("Archer", Text("play_name_main"));
		// Bu_playswich opens the shop, and defence costs 10 crystals: 56 becomes 46 and Defen goes
		// from 2 to 3. The restarted menu must read both back from the save.
		Host.Click("Bu_playswich");
		Host.Click("Bu_Defen");
		Host.Start();
		Host.Click("BeginButton");
		Assert.Equal("46", Text("Cry_Number"));
		Assert.Equal("3", Text("Defen_Number"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void TitleOpensTheMapPaysNothingAndQuits()
	{
		Game.Start(Today, "precry=56");
		Host.Click("TopUpButton");
		Assert.True(Shown("PayPanel"));
		// Tapping the top-up offer closes the pay panel but grants nothing, so the crystals stay
		// at 56.
		Host.Click("PayButton_ten");
		Assert.False(Shown("PayPanel"));
		Assert.Equal(56, MainInfro.CryNumber);
		Host.Click("QuitButton");
		Assert.True(Engine.quit);
		Host.Start();
		// Escape on the title quits just as QuitButton does, while KeypadEnter goes straight to
		// the map with BackSence set to 1.
		Host.Key(KeyCode.Escape, 1);
		Assert.True(Engine.quit);
		Host.Start();
		Host.Key(KeyCode.KeypadEnter, 1);
		Assert.True(Shown("BigMap"));
		Assert.False(Shown("UImenu"));
		Assert.Equal(1, MainInfro.BackSence);
		Host.Start();
		Host.Click("BeginButton");
		// Coming back to level 0 after a run must open on the big map, not on the menu.
		Application.LoadLevel(0); // back from a run
		Host.Frames(2);
		Assert.True(Shown("BigMap"));
		Assert.False(Shown("UImenu"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void PanelsOpenAndGoBack()
	{
		Game.Start(Today, "precry=5");
		Host.Click("BeginButton");
		Host.Click("Bu_lvup_info");
		// X reads a panel's x position: 0 is on screen, and 3000 or -3000 park the panel off it.
		Assert.Equal(0, X("InfoPanel"));
		Assert.Equal("Warrior", Text("Info_Play_name"));
		Host.Click("Bu_Back_Menu");
		Assert.Equal(0, X("mainMenu"));
		Host.Click("Bu_lvup_info");
		// The first Escape sends the info panel back to 3000. The second, pressed from the menu,
		// brings the exit dialog in to 0.
		Host.Key(KeyCode.Escape, 1);
		Assert.Equal(3000, X("InfoPanel"));
		Host.Key(KeyCode.Escape, 1);
		Assert.Equal(0, X("ExitGame_Ui"));
		Host.Click("Bu_BackGame");
		Assert.Equal(-3000, X("ExitGame_Ui"));
		// While the locked archer is shown, info stays shut at 3000 and the 5 crystals are
		// untouched.
		Host.Click("Bu_main_left"); // the archer, locked, and too few crystals to buy it
		Host.Click("Bu_lvup_info");
		Assert.Equal(3000, X("InfoPanel"));
		Assert.Equal(5, MainInfro.CryNumber);
		Host.Key(KeyCode.Escape, 1);
		Host.Click("Bu_EeitGame");
		Assert.True(Engine.quit);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void HeroesCycleAndUnlockForCrystals()
	{
		// warrior=2 colours the second level star white and leaves the third black. The warrior
		// needs no buying, so Bu_Buyplay is hidden.
		Game.Start(Today, "precry=25", "warrior=2");
		Host.Click("BeginButton");
		Assert.Equal("Warrior", Text("play_name_main"));
		Assert.Equal(Color.white, Sprite("Info_Lv_main_s2").color);
		Assert.Equal(Color.black, Sprite("Info_Lv_main_s3").color);
		Assert.False(Shown("Bu_Buyplay"));
		Host.Click("Bu_main_left");
		Assert.Equal("Archer", Text("play_name_main"));
		// The archer takes 10 of the 25 crystals, which leaves 15 and saves acher=1. The 15 left
		// are not enough for the wizard, so its button stays and magic is never saved.
		Host.Click("Bu_Buyplay");
		Assert.False(Shown("Bu_Buyplay"));
		Assert.Equal("15", Text("Cry_Number"));
		Assert.Equal("1", Game.Saved("acher"));
		Host.Click("Bu_main_left");
		Assert.Equal("Wizard", Text("play_name_main"));
		Host.Click("Bu_Buyplay");
		Assert.True(Shown("Bu_Buyplay"));
		Assert.Equal(15, MainInfro.CryNumber);
		Assert.Null(Game.Saved("magic"));
		Host.Click("Bu_main_right");
		Host.Click("Main_archer"); // the archer chosen: its own button switches to the warrior
		Assert.Equal("Warrior", Text("play_name_main"));
		Assert.Equal("warrior", Game.Saved("preyplay"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void MusicAndSoundSwitch()
	{
		Game.Start(Today);
		Host.Click("BeginButton");
		AudioSource music = Host.Find("Music").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// Each button toggles: the first click stops the music and sound and shows the _p sprites,
		// and the second click restores both.
		Host.Click("Bu_music");
		Host.Click("Bu_yinxiao");
		Assert.False(music.isPlaying);
		Assert.Equal("music_p", Sprite("Bu_music").spriteName);
		Assert.Equal("yinxiao_p", Sprite("Bu_yinxiao").spriteName);
		Assert.False(MainInfro.isYinxiao);
		Host.Click("Bu_music");
		Host.Click("Bu_yinxiao");
		Assert.True(music.isPlaying);
		Assert.Equal("music", Sprite("Bu_music").spriteName);
		Assert.Equal("yinxiao", Sprite("Bu_yinxiao").spriteName);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void ShopBuysWithCrystalsAndGold()
	{
		// isfirst=1 makes the first-purchase gift available exactly once; afterwards isfirst is
		// saved as 2.
		Game.Start(Today, "pregold=1700", "precry=15", "isfirst=1");
		Host.Click("BeginButton");
		Host.Click("Bu_playswich");
		Assert.Equal(-240, X("ShopObject"));
		Host.Click("Bu_Defen");
		// Defence takes 10 of the 15 crystals, which leaves too few for hpadd. The later clicks
		// end at 0 gold and 25 crystals, and both totals are saved straight away.
		Host.Click("Bu_hpadd"); // 5 crystals left: short
		Host.Click("Bu_SkillBan");
		Host.Click("Bu_cry_2");
		Host.Click("Bu_Crly"); // no gold left: short
		Assert.Equal("0", Text("Gold_Number"));
		Assert.Equal("25", Text("Cry_Number"));
		Assert.Equal("3", Text("Defen_Number"));
		Assert.Equal("3", Text("Skillban_Number"));
		Assert.Equal("2", Text("Hpadd_Number"));
		Assert.Equal("0", Game.Saved("pregold"));
		Assert.Equal("25", Game.Saved("precry"));
		// Bu_Gold trades 10 crystals for 5000 gold: 25 becomes 15, and 0 becomes 5000.
		Host.Click("Bu_Gold");
		Assert.Equal("5000", Game.Saved("pregold"));
		Assert.Equal("15", Game.Saved("precry"));
		Host.Click("Bu_cry_1");
		Assert.Equal("5", Text("Cry_Number"));
		Host.Click("Bu_Crly");
		Host.Click("Bu_cry_6");
		Assert.Equal("15", Text("Cry_Number"));
		Host.Click("Bu_cry_first");
		Host.Click("Bu_cry_first"); // the gift once
		// Defence ends at 4 and hpadd at 3, counting the gift once.
		Assert.Equal("4", Text("Defen_Number"));
		Assert.Equal(4, MainInfro.defen_number);
		Assert.Equal(3, MainInfro.hpadd_number);
		Assert.Equal("4", Game.Saved("preydefen"));
		Assert.Equal("3", Game.Saved("preydargon"));
		Assert.Equal("2", Game.Saved("isfirst"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void DailyRewardOncePerDay()
	{
		// With OldDay set to yesterday and LoadDay 1, only day 2 takes the click (Host.Click
		// returns false otherwise). It pays 1000 gold, so 100 becomes 1100, and saves today and
		// LoadDay 2.
		int today = DateTime.Now.DayOfYear;
		Game.Start("OldDay=" + (today - 1), "LoadDay=1", "pregold=100");
		Host.Click("BeginButton");
		Assert.True(Shown("DayAdd"));
		Assert.False(Host.Click("Bu_day_1"));
		Assert.True(Host.Click("Bu_day_2"));
		Assert.False(Shown("DayAdd"));
		Assert.Equal(0, X("mainMenu"));
		Assert.Equal("1100", Text("Gold_Number"));
		Assert.Equal(today.ToString(), Game.Saved("OldDay"));
		Assert.Equal("2", Game.Saved("LoadDay"));
		Assert.False(Host.Click("Bu_day_2"));
		Host.Start();
		Host.Click("BeginButton");
		Assert.False(Shown("DayAdd"));
		// A gap of three days starts the streak again at day 1, which pays 500 gold.
		Game.Start("OldDay=" + (today - 3), "LoadDay=4");
		Host.Click("BeginButton");
		Assert.True(Host.Click("Bu_day_1"));
		Assert.Equal("500", Text("Gold_Number"));
		Game.Start("OldDay=" + (today - 1), "LoadDay=7"); // the week wraps
		Host.Click("BeginButton");
		Assert.True(Host.Click("Bu_day_1"));
		// An OldDay later than today also counts as a new day.
		Game.Start("OldDay=" + (today + 1)); // last played late in the year before
		Host.Click("BeginButton");
		Assert.True(Host.Click("Bu_day_1"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void LivesComeBackAndAreBought()
	{
		// Three lives, with the next one due soon: within 240 frames the fourth heart lights up
		// and 4 is saved.
		Game.Start(Today, "preheartnumber=3", In("pretimeheart", 2), "precry=15");
		Host.Click("BeginButton");
		Assert.Equal(Color.black, Sprite("Top_Heart4").color);
		Host.Frames(240);
		Assert.Equal(Color.white, Sprite("Top_Heart4").color);
		Assert.StartsWith("14:5", Text("Heart_Number"));
		Assert.Equal("4", Game.Saved("preheartnumber"));
		var o = Log();
		Host.Click("Bu_Heart");
		// HeartAdd_10 then spends 10 of the 15 crystals, leaving 5 and filling the lives to max.
		Host.Click("HeartAdd_50"); // 15 crystals: short
		Assert.Contains("android: Pay 6", o.ToString());
		Assert.Equal(0, MainInfro.is_Heart_infinite);
		Host.Click("HeartAdd_10");
		Assert.False(Shown("heartadd(Clone)"));
		Host.Frames(60);
		Assert.Equal("max", Text("Heart_Number"));
		Assert.Equal("5", Game.Saved("precry"));
		Host.Click("Bu_Heart");
		Host.Click("HeartAdd_Back");
		Assert.False(Shown("heartadd(Clone)"));
		Host.Click("Bu_Heart");
		Host.Key(KeyCode.Escape, 1);
		Assert.False(Shown("heartadd(Clone)"));
		Assert.Equal(-3000, X("ExitGame_Ui")); // only the lives panel closes
		Assert.Equal(0, Engine.errors);
		// With preheartinfinite=1 the label reads Infinite and the lives panel never opens.
		Game.Start(Today, "preheartinfinite=1");
		Host.Click("BeginButton");
		Host.Click("Bu_Heart");
		Assert.Equal("Infinite", Text("Heart_Number"));
		Assert.False(Shown("heartadd(Clone)"));
	}
}
