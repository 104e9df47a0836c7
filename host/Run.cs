// Levels 1-4, the run scene: the main camera with MainUi, MainSc_02 and GameStatic, the HUD and the run's panels.
// The heroes warrior, ahcer and mgic (MainUi spawns one as "player"): a 0.5 x 0.8 body centred on its pivot, so it stands
// 0.4 above the ground tiles' top (their pivot), as MainUi's spawn at y -0.517 over the first tiles at -0.93 says.
using UnityEngine;
using static Build;

public static class Run
{
	public static void Build()
	{
		// The camera: MainUi spawns the hero and follows it, MainSc_02 lays the track; the sky and the middle scenery ride on it
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.localPosition = new Vector3(0, 0, -10);
		Add<Camera>(cam).orthographicSize = 2.4f;
		MainUi ui = Add<MainUi>(cam);
		Add<MainSc_02>(cam).power = Prefabs.Held["power"];
		Add<GameStatic>(cam);
		ui.MusicPlayer = Add<AudioSource>(cam);
		ui.SpeedUp = Prefabs.Held["SpeedUp"];
		ui.sky = Add<tk2dSprite>(Obj("SkyBg", cam));
		ScreenUiFix fix = Add<ScreenUiFix>(cam);
		fix.cam = new[] { ui.sky.gameObject };
		fix.Owidth = 800;
		fix.Oheight = 480;
		GameObject mid = Obj("MidSence", cam, 0, -0.6f);
		for (int i = 1; i <= 3; i++)
		{
			GameObject m = Obj("Midsence" + i, mid);
			Add<tk2dSprite>(m);
			Add<MidSence_SC>(m);
		}

		// Near and upper scenery that leapfrogs the camera
		for (int i = 0; i < 2; i++)
		{
			GameObject near = Obj("NearSence" + (i + 1), null, i * 8.4f, -2);
			Add<tk2dSprite>(near);
			Add<NearSence>(near).width = 8.4f;
			GameObject up = Obj("UpBackGround" + (i + 1), null, i * 8.4f, 1.8f);
			Add<tk2dSprite>(up);
			Add<UpBackGround_Sc>(up).width = 8.4f;
		}

		// The HUD, far above the track; PayMsg's broadcasts reach GameItemBuy and GameOverButton
		GameObject root = Obj("UI Root", null, 0, 1000);
		Add<PayMsg>(root);
		GameObject topLeft = Pad(root, UiPadding.HModel.Left, UiPadding.VModel.Top);
		ui.Hpsp = Sprite("Sp_Hp", topLeft, "hp");
		ui.Hplabel = Label("La_Hp", topLeft);
		ui.Mpsp = Sprite("Sp_Mp", topLeft, "mp");
		PowerAction power = Add<PowerAction>(Obj("PowerAction", topLeft));
		power.sprite = Sprite("Sp_Power", power.gameObject, "power");
		IsDefanSc defan = Add<IsDefanSc>(Obj("Defan", topLeft));
		defan.Defan = new GameObject[3];
		for (int i = 0; i < 3; i++) defan.Defan[i] = Hidden(Sprite("Defan" + (i + 1), defan.gameObject, "defan").gameObject);

		GameObject top = Pad(root, UiPadding.HModel.Mid, UiPadding.VModel.Top);
		ui.Misp = Sprite("Sp_Miter", top, "miter");
		Add<tk2dSprite>(Obj("BossTou", top));
		ui.meter = Label("La_Meter", top);
		HitScal hit = Add<HitScal>(Obj("HitScal", top));
		hit.TimeLimit = 0.5f;
		hit.label = Label("La_Hit", hit.gameObject);
		hit.hitzi = Sprite("Sp_HitZi", hit.gameObject, "hit");
		hit.hithen = Sprite("Sp_HitHen", hit.gameObject, "hithen");
		Hidden(Add<BossSuperHit>(Obj("BossSuperHit", top)).gameObject);

		// Crystals, darts and the run's gold (BaseScale swells each as it rises), the gold star and the pause button
		GameObject topRight = Pad(root, UiPadding.HModel.Right, UiPadding.VModel.Top);
		Add<PuseGame>(Button("Bu_Puse", topRight, "puse"));
		string[] items = { "La_Cry", "La_Dart", "La_Gold" };
		ui.itemLabel = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			ui.itemLabel[i] = Label(items[i], topRight);
			BaseScale scale = Add<BaseScale>(ui.itemLabel[i].gameObject);
			scale.wich = i + 1;
			scale.ScaleDu = new Vector3(1.3f, 1.3f, 1);
			scale.TimeLimit = 0.2f;
		}
		tk2dAnimatedSprite star = Add<tk2dAnimatedSprite>(Obj("GoldStar", topRight));
		star.playAutomatically = true;
		BaseAnimo animo = Add<BaseAnimo>(star.gameObject);
		animo.Anim = star;
		animo.aud = Add<AudioSource>(star.gameObject);

		// The pause panel (MainUi moves it in and out) with the in-run shop
		GameObject pause = Obj("PusePanel", root, 0, 3000);
		ui.PusePlanel = pause;
		Add<PuseButton>(pause);
		Add<GameItemBuy>(pause);
		foreach (string n in new[] { "Yinxiao_puse", "Music_puse", "Retrun_puse", "Back_puse", "Bu_Defen", "Bu_SkillBan", "Bu_Dragon", "Bu_hpadd", "Bu_Shop_Back" }) Button(n, pause);
		foreach (string n in new[] { "Cry_Number", "Defen_Number", "Dargon_Number", "Skillban_Number", "Hpadd_Number" }) Label(n, pause);
		Add<GoldLable>(pause).label = Label("Gold_Number", pause);

