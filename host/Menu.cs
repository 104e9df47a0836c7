// Level 0, the menu scene: the title layer over BigMap, the menu's panels and MainInfro.
using System;
using UnityEngine;
using static Build;

public static class Menu
{
	public static void Build()
	{
		Add<MainInfro>(Obj("MainInfro"));
		// The root sits at y 1000, but Host.OnScreen measures each object from its top root, so
		// this offset does not change what a click can reach.
		GameObject root = Obj("UI Root", null, 0, 1000);
		Add<PayMsg>(root);
		ScreenUiFix fix = Add<ScreenUiFix>(root);
		fix.cam = new[] { root };
		fix.Owidth = 800;
		fix.Oheight = 480;
		GameObject music = Obj("Music", root);
		AudioSource audio = Add<AudioSource>(music);
		// MusicPlay and playswich below are given this one AudioSource, so both act on the same
		// music.
		Add<MusicPlay>(music).music = audio;

		// The title layer; BigMap shows after BeginButton (or at once on a return from a run)
		GameObject title = Obj("UImenu", root);
		GameObject bigMap = Hidden(Obj("BigMap", root));
		// UImenu and BeginButton each hold the same pair of objects: BigMap and the title.
		UImenu menu = Add<UImenu>(title);
		menu.bigmap = bigMap;
		menu.menu = title;
		BeginButton begin = Add<BeginButton>(Button("BeginButton", title));
		begin.bigmap = bigMap;
		begin.menu = title;
		Add<QuitButton>(Button("QuitButton", title));
		// PayPanel starts hidden under the title; TopUpButton and every PayButton below hold this
		// one panel.
		GameObject pay = Hidden(Obj("PayPanel", title));
		Add<TopUpButton>(Button("TopUpButton", title)).pay = pay;
		// There is one PayButton for each PayButton.What value, named after that value, for
		// example PayButton_cancel.
		foreach (PayButton.What w in Enum.GetValues(typeof(PayButton.What)))
		{
			PayButton b = Add<PayButton>(Button("PayButton_" + w, pay));
			b.what = w;
			b.pay = pay;
		}

		// The results, before mainpanel: mainpanel.Start calls SucessMenu.FlashState after a run
		GameObject sucess = Obj("SucessObject", bigMap, -3000);
		Add<SucessMenu>(sucess);
		foreach (string n in new[] { "CryAdd", "FarSour", "GoldAdd", "NewScour", "OldScour", "faild" }) Label("Sucess_La_" + n, sucess);
		Sprite("Sucess_Rank", sucess, "d");
		Sprite("Sucess_NewImage", sucess, "new");
		Obj("Sucess_OldObject", sucess);
		GameObject stars = Obj("Sucess_Renwu_Rank", sucess);
		for (int i = 1; i <= 3; i++) Sprite("Sucess_Renwu_s" + i, stars, "star");
		Button("Sucess_Button", sucess);
		Button("Sucess_Button_back", sucess);
		Label("Next_label", Button("Next_Button", sucess), "Next");

		// mainpanel and the panels that PanelState moves in and out, laid out larger than the screen (Bu_Back_Menu at 480, 270): scaled to fit
		GameObject main = Obj("mainpanel", bigMap);
		// Worked example: on an 800 x 480 screen, Bu_Back_Menu's 480, 270 scales to 384, 216,
		// which is inside OnScreen's limits of 400 and 240.
		main.transform.localScale = new Vector3(0.8f, 0.8f, 1);
		mainpanel mp = Add<mainpanel>(main);
		GameObject anchor = Obj("Anchor", main);
		Label("Gold_Number", anchor);
		Label("Cry_Number", anchor);
		foreach (string n in new[] { "Bu_Gold", "Bu_Crly", "Bu_playswich" }) Button(n, anchor);
		Button("Bu_Back_Menu", main);
		GameObject top = Obj("TopMenu", anchor);
		Add<TopMenuSc>(top);
		UiPadding pad = Add<UiPadding>(top);
		pad.Hmodel = UiPadding.HModel.Nomodel;
		pad.Vmodel = UiPadding.VModel.Top;
		pad.height = 30;
		Label("Heart_Number", top);
		for (int i = 1; i <= 5; i++) Sprite("Top_Heart" + i, top, "heart");
		Button("Bu_Heart", top);

		GameObject mm = Obj("mainMenu", main);
		playswich ps = Add<playswich>(mm);
		ps.MusicPlayer = audio;
		foreach (string n in new[] { "Main_warrior", "Main_archer", "Main_magic", "Bu_Buyplay", "Bu_main_left", "Bu_main_right", "Bu_music", "Bu_yinxiao", "Bu_Game_Begin", "Bu_lvup_info", "Bu_Shengcun" }) Button(n, mm);
		Sprite("Main_Pay_Archer", mm, "pay10");
		Sprite("Main_Pay_Magic", mm, "pay20");
		foreach (string n in new[] { "play_name_main", "Main_play_info", "La_renwu", "La_Shengcun_Time" }) Label(n, mm);
		Stars("Info_Lv_main", mm);

		// Midmenu, InfoPanel, ShopObject, Custommenu and ExitGame_Ui start 3000 units to one side.
		// Under mainpanel's 0.8 scale that is 2400, still outside OnScreen's bounds until
		// PanelState moves them in.
		GameObject mid = Obj("Midmenu", main, 3000);
		Button("Bu_player", mid, "worria");
		Sprite("Sp_Rank", mid, "d");
		// One Preload, inactive under BigMap, is shared by every CustomsSc made below: one per
		// CustomsSc.Style value, each named Customs_ plus the value.
		GameObject preload = Loader("Preload", bigMap);
		preload.SetActive(false);
		foreach (CustomsSc.Style s in Enum.GetValues(typeof(CustomsSc.Style)))
		{
			CustomsSc c = Add<CustomsSc>(Button("Customs_" + s, mid));
			c.style = s;
			c.Preload = preload;
		}

		GameObject info = Obj("InfoPanel", main, 3000);
		// NewLvUpSc looks up Info_Play_name, Info_Lv and the five Info_ sprites by name, so these
		// names must stay as they are.
		Add<NewLvUpSc>(info);
		Label("Info_Play_name", info);
		Stars("Info_Lv", info);
		foreach (string n in new[] { "Info_Skill_Image", "Info_Skill_pross", "Info_Act_Pross", "Info_Mgadd_Pross", "Info_Super_Pross" }) Sprite(n, info);

		GameObject shop = Obj("ShopObject", main, -3000);
		foreach (string n in new[] { "Defen", "Skillban", "Dargon", "Hpadd" }) Label(n + "_Number", shop);
		foreach (string n in new[] { "Bu_Defen", "Bu_SkillBan", "Bu_Dragon", "Bu_hpadd", "Bu_cry_1", "Bu_cry_2", "Bu_cry_4", "Bu_cry_6", "Bu_cry_1000" }) Button(n, shop);
		Label("First_Label", Button("Bu_cry_first", shop), "Gift after the first purchase");

		GameObject custom = Obj("Custommenu", main, 0, 3000);
		Add<CustomUi>(custom);
		Label("CusTitle", custom);
		Obj("ItemView", custom);
		Button("Cleft", custom);
		Button("Cright", custom);

		GameObject exit = Obj("ExitGame_Ui", main, -3000);
		Button("Bu_EeitGame", exit);
		Button("Bu_BackGame", exit);

		// The daily reward: mainpanel opens it; DayAddSc enables today's button only
		GameObject day = Hidden(Obj("DayAdd", bigMap));
		DayAddSc das = Add<DayAddSc>(day);
		for (int i = 1; i <= 7; i++)
		{
			// Each day button starts with its collider off, which Host.Click treats as unclickable
			// until DayAddSc enables it. Each hidden yi sprite goes to DayAddSc under the names
			// yi_day1 to yi_day7.
			Button("Bu_day_" + i, day, "day").collider.enabled = false;
			Set(das, "yi_day" + i, Hidden(Sprite("yi_day_" + i, day, "yi").gameObject));
		}
		mp.DayAddObject = day;

		// The upgrades view with its own pay panel
		GameObject view = Obj("SkillView", bigMap);
		Add<SkillViewSc>(view);
		SkillSc sk = Add<SkillSc>(view);
		// The six labels go to SkillSc under the names atk, def, hp, mg, gb and yb.
		foreach (string n in new[] { "atk", "def", "hp", "mg", "gb", "yb" }) Set(sk, n, Label("SkillSc_" + n, view));
		Add<GoldLable>(view).label = Label("Skill_Gold", view);
		GameObject skillPay = Hidden(Obj("SkillPay", view));
		Add<PayLabel>(skillPay).label = Label("SkillPay_Gold", skillPay);
		// SkillPay_Back is a cancel PayButton bound to SkillPay, not to the menu's PayPanel.
		PayButton back = Add<PayButton>(Button("SkillPay_Back", skillPay));
		back.what = PayButton.What.cancel;
		back.pay = skillPay;
		foreach (SkillMenuButton.Wich w in Enum.GetValues(typeof(SkillMenuButton.Wich)))
		{
			// For each SkillMenuButton.Wich value there is a button named Up_ plus the value,
			// whose own sprite becomes up. Its child labels add _Gold and _Lv to that name, and
			// every one of these buttons shares the SkillPay panel.
			GameObject b = Button("Up_" + w, view, "up");
			SkillMenuButton s = Add<SkillMenuButton>(b);
			s.wich = w;
			s.pay = skillPay;
			s.up = b.GetComponent<UISprite>();
			s.Gold = Label("Up_" + w + "_Gold", b);
			s.Lv = Label("Up_" + w + "_Lv", b);
		}

		// The monster intro button and NGUI's example inventory
		GameObject monsters = Hidden(Obj("MonsterPanel", bigMap));
		MainButton mb = Add<MainButton>(Button("Bu_Monster", Obj("BigMapButton", bigMap)));
		// MainPanel and CancelPanel are the same hidden MonsterPanel, and Pan holds only that
		// panel.
		mb.MainPanel = mb.CancelPanel = monsters;
		mb.Pan = new[] { monsters };
		GameObject inv = Obj("Inventory", bigMap);
		InvDatabase db = Add<InvDatabase>(Obj("ItemDatabase", inv));
		string[] items = { "Sword", "Shield", "Helmet" };
		// Ids and slots follow the array index: Sword 0, Shield 1, Helmet 2.
		for (int i = 0; i < items.Length; i++) db.items.Add(new InvBaseItem { id = i, name = items[i], slot = i });
		GameObject eq = Obj("Equipment", inv);
		InvEquipment equipment = Add<InvEquipment>(eq);
		// Ids 0 and 1 pick Sword and Shield from the database above.
		Add<EquipItems>(eq).itemIDs = new[] { 0, 1 };
		Add<EquipRandomItem>(Button("Bu_EquipRandom", inv)).equipment = equipment;
	}

