// The run's shop, missions, pause, end, survival bosses, helpers and the older track builders, played from the menu.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game;
using Object = UnityEngine.Object;

public class RunEndTests
{
	/// <summary>
	/// Random is reseeded before every case, so each one follows the same path whatever ran before
	/// it.
	/// </summary>
	public RunEndTests() { Seed(); }

	static GameObject Clone(string name) { return Host.Find(name + "(Clone)"); }

	// From the title to a level, as a player goes: the clicks after BeginButton, then the frames of the load (the scene not yet started)
	static void Level(string[] save, params string[] clicks)
	{
		Game.Start(save.Concat(new[] { Today }).ToArray());
		Host.Click("BeginButton");
		foreach (string c in clicks) Host.Click(c);
		// This waits at most 10 frames and stops on the frame level 1 loads.
		for (int i = 0; i < 10 && Application.loadedLevel != 1; i++) Host.Frames(1);
	}

	// Plays until the object shows, or lets the hero run on until it does (he falls at the first gap)
	static void Until(string name, bool play)
	{
		// At most 3000 steps or frames, then the caller's assert decides.
		for (int i = 0; i < 3000 && !Shown(name); i++)
			if (play) Step(true);
			else Host.Frames(1);
	}

	[Fact]
	public void ShopInThePauseBuysWithCrystalsOrGold()
	{
		var o = Log();
		Level(new[] { "precry=25", "pregold=1300" }, "Bu_Game_Begin", "cub0");
		Host.Frames(1);
		Assert.False(Host.Click("Bu_Defen")); // the pause panel is off the screen
		Host.Click("Bu_Puse");
		Assert.Equal("25", Text("Cry_Number"));
		Assert.Equal("1300", Text("Gold_Number"));
		Host.Click("Bu_Defen");
		Assert.Equal("15", Text("Cry_Number"));
		Assert.Equal("3", Text("Defen_Number"));
		Assert.Equal("3", Text("Skill_Defen_Number"));
		Assert.Equal("3", Game.Saved("preydefen"));
		Host.Click("Bu_SkillBan");
		Assert.Equal("100", Text("Gold_Number"));
		Assert.Equal("3", Text("Skillban_Number"));
		Assert.Equal("3", Game.Saved("preyskillban"));

		// Short of gold for a dragon: Android is asked to pay, and 10 crystals are traded for 5000 gold
		Host.Click("Bu_Dragon");
		// The gold is 100 plus the 5000 from the trade, and the crystals fall from 15 to 5.
		Assert.Equal("5100", Text("Gold_Number"));

		// Short of crystals: Android is asked to pay, nothing is granted
		Host.Click("Bu_hpadd");
		// With 5 crystals both packs fall short: payments 2, 12 and 10 are asked for and the
		// counts stay.
		Host.Click("Bu_Defen");
		Assert.Contains("android: Pay 2", o.ToString());
		Assert.Contains("android: Pay 12", o.ToString());
		Assert.Contains("android: Pay 10", o.ToString());
		Assert.Equal("2", Text("Hpadd_Number"));
		Assert.Equal("2", Text("Dargon_Number"));
		Assert.Equal("3", Text("Defen_Number"));
		Assert.Equal("5", Game.Saved("precry"));
		// Time stays stopped while the pause shop is open, until its Back.
		Assert.Equal(0f, Time.timeScale);
		Host.Click("Bu_Shop_Back");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void MissionsFromRenwuShowProgressAndStars()
	{
		Level(new string[0], "Bu_Game_Begin", "cub0");
		Host.Frames(2);
		Assert.Equal("Eliminate Monster", Text("Title_Renwu_Infro1"));
		Assert.Equal("Gain Coins", Text("Title_Renwu_Infro2"));
		Assert.Equal("Gain Energy ball", Text("Title_Renwu_Infro3"));
		Assert.Equal("0/6", Text("Title_Renwu_Num1"));
		Assert.Equal("0/22", Text("Title_Renwu_Num2"));
		string[] nums = { "Title_Renwu_Num1", "Title_Renwu_Num2", "Title_Renwu_Num3" };
		bool counted = false;
		for (int i = 0; i < 800 && !nums.Any(n => Text(n) == "Success"); i++)
		{
			Step(true);
			counted |= Text("Title_Renwu_Num2") != "0/22";
		}
		Assert.True(counted);
		Assert.Contains("Success", nums.Select(Text));
		// There is one star for each mission that reads Success.
		Assert.Equal(nums.Count(n => Text(n) == "Success"), RenWuSc.isComplet);
		Assert.Equal(0, Engine.errors);

		// A dragon used in one run does not count for the next one's dragon mission (level 8)
		Level(new[] { "unlocknum=8", "pregold=100" }, "Bu_Game_Begin", "cub0");
		// No new Game.Start here, so the next run reads the save this run left.
		Host.Frames(2);
		Host.Click("Skill_Dragon");
		Host.Click("Bu_Puse");
		Host.Click("Back_puse");
		Host.Frames(2);
		Host.Click("Bu_Game_Begin");
		Host.Click("cub7");
		for (int i = 0; i < 10 && Application.loadedLevel != 1; i++) Host.Frames(1);
		Host.Frames(2);
		Assert.Equal("Use Fire Dragon", Text("Title_Renwu_Infro2"));
		// The counter starts at 0 although the last run used a dragon.
		Assert.Equal("0/1", Text("Title_Renwu_Num2"));
	}

	[Fact]
	public void PauseStopsTimeSwitchesSoundAndSpendsALifeToLeave()
	{
		Level(new string[0], "Bu_Game_Begin", "cub0");
		Host.Frames(30);
		Host.Key(KeyCode.Escape, 1);
		float x = Host.Find("player").transform.position.x;
		Host.Frames(30);
		// Time is stopped, so the hero has not moved in 30 frames.
		Assert.Equal(x, Host.Find("player").transform.position.x);
		Assert.Equal(220f, Host.Find("PusePanel").transform.localPosition.y);
		Host.Click("Music_puse");
		Assert.Equal("music_p", Sprite("Music_puse").spriteName);
		Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
		Host.Click("Yinxiao_puse");
		Assert.Equal("yinxiao_p", Sprite("Yinxiao_puse").spriteName);
		Assert.False(MainInfro.isYinxiao);
		Host.Key(KeyCode.Escape, 1);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(3000f, Host.Find("PusePanel").transform.localPosition.y);
		Host.Click("Bu_Puse");
		Assert.Equal(0f, Time.timeScale);

		// Retry reloads the level, Back returns to the menu: a life each
		MainUi run = MainUi.intence;
		// The run was kept above to tell a reloaded run from the same one.
		Host.Click("Retrun_puse");
		Host.Frames(2);
		Assert.NotSame(run, MainUi.intence);
		Assert.Equal(1f, Time.timeScale);
		// Each way out spends a life: 5 becomes 4, then 3.
		Assert.Equal("4", Game.Saved("preheartnumber"));
		Host.Click("Bu_Puse");
		Host.Click("Back_puse");
		Host.Frames(2);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("3", Game.Saved("preheartnumber"));
		Assert.Equal(0, Engine.errors);

		// The last life: Retry spends it and still reloads
		Level(new[] { "preheartnumber=1", In("pretimeheart", 600) }, "Bu_Game_Begin", "cub0");
		// One life, with the next 600 seconds off.
		Host.Frames(30);
		Host.Click("Bu_Puse");
		run = MainUi.intence;
		Host.Click("Retrun_puse");
		Host.Frames(2);
		Assert.NotSame(run, MainUi.intence);
		Assert.Equal("0", Game.Saved("preheartnumber"));
	}

	[Fact]
	public void EndOfRunContinueReviveRetryAndBack()
	{
		// Level 9 run to its end: no pause over the results; Continue saves stars and rewards, opens the next level and shows the results
		var o = Log();
		// Thirty HP lets the hero live to the level's end.
		Level(new[] { "unlocknum=9", "prehp=30" }, "Bu_Game_Begin", "cub8");
		Until("GameOver", true);
		Assert.True(Shown("GameOver_Conu"));
		Assert.False(Shown("GameOver_Back") || Shown("GameOver_Reft") || Shown("GameOver_Retu"));
		Host.Key(KeyCode.Escape, 1);
		Assert.Equal(3000f, Host.Find("PusePanel").transform.localPosition.y);
		// These are read before Continue loads the menu.
		int stars = RenWuSc.isComplet, killed = Killed();
		Host.Click("GameOver_Conu");
		Host.Frames(2);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(stars.ToString(), Game.Saved("customsour9"));
		Assert.Equal(stars.ToString(), Game.Saved("startnumber"));
		// The save held no gold, so 150 plus 45 a star: two stars save 240.
		Assert.Equal((150 + 45 * stars).ToString(), Game.Saved("pregold"));
		Assert.Equal("10", Game.Saved("unlocknum"));
		Assert.Equal(-200, X("SucessObject"));
		Assert.Equal("Next", Text("Next_label"));
		Assert.Equal("+" + MainInfro.GoldAdd_Scour, Text("Sucess_La_GoldAdd"));
		// The format "0,00" groups thousands and shows at least two digits: 7 shows as 07 and 1234
		// as 1,234.
		Assert.Equal(string.Format("{0:0,00}", killed), Text("Sucess_La_FarSour"));
		Assert.Equal(stars > 0 ? Color.white : Color.black, Sprite("Sucess_Renwu_s1").color);
		Assert.Contains("android: SendWithStateInfo", o.ToString());
		Host.Click("Next_Button");
		Assert.Equal(10, MainInfro.Custom);
		Assert.Equal(1, MainInfro.Sence); // level 10 is still chapter one's
		Assert.Equal(0, Engine.errors);

		// A fall into a gap: Revive for 10 crystals, then too few; Retry and Back each spend a life
		Level(new[] { "unlocknum=6", "precry=15" }, "Bu_Game_Begin", "cub5");
		// Without play, the hero runs into the first gap.
		Until("GameOver", false);
		Assert.False(Shown("GameOver_Conu"));
		// Revive costs 10 of the 15 crystals and brings the hero back flying with 10 HP.
		Host.Click("GameOver_Reft");
		Assert.False(Shown("GameOver"));
		Assert.Equal(10, MainUi.Hp);
		Assert.Equal(Player_Sc.AC_FLY, Player_Sc.Action);
		Assert.Equal("5", Game.Saved("precry"));
		Until("GameOver", false);
		// With 5 crystals left the revive fails and the end panel stays.
		Host.Click("GameOver_Reft");
		Assert.True(Shown("GameOver"));
		Host.Click("GameOver_Retu");
		Host.Frames(2);
		Assert.False(Shown("GameOver"));
		Assert.Equal("4", Game.Saved("preheartnumber"));
		Until("GameOver", false);
		Host.Click("GameOver_Back");
		Host.Frames(2);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("3", Game.Saved("preheartnumber"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void SurvivalBossesAttackFallAndRankS()
	{
		// A strong wizard (saved upgrades) in survival, unlocked by its save key
		Level(new[] { "shengcunlock=1", "preyplay=magic", "magic=5", "preyboom=1000", "prehp=50" }, "Bu_Shengcun");
		Host.Frames(1);
		Assert.NotNull(Clone("LangWang"));
		// There are no attacks, so the first boss lives until it breathes fire.
		for (int i = 0; i < 1500 && !Clone("bossfire"); i++) Step(false);
		Assert.NotNull(Clone("bossfire"));
		// The first falls to a blow in a frame where MainUi updates too (every 4th)
		Host.Frames((7 - Time.frameCount % 4) % 4);
		// The wait above lands on a frame count that is 3 mod 4: at count 10 it waits 1 frame, at
		// count 12 it waits 3.
		MainUi.BossHp = -1;

		// Each boss falls to the hits and the next scene's art and boss follow
		// XiNiu is left alone until past 100 it steps up one level (Xn_Sc.setLv)
		string[] names = { "LangWang", "FengNiu", "XiNiu", "KongQue" };
		var bosses = new List<string>();
		var art = new HashSet<string>();
		var xiniu = new HashSet<int>();
		for (int i = 0; i < 1500 && !Shown("GameOver"); i++)
		{
			GameObject xn = Clone("XiNiu");
			// BossLv is private, so it is read by reflection on each step the XiNiu is there.
			if (xn) xiniu.Add((int)typeof(Xn_Sc).GetField("BossLv", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(xn.GetComponent<Xn_Sc>()));
			// There are no attacks while the XiNiu is at level 0, so it can step up; after that
			// every step attacks.
			Step(!xn || xiniu.Max() > 0);
			bosses.AddRange(names.Where(b => Clone(b) && !bosses.Contains(b)));
			art.Add(Host.Find("SkyBg").GetComponent<tk2dSprite>().Collection.name);
		}
		Assert.Equal(names, bosses);
		Assert.Equal(4, art.Count);
		Assert.Contains(1, xiniu);
		int score = MainUi.Scour;
		Host.Frames(8);
		Assert.True(MainUi.Scour < score + 4 * 6000 + 3000, "the last boss's score once");
		Assert.True(MainUi.BossHp < 0);
		// Rank 4 is the one saved as prerank 4 and drawn as s.
		Assert.Equal(4, MainInfro.Rank);
		Assert.True(Shown("GameOver_Back"));
		Assert.False(Shown("GameOver_Conu") || Shown("GameOver_Reft") || Shown("GameOver_Retu"));
		Host.Click("GameOver_Back");
		Host.Frames(2);
		Assert.Equal("4", Game.Saved("prerank"));
		Assert.Equal("s", Sprite("Sp_Rank").spriteName);
		Assert.Equal("s", Sprite("Sucess_Rank").spriteName);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void HelpersDoTheirPart()
	{
		Game.Start(Today, "pregold=105", "preyplay=magic", "magic=1");
		Host.Click("BeginButton");
		Assert.Equal("105", Text("Skill_Gold")); // GoldLable
		Host.Click("Up_Act");
		Host.Frames(1);
		Assert.Equal("105", Text("SkillPay_Gold")); // PayLabel
		Host.Click("Bu_Monster");
		Assert.True(Shown("MonsterPanel")); // MainButton

		Host.Click("Bu_Game_Begin");
		Host.Click("cub0");
		for (int i = 0; i < 10 && Application.loadedLevel != 1; i++) Host.Frames(1);
		Host.Frames(1);
		Assert.Equal(-360f, Host.Find("La_Hp").transform.position.x); // UiPadding
		GameObject label = null;
		string hurt = null;
		bool swell = false, power = false;
		for (int i = 0; i < 300; i++)
		{
			Step(false);
			// Only the first hurt label is kept, so its fading can be checked later.
			if (hurt == null && (label = Clone("AnimoLabel")) != null) hurt = label.GetComponentInChildren<UILabel>().text;
			swell |= Host.Find("La_Gold").transform.localScale.x > 1.01f;
			power |= Sprite("Sp_Power").fillAmount > 0;
		}
		Assert.True(swell); // BaseScale
		Assert.True(power); // PowerAction
		Assert.True(Host.Find("GoldStar").GetComponent<AudioSource>().isPlaying); // BaseAnimo
		Assert.Equal("-1Hp", hurt);
		Host.Click("Skill_Defen");
		Assert.True(Shown("Defan3")); // IsDefanSc
		Host.Frames(160);
		// A destroyed object compares equal to null under Unity's == rule.
		Assert.True(label == null); // NewLabelAnimo: risen, faded and gone
		Assert.False(Host.Find("SkillAction").activeSelf); // ActvitSc
		Host.Click("Skill_Dragon");
		Host.Frames(270);
		Assert.True(Clone("Dragon").transform.position.x > Host.Find("player").transform.position.x + 1); // DragonSc
		Host.Key(KeyCode.W, 1);
		Host.Frames(8);
		Assert.True(Clone("MgFire").transform.position.x > Host.Find("player").transform.position.x + 1); // DartSc
		Host.Frames(90);
		Assert.Null(Clone("MgFire")); // DestorySc: gone out of view
		float cx = Camera.main.transform.position.x;
		Assert.InRange(cx - Host.Find("NearSence1").transform.position.x, -8.4f, 8.4f); // NearSence
		Assert.InRange(cx - Host.Find("UpBackGround1").transform.position.x, -8.4f, 8.4f); // UpBackGround_Sc
		Assert.True(Host.Find("Midsence1").transform.localPosition.x < 0); // MidSence_SC
		Assert.DoesNotContain(Engine.objects, o => o && o.name.StartsWith("G_") && o.transform.position.x < cx - 8); // Grand_Logic
		GameObject speed = (GameObject)Object.Instantiate(Prefabs.Held["SpeedUp"], Camera.main.transform.position, Quaternion.identity); // as MainUi lays it every 100 units
		speed.transform.parent = Camera.main.transform;
		Host.Frames(90);
		Assert.True(speed == null); // BasePlay: played once while seen, then gone
		Assert.Equal(0, Engine.errors);

		// A new player's run: the Act button closes its hint
		Level(new[] { "prenewplayer=0" }, "Bu_Game_Begin", "cub0");
		Host.Frames(2);
		Host.Click("Act");
		Assert.False(Host.Find("Help_Num1").activeSelf); // ContrButton
	}

	[Fact]
	public void OlderBuildersLayGroundCoinsAndMonstersAhead()
	{
		bool drift = false;
		foreach (Type type in new[] { typeof(Main_Sc), typeof(MainSc03), typeof(MainSc04), typeof(MainSc05) })
		{
			// The builder on the run's camera in place of MainSc_02, with its inspector prefabs (the widest tiles, as its spacing needs), before the scene starts
			Level(new string[0], "Bu_Game_Begin", "cub0");
			GameObject cam = Camera.main.gameObject;
			// The old builder is disabled, so only the added one lays the track.
			cam.GetComponent<MainSc_02>().enabled = false;
			Component b = cam.AddComponent(type);
			Func<string, GameObject> load = p => (GameObject)Resources.Load(p);
			var fields = new Dictionary<string, object> {
				{ "G_Mi", load("sence5/G_mi") }, { "G_R", load("sence5/G_R") }, { "G_L", load("sence5/G_L") },
				{ "en_ty", load("mons5") }, { "en_lr", load("mons1") }, { "en_yz", load("mons0") }, { "Boss", load("LangWang") },
				{ "qianj", Prefabs.Held["qianj"] }, { "qianj1", Prefabs.Held["qianj"] }, { "qianj_m", Prefabs.Held["qianj_m"] }, { "qianj_m1", Prefabs.Held["qianj_m"] },
				{ "gold", load("gold") }, { "power", Prefabs.Held["power"] },
				{ "zhangai", new[] { 1, 2, 3, 2, 3 }.Select(k => load("sence5/luzhang0" + k)).ToArray() },
				{ "Item", new[] { "DartItem", "HpItem", "SpeedItem", "PowerItem", "XiItem" }.Select(load).ToArray() } };
			// GetField without flags finds public fields only, so a name the builder lacks or
			// keeps private is skipped.
			foreach (var f in fields) if (type.GetField(f.Key) != null) Build.Set(b, f.Key, f.Value);
			Host.Key(KeyCode.Space, 1);
			var ahead = new HashSet<string>();
			for (int i = 0; i < 200; i++)
			{
				GameObject basket = Clone("qianj");
				// With no basket, bx is 0 and the drift check is off for that step.
				float bx = basket ? basket.transform.position.x : 0;
				Step(false);
				// A basket drifts when it ends a step left of where it began.
				drift |= basket && basket.transform.position.x < bx;
				float x = Host.Find("player").transform.position.x;
				foreach (GameObject o in Engine.objects.ToArray()) if (o && o.transform.position.x > x) ahead.Add(o.name);
			}
			Assert.Contains("G_mi(Clone)", ahead);
			Assert.True(ahead.Overlaps(new[] { "gold(Clone)", "power(Clone)", "qianj(Clone)" }), type.Name + " lays no coins");
			Assert.True(ahead.Overlaps(new[] { "mons0(Clone)", "mons1(Clone)", "mons5(Clone)" }), type.Name + " lays no monsters");
			// Baskets (QianSc) and their marks (QianSc_M) go once behind the view
			Assert.DoesNotContain(Engine.objects, o => o && o.name.StartsWith("qianj") && o.transform.position.x < Camera.main.transform.position.x - 7.5f);
			Assert.Equal(0, Engine.errors);
		}
		// Drift from any one of the four builders is enough.
		Assert.True(drift); // QianSc: the baskets drift back toward the hero
	}
}