		// The skill buttons: 1 dragon, 2 shield, 3 darts, 4 heal, each with its count
		GameObject bottom = Pad(root, UiPadding.HModel.Mid, UiPadding.VModel.Bottom);
		GameObject playSkill = Obj("PlaySkill", bottom);
		NewskillButton skills = Add<NewskillButton>(playSkill);
		Add<playSkill>(playSkill).Dragon = Prefabs.Held["Dragon"];
		Add<SkillViewSc>(playSkill);
		string[] names = { "Skill_Dragon", "Skill_Defen", "Skill_Dart", "Skill_Hp" };
		skills.skills = new SkillButton[4];
		for (int i = 0; i < 4; i++)
		{
			SkillButton b = Add<SkillButton>(Button(names[i], playSkill, "skill"));
			b.SkillWhat = i + 1;
			b.Dragon = Prefabs.Held["Dragon"];
			b.pay = pause;
			Label(names[i] + "_Number", b.gameObject);
			skills.skills[i] = b;
		}

		// The end of a run: CompletSc shows the buttons that fit
		GameObject over = Obj("GameOver", root);
		ui.GameOver = over;
		Add<CompletSc>(over);
		string[] styles = { "Conu", "Back", "Reft", "Retu" };
		for (int i = 0; i < 4; i++)
		{
			GameOverButton b = Add<GameOverButton>(Button("GameOver_" + styles[i], over));
			b.style = (GameOverButton.Style)i;
			b.gameOver = over;
		}
		Hidden(over);

		// A task level's three missions
		GameObject renwu = Obj("RenWu", top, 0, -60);
		Add<RenWuSc>(renwu).comp = over;
		for (int i = 1; i <= 3; i++)
		{
			Label("Title_Renwu_Infro" + i, renwu);
			Label("Title_Renwu_Num" + i, renwu);
			Sprite("Title_Renwu_Star" + i, renwu, "star");
		}

		// The tutorial's hints; the attack and jump hints sit on the Act and Jump buttons that close them
		GameObject help = Obj("Help", root);
		HelpMainSc helpSc = Add<HelpMainSc>(help);
		ui.Help = help;
		string[] pads = { "Act", "Jump" };
		for (int i = 0; i < 6; i++)
		{
			GameObject parent = i < 2 ? Button(pads[i], help) : help;
			GameObject hint = Hidden(Sprite("Help_Num" + (i + 1), parent, "help" + (i + 1)).gameObject);
			if (i < 2) Add<ContrButton>(parent).hint = hint;
			Set(helpSc, "Help_Num" + (i + 1), hint);
		}
		TouchAre touch = Add<TouchAre>(Obj("TouchAre", root));
		touch.left = Obj("TouchLeft", touch.gameObject, -200);
		touch.right = Obj("TouchRight", touch.gameObject, 200);
	}

	static GameObject Pad(GameObject root, UiPadding.HModel h, UiPadding.VModel v)
	{
		GameObject go = Obj("Anchor_" + h + v, root);
		UiPadding pad = Add<UiPadding>(go);
		pad.Hmodel = h;
		pad.Vmodel = v;
		pad.width = pad.height = 40;
		return go;
	}

	// The heroes, each with Acttek (Act_Sc and the trigger its blows land with) before it.
	public static void RegisterHeroes()
	{
		GameObject fever = Prefabs.Effect("text_fever", 1), breakpar = Prefabs.Effect("breakpar", 1);
		Engine.MakeTemplate(fever);
		Engine.MakeTemplate(breakpar);
		string[] paths = { "warrior", "ahcer", "mgic" }, pnames = { "Wa", "Ac", "Mg" };
		for (int h = 0; h < 3; h++)
		{
			GameObject go = Obj(paths[h]);
			Box(go, 0.5f, 0.8f);
			Add<Rigidbody>(go);
			Add<Renderer>(go);
			Add<tk2dSpriteAnimator>(go);
			Player_Sc p = Add<Player_Sc>(go);
			p.Pname = pnames[h];
			p.playMade = h == 2 ? 1 : 0;
			p.music = Add<AudioSource>(go);
			p.Mact = new AudioClip[7];
			for (int i = 0; i < 7; i++) p.Mact[i] = new AudioClip { name = "mact" + i };
			p.chen = Add<ParticleSystem>(Obj("chen", go, 0, -0.4f));
			GameObject shadows = Hidden(Obj("shadows", go));
			p.shadows = Add<ParticleSystem>(shadows);
			p.text_fever = fever;
			GameObject act = Obj("Acttek", go, 0.5f, 0);
			Box(act, 1, 1, true);
			Act_Sc a = Add<Act_Sc>(act);
			a.shadows = shadows;
			a.breakpar = breakpar;
			a.flash = Hidden(Obj("flash", act));
			a.SkillAction = Hidden(Obj("SkillAction", act));
			Add<ActvitSc>(a.SkillAction).Activtime = 0.5f;
			a.RunBuff = Hidden(Obj("RunBuff", go));
			Add<Renderer>(a.RunBuff);
			ChongCi buff = Add<ChongCi>(a.RunBuff);
			buff.rawcount = 2;
			buff.colcount = 4;
			buff.fps = 15;
			Prefab(paths[h], go);
		}
	}
}