	// LvStarSc with its five stars
	static void Stars(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		LvStarSc lv = Add<LvStarSc>(go);
		// Fields star1 to star5 get sprites named after the parent, for example Info_Lv_s1 to
		// Info_Lv_s5 for InfoPanel's stars.
		for (int i = 1; i <= 5; i++) Set(lv, "star" + i, Sprite(name + "_s" + i, go, "star"));
	}

	// Preload with its progress bar: in the scene for CustomsSc, and the prefab UI/Preload
	public static GameObject Loader(string name, GameObject parent)
	{
		// Loader is called twice: once for the inactive Preload under BigMap, and once with no
		// parent for the UI/Preload prefab.
		GameObject go = Obj(name, parent);
		Add<Preload>(go).Progress = Sprite("Progress", go, "jindu");
		return go;
	}
}

public static partial class Prefabs
{
	static void RegisterMenu()
	{
		Prefab("UI/Preload", Menu.Loader("Preload", null));
		GameObject heart = Obj("heartadd");
		Add<HeartAddSc>(heart);
		foreach (string n in new[] { "HeartAdd_10", "HeartAdd_50", "HeartAdd_Back" }) Button(n, heart);
		Prefab("UI/heartadd", heart);
		// UI/playswich is registered as a bare object; no components are added to it here.
		Prefab("UI/playswich", Obj("playswich"));
		GameObject label = Obj("AnimoLabel");
		Add<UIPanel>(label);
		Add<NewLabelAnimo>(label);
		Label("Label", label);
		Sprite("Sprite", label);
		Prefab("UI/AnimoLabel", label);
		GameObject cub = Button("CustomBut", null, "bt_task_Open");
		CusomBu cb = Add<CusomBu>(cub);
		// CusomBu's butback is the button's own sprite, and its star1 to star3 fields get
		// STAR_S_no sprites.
		cb.butback = cub.GetComponent<UISprite>();
		cb.label = Label("Num", cub);
		for (int i = 1; i <= 3; i++) Set(cb, "star" + i, Sprite("star" + i, cub, "STAR_S_no"));
		Prefab("CustomBut", cub);
	}
}
