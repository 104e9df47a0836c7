using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;
using Object = UnityEngine.Object;

public class RunTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts from Seed().
	/// </summary>
	public RunTests() { Seed(); }

	// From the title through the level select into a level's run, as a player goes.
	static GameObject Enter(string cub, params string[] save)
	{
		Game.Start(save.Append(Today).ToArray());
		Host.Click("BeginButton");
		Host.Click("Bu_Game_Begin");
		Host.Click(cub);
		// At most 100 frames for scene 1 to load, then 30 for the run to settle before the player
		// is looked up.
		for (int i = 0; i < 100 && Application.loadedLevel != 1; i++) Host.Frames(1);
		Host.Frames(30);
		return Host.Find("player");
	}

	static float Fill(string name) { return Sprite(name).fillAmount; }
	/// <summary>
	/// Destroyed objects convert to false and are skipped, so only live copies count.
	/// </summary>
	static int Count(string name) { return Engine.objects.Count(o => o && o.name == name); }

	// A prefab placed ahead of the hero, as MainSc_02 places the level's monsters and pickups.
	static GameObject Place(string path, float ahead, float up = 0)
	{
		Vector3 p = Host.Find("player").transform.position;
		GameObject prefab = (GameObject)Resources.Load(path);
		return (GameObject)Object.Instantiate(prefab, new Vector3(p.x + ahead, p.y + up, 0), prefab.transform.rotation);
	}

	// Frames until the condition holds, at most n.
	static void Until(Func<bool> done, int n = 300)
	{
		// Checked before each frame, so an already true condition costs no frame. It never fails
		// by itself; callers assert after it.
		for (int i = 0; i < n && !done(); i++) Host.Frames(1);
	}

	// A power item picked up: MP 30, the super attack's due; the hero back on its feet.
	static void PowerUp()
	{
		Place("PowerItem", 1, -1);
		Until(() => MainUi.MP >= 30, 120);
		// Back to running, so the next W press is taken as the super attack.
		Until(() => Player_Sc.Action == Player_Sc.AC_RUN, 60);
	}

	[Fact]
	public void RunLaysGroundFollowsTheHeroAndShowsTheHud()
	{
		GameObject player = Enter("cub0");
		Assert.NotNull(player.GetComponent<Player_Sc>());
		Assert.True(MainUi.intence.MusicPlayer.isPlaying);
		Assert.Equal("10 /10", Text("La_Hp"));
		Assert.Equal(1f, Fill("Sp_Hp"));
		Assert.Equal("0", Text("La_Meter"));
		Assert.Equal(0f, Fill("Sp_Mp"));
		Transform cam = Camera.main.transform;
		float x = player.transform.position.x;
		Host.Frames(300);
		// 300 frames for 15 to 20 units: about 0.05 to 0.067 a frame.
		Assert.InRange(player.transform.position.x - x, 15f, 20f);
		Assert.InRange(player.transform.position.y, -0.6f, -0.4f);
		Assert.Equal(2.5f, cam.position.x - player.transform.position.x, 1);
		Assert.Contains(Engine.objects, o => o && o.name.StartsWith("G_") && o.transform.position.x > cam.position.x + 4);
		string[] monsters = Engine.objects.Where(o => o && o.name.StartsWith("mons")).Select(o => o.name).ToArray();
		Assert.NotEmpty(monsters);
		Assert.All(monsters, n => Assert.Contains(n, new[] { "mons0(Clone)", "mons1(Clone)", "mons5(Clone)" })); // level 1 of monster.txt
		Assert.True(Fill("Sp_Miter") > 0);
		Assert.Equal(0, Engine.errors);
		// with the music off in the menu, the run keeps quiet
		Game.Start(Today);
		Host.Click("BeginButton");
		Host.Click("Bu_music");
		Host.Click("Bu_Game_Begin");
		Host.Click("cub0");
		Until(() => Application.loadedLevel == 1);
		Host.Frames(2);
		Assert.False(MainUi.intence.MusicPlayer.isPlaying);
		// level 33 (difficulty 4) played past 200: the ground steps between its three heights (this seed steps up first), the speed rises to 3
		Seed(1);
		Enter("cub2", "unlocknum=33", "prehp=50");
		var heights = new HashSet<float>();
		// At most 2500 steps, stopping once the meter passes 200.
		for (int i = 0; i < 2500 && MainUi.Miter <= 200; i++)
		{
			Step(true);
			heights.Add(MainUi.P_y);
		}
		// This seed steps up first, so the highest of the three heights must be among those seen.
		Assert.Contains(-0.8f, heights);
		// Subset takes the superset first: every height recorded must be one of the three, so no
		// fourth height appears.
		Assert.Subset(new HashSet<float> { -1.8f, -1.3f, -0.8f }, heights);
		Assert.Equal(3, MainUi.SpeedLv);
	}

	// The highest the hero gets in n frames.
	static float Peak(GameObject player, int n)
	{
		float top = player.transform.position.y;
		for (int i = 0; i < n; i++)
		{
			Host.Frames(1);
			top = Math.Max(top, player.transform.position.y);
		}
		return top;
	}

	[Fact]
	public void JumpsLandsAndFallsIntoAGap()
	{
		GameObject player = Enter("cub0");
		// A tap on the left jumps; the tap at x 700 further on attacks.
		Host.Touch(100, 240, 1);
		Assert.InRange(Peak(player, 60), 0.4f, 0.8f);
		Assert.Equal(Player_Sc.AC_RUN, Player_Sc.Action);
		Assert.InRange(player.transform.position.y, -0.6f, -0.4f);
		// a double jump goes higher; the warrior's third press does nothing
		Host.Key(KeyCode.UpArrow, 1);
		Host.Frames(20);
		Host.Key(KeyCode.Space, 1);
		Host.Frames(20);
		Host.Key(KeyCode.Space, 1);
		Assert.InRange(Peak(player, 60), 1f, 1.4f);
		// the archer jumps a third time
		player = Enter("cub0", "preyplay=acher", "acher=1");
		Host.Key(KeyCode.Space, 1);
		Host.Frames(20);
		Host.Key(KeyCode.Space, 1);
		Host.Frames(20);
		Host.Key(KeyCode.Space, 1);
		Assert.InRange(Peak(player, 60), 1.6f, 2f);
		// from level 6 the ground has gaps: a hero that never jumps falls, HP 0, the run ends
		player = Enter("cub5", "unlocknum=10");
		Until(() => MainUi.Hp == 0, 2400);
		Host.Frames(10);
		// More than one unit below the ground line: fallen into the gap, not just stopped.
		Assert.True(player.transform.position.y < MainUi.P_y - 1);
		Assert.Equal(Player_Sc.AC_DEAD, Player_Sc.Action);
		Assert.Equal("0 /10", Text("La_Hp"));
		Assert.True(Shown("GameOver"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void AttacksByHeroAndLevelAndTheSuperAttack()
	{
		// hero, level, its shot, how many: below and above the MainValue.INFO_*_ACTLV steps
		var plain = new[] {
			("warrior", 1, "jianqi(Clone)", 0), ("warrior", 3, "jianqi(Clone)", 1), ("warrior", 5, "jianqi(Clone)", 2),
			("acher", 1, "jian(Clone)", 1), ("acher", 2, "jian(Clone)", 2), ("acher", 5, "jian(Clone)", 3),
			("magic", 1, "MgFire(Clone)", 1), ("magic", 4, "MgFire(Clone)", 2), ("magic", 5, "MgFire(Clone)", 3) };
		foreach (var (hero, lv, shot, n) in plain)
		{
			Enter("cub0", "preyplay=" + hero, hero + "=" + lv);
			Host.Key(KeyCode.W, 1);
			Assert.Equal(n, Count(shot));
			Assert.Equal(hero == "warrior" ? Player_Sc.AC_ACTEK : Player_Sc.AC_DART, Player_Sc.Action);
			// Taken before the frames pass, so a destroyed shot can still be tested through
			// Unity's false-when-destroyed conversion below.
			GameObject[] shots = Engine.objects.Where(o => o && o.name == shot).ToArray();
			Host.Frames(10);
			if (hero == "acher" && lv == 2) Assert.True(shots[0].transform.position.y - shots[1].transform.position.y > 0.1f); // jianSc.SetInit: one up, one down
			if (hero == "warrior" && lv == 3) Assert.False(shots[0]); // jianqiSc.setFar: gone at its reach, in view
		}
		// KeypadEnter and a tap on the right attack too
		Host.Frames(90);
		Host.Key(KeyCode.KeypadEnter, 1);
		Assert.Equal(3, Count("MgFire(Clone)"));
		Host.Frames(90);
		Host.Touch(700, 240, 1);
		Assert.Equal(3, Count("MgFire(Clone)"));
		// with MP 30 (a power item picked up) the super attack: fever power, combo and the skill's long wave
		Enter("cub0");
		PowerUp();
		Assert.Equal(0.614f, Fill("Sp_Power"), 2);
		Host.Key(KeyCode.W, 1);
		Assert.True(Shown("SkillAction"));
		Assert.Equal(23, MainUi.PowerP);
		Assert.Equal(0, MainUi.MP);
		Assert.True(MainUi.isCom);
		Assert.Equal(1, GameStatic.R_superhit);
		Host.Frames(10);
		Assert.Equal(1, Count("jianqi(Clone)"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void EachMonsterKindActsDiesDropsAndCounts()
	{
		GameObject player = Enter("cub0", "prehp=30");
		Vector3 last = Vector3.zero;
		// Keeps the last seen position, so the distance still reads after the monster is destroyed
		// and m turns false.
		Func<GameObject, float> ahead = m => (m ? (last = m.transform.position) : last).x - player.transform.position.x;
		// before the hero reaches it each kind shoots its shot, or comes at the hero ("") or waits (null);
		// a blow kills it, its death clip ends, it drops power (picked up: MP and score) and is counted
		string[] acts = { "EN_ci", null, "EN_ci", "EN_she", "EN_ci", null, "", "bossfire", "Lighting", "EN_shi", "" };
		for (int i = 0; i <= 10; i++)
		{
			int killed = Killed(), power = GameStatic.R_power, score = MainUi.Scour, shots = Count(acts[i] + "(Clone)");
			GameObject m = Place("mons" + i, 6);
			float x = m.transform.position.x;
			bool shot = false;
			// The |= latches a shot seen on any frame, since the shot may be gone again by the
			// time the monster is close.
			Until(() => { shot |= Count(acts[i] + "(Clone)") > shots; return ahead(m) < 1.8f; });
			if (acts[i] == "") Assert.True(m.transform.position.x < x - 0.3f, "mons" + i + " comes");
			else if (acts[i] != null) Assert.True(shot, "mons" + i + " shoots");
			// Up to three blows, 20 frames apart, stopping at the first kill.
			for (int k = 0; k < 3 && Killed() == killed; k++)
			{
				Host.Key(KeyCode.W, 1);
				Host.Frames(20);
			}
			Assert.True(Killed() > killed, "mons" + i + " killed");
			// Either 9 units behind the hero or destroyed; ahead uses the last position once m is
			// gone.
			Until(() => ahead(m) < -9 || !m, 60);
			Assert.False(m, "mons" + i + " goes");
			Assert.True(ahead(m) > 0, "mons" + i + " dies ahead of the hero");
			Until(() => GameStatic.R_power > power, 120);
			Assert.True(GameStatic.R_power > power, "mons" + i + " drops power");
			Assert.True(MainUi.Scour > score);
			Host.Frames(60); // what the hero struck back leaves the view
		}
		Assert.Equal(0, Engine.errors);
		// an elite (CreatItem, as MainSc_02 makes one) outlives an arrow that kills a plain one, then drops an item
		Enter("cub0", "preyplay=acher", "acher=1", "preyboom=3");
		GameObject elite = Place("mons3", 6);
		elite.AddComponent<CreatItem>();
		Host.Key(KeyCode.W, 1);
		Until(() => Count("jian(Clone)") == 0, 60);
		Assert.True(elite);
		Assert.Equal(0, GameStatic.R_Jy);
		// The second press waits out the first shot's dart state.
		Until(() => Player_Sc.Action != Player_Sc.AC_DART, 60);
		Host.Key(KeyCode.W, 1);
		Until(() => GameStatic.R_Jy > 0, 60);
		Assert.Equal(1, GameStatic.R_Jy);
		Assert.Equal(1, new[] { "DartItem", "HpItem", "SpeedItem", "PowerItem", "XiItem" }.Sum(n => Count(n + "(Clone)")));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void CoinsOrbsItemsAndObstacles()
	{
		GameObject player = Enter("cub0");
		// a coin: gold, MP and score
		Place("gold", 1.5f);
		Until(() => GameStatic.R_gold > 0, 60);
		Host.Frames(4);
		Assert.Equal("1", Text("La_Gold"));
		Assert.Equal(0.1f, MainUi.MP, 3);
		Assert.Equal(31, MainUi.Scour);
		// a power orb flies off, comes back to the hero: MP
		float mp = MainUi.MP;
		Place("Bhpower_1", 1.5f);
		Until(() => GameStatic.R_power > 0, 120);
		Assert.Equal(mp + 1, MainUi.MP, 3);
		// an obstacle hurts
		Place("sence2/luzhang02", 1.5f);
		Until(() => MainUi.Hp < 10, 60);
		Host.Frames(4);
		Assert.Equal("9 /10", Text("La_Hp"));
		// the items an elite drops: HP, darts, MP, the magnet, flight
		Place("HpItem", 1, -1);
		Until(() => MainUi.Hp == 10, 120);
		Assert.Equal(10, MainUi.Hp);
		Place("DartItem", 1, -1);
		Until(() => MainUi.DartCount > 0, 120);
		GameObject flash = Host.Find("ItemShan(Clone)");
		float y = flash.transform.position.y;
		Host.Frames(4);
		Assert.True(flash.transform.position.y > y); // PaoWuXian: the pickup's flash rises on its arc
		Assert.Equal("5", Text("La_Dart"));
		Place("PowerItem", 1, -1);
		Until(() => MainUi.MP >= 30, 120);
		Assert.Equal(30, MainUi.MP);
		Place("XiItem", 1, -1);
		Until(() => Player_Sc.isXi, 120);
		// 1.2 up puts it clear of the running hero, so only the magnet can bring it in.
		GameObject coin = Place("gold", 1.5f, 1.2f); // above the running hero: the magnet pulls it in
		Until(() => !coin, 30);
		Assert.False(coin);
		Place("SpeedItem", 1, -1);
		Until(() => Player_Sc.Action == Player_Sc.AC_FLY, 120);
		Host.Frames(10);
		Assert.Equal(MainUi.P_y + 1.5f, player.transform.position.y, 2);
		Until(() => Player_Sc.Action != Player_Sc.AC_FLY, 120);
		Assert.Equal(Player_Sc.AC_RUN, Player_Sc.Action);
		// One for each of the five items placed above: HpItem, DartItem, PowerItem, XiItem and
		// SpeedItem.
		Assert.Equal(5, GameStatic.R_addItem);
		Assert.Equal(0, Engine.errors);
		// flight eases level 11 to difficulty 1 while it lasts, then its 2 comes back
		Enter("cub0", "unlocknum=11");
		Assert.Equal(2, MainUi.HardLv);
		Place("SpeedItem", 1, -1);
		Until(() => Player_Sc.Action == Player_Sc.AC_FLY, 120);
		Host.Frames(2);
		Assert.Equal(1, MainUi.HardLv);
		Until(() => Player_Sc.Action != Player_Sc.AC_FLY, 120);
		Assert.Equal(2, MainUi.HardLv);
	}

	[Fact]
	public void ComboCountsHitsAndFeverStartsAndEnds()
	{
		GameObject player = Enter("cub0");
		Func<GameObject, float> ahead = m => m.transform.position.x - player.transform.position.x;
		// a super attack starts the combo: a kill during it counts, HitScal shows it
		PowerUp();
		Host.Key(KeyCode.W, 1);
		Assert.True(MainUi.isCom);
		Host.Frames(30);
		GameObject lr = Place("mons1", 4);
		Until(() => ahead(lr) < 1.8f);
		Host.Key(KeyCode.W, 1);
		Until(() => MainUi.HitCount > 0, 60);
		Host.Frames(1);
		Assert.Equal("1", Text("La_Hit"));
		Assert.True(Shown("Sp_HitZi"));
		// four more super attacks bring fever power past 100: fever, fast and unhurt
		for (int i = 0; i < 4; i++)
		{
			PowerUp();
			Host.Key(KeyCode.W, 1);
		}
		Host.Frames(1);
		Assert.True(Player_Sc.isFireRun);
		Assert.Equal(1, Count("text_fever(Clone)"));
		Assert.Equal(0.1f, Player_Sc.Pspeed);
		GameObject buff = Host.Find("RunBuff");
		Assert.True(buff.activeInHierarchy && buff.renderer.material.values.ContainsKey("_MainTex")); // ChongCi plays the run's buff
		int hp = MainUi.Hp;
		lr = Place("mons1", 3);
		Until(() => ahead(lr) < -0.5f, 60);
		Assert.Equal(hp, MainUi.Hp);
		// it drains at the hero's SuperLv and ends
		Until(() => !Player_Sc.isFireRun, 1200);
		Assert.False(Player_Sc.isFireRun);
		Assert.True(Player_Sc.Pspeed < 0.1f);
		Assert.Equal(0, MainUi.MP);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void SkillButtonsSpendTheirItemsAndAct()
	{
		// 150 gold pays for one dragon at 100 and leaves 50, short of the second.
		GameObject player = Enter("cub0", "pregold=150", "preyhpadd=1");
		Assert.Equal("2", Text("Skill_Dragon_Number"));
		Assert.Equal("2", Text("Skill_Defen_Number"));
		Assert.Equal("2", Text("Skill_Dart_Number"));
		Assert.Equal("1", Text("Skill_Hp_Number"));
		// a heal at full HP spends nothing; hurt, it heals
		Host.Click("Skill_Hp");
		Assert.Equal("1", Text("Skill_Hp_Number"));
		Place("mons1", 3);
		Until(() => MainUi.Hp < 10, 120);
		Host.Click("Skill_Hp");
		Assert.Equal(10, MainUi.Hp);
		Assert.Equal("0", Text("Skill_Hp_Number"));
		Assert.Equal("0", Game.Saved("preyhpadd"));
		// the shield takes the next blow
		Host.Frames(90);
		Host.Click("Skill_Defen");
		Assert.Equal(3, MainUi.isDefan);
		Assert.Equal("1", Text("Skill_Defen_Number"));
		Host.Frames(1);
		Assert.True(Shown("Defan3"));
		Place("mons1", 3);
		Until(() => MainUi.isDefan < 3, 120);
		Host.Frames(1);
		Assert.Equal(10, MainUi.Hp);
		Assert.False(Host.Find("Defan3").activeSelf);
		// darts: skill shots while they last
		Host.Click("Skill_Dart");
		// Each dart button gives three darts; one W press spends one.
		Assert.Equal(3, MainUi.DartCount);
		Assert.Equal("1", Text("Skill_Dart_Number"));
		Host.Key(KeyCode.W, 1);
		Assert.Equal(2, MainUi.DartCount);
		Host.Frames(10);
		Assert.Equal(1, Count("jianqi(Clone)"));
		// the dragon (100 gold) comes up beside the hero and burns what it meets
		Host.Frames(90);
		GameObject lr = Place("mons1", 6);
		int killed = Killed();
		Host.Click("Skill_Dragon");
		Assert.Equal(1, Count("Dragon(Clone)"));
		Assert.Equal("1", Text("Skill_Dragon_Number"));
		// 150 - 100 = 50.
		Assert.Equal(50, MainInfro.GoldNumber);
		Assert.Equal("50", Game.Saved("pregold"));
		Until(() => !lr, 120);
		Assert.True(Killed() > killed);
		// short of its 100 gold, the second dragon stays
		Host.Click("Skill_Dragon");
		Assert.Equal(1, MainInfro.dargon_number);
		Assert.Equal(50, MainInfro.GoldNumber);
		Assert.Equal(0, Engine.errors);
	}
}
