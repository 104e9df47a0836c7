// The run's prefabs: heroes, monsters, bosses, ground tiles, obstacles, pickups, projectiles and effects.
// Tiles: solid boxes 1 thick whose top (the ground) is at MainUi.P_y + 0.37 in every scene; G_mi is GroundLong[0] wide (2.05, 2.1, 1.8, 3.85), G_R and G_L GroundLong[2] wide (1.3, 1.2, 1.13, 2.1), each touching its neighbour.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Build;

public static partial class Prefabs
{
	// Prefabs that the run's scripts hold only in inspector fields (MainSc_02.power, MainUi.SpeedUp, SkillButton and playSkill's Dragon, the older builders' qianj and qianj_m).
	public static readonly Dictionary<string, GameObject> Held = new Dictionary<string, GameObject>();

	// mons0-mons10 by MainSc_02.GeyMonY: 0-4, 9, 10 walk on the ground, 5-8 fly.
	static readonly Type[] monsters = { typeof(YZ_SC), typeof(LR_SC), typeof(Wgd_Sc), typeof(Jds_Sc), typeof(Lxg_Sc), typeof(TY_SC), typeof(HL_Sc), typeof(Fl_Sc), typeof(Bfw_Sc), typeof(Ysc_Sc), typeof(Bzl_Sc) };
	static readonly string[] bosses = { "LangWang", "FengNiu", "XiNiu", "KongQue" };
	static readonly Type[] bossScripts = { typeof(Lw_Sc), typeof(Fn_Sc), typeof(Xn_Sc), typeof(Kq_Sc) };
	static readonly string[] items = { "DartItem", "HpItem", "SpeedItem", "PowerItem", "XiItem" };
	// MainSc_02.GroundLong per scene: spacing after G_mi, after G_L, after G_R.
	static readonly float[][] ground = { new[] { 2.05f, 1.2f, 1.3f }, new[] { 2.1f, 1f, 1.2f }, new[] { 1.8f, 0.85f, 1.13f }, new[] { 3.85f, 2.1f, 2.1f } };

	static void RegisterRun()
	{
		Run.RegisterHeroes();
		// Effects: a blank clip that goes after a while.
		GameObject actBreak = Prefab("ActBreak", Effect("ActBreak", 0.5f));
		GameObject dartBreak = Prefab("DartBreak", Effect("DartBreak", 0.5f));
		GameObject fireBoom = Prefab("FireBoom", Effect("FireBoom", 0.5f));
		GameObject lightBoom = Prefab("LightBoom", Effect("LightBoom", 0.5f));
		GameObject dead = Prefab("EnmyDead", Effect("EnmyDead", 1));
		Add<ParticleSystem>(dead);
		GameObject shan = Effect("ItemShan", 0.5f);
		Add<PaoWuXian>(shan);
		Engine.MakeTemplate(shan);
		Hold("SpeedUp", Sheet("SpeedUp"));

		// Power orbs and coins.
		GameObject orb = Prefab("Bhpower_1", Thing("Bhpower_1", 0.3f, 0.3f));
		Add<bhpower_1>(orb);
		GameObject power = Thing("power", 0.3f, 0.3f);
		bhpowerSc ps = Add<bhpowerSc>(power);
		ps.bulefire = dead;
		ps.firepower = Obj("firepower", power);
		Hold("power", power);
		Add<goldSc>(Prefab("gold", Thing("gold", 0.25f, 0.25f)));

		// Items an elite drops (CreatItem): DartitemSc.what 1 darts, 2 HP, 3 flight, 4 MP, 5 magnet.
		for (int i = 0; i < items.Length; i++)
		{
			GameObject item = Thing(items[i], 0.35f, 0.35f);
			DartitemSc d = Add<DartitemSc>(item);
			d.what = i + 1;
			d.shan = shan;
			Add<DestorySc>(item).isDisVisable = true;
			Prefab(items[i], item);
		}

		// The heroes' shots: flying forward, gone off the view.
		Add<jianSc>(Prefab("jian", Thing("jian", 0.4f, 0.15f)));
		Add<jianqiSc>(Prefab("jianqi", Thing("jianqi", 0.5f, 0.8f)));
		foreach (string name in new[] { "Sjian", "MgFire", "MgFireEx" }) Prefab(name, Shot(name, dartBreak));
		Add<DragonSc>(Hold("Dragon", Thing("Dragon", 1.5f, 1f)));

		// The enemies' shots.
		GameObject ci = Prefab("EN_ci", Thing("EN_ci", 0.3f, 0.3f));
		CI_SC c = Add<CI_SC>(ci);
		c.shan = dartBreak;
		c.Boom = actBreak;
		foreach (string name in new[] { "EN_she", "EN_shi" })
		{
			jds_ci j = Add<jds_ci>(Prefab(name, Thing(name, 0.3f, 0.3f)));
			j.shan = dartBreak;
			j.Boom = actBreak;
		}
		GameObject bossfire = Prefab("bossfire", Thing("bossfire", 0.4f, 0.3f));
		Add<BossFire_Sc>(bossfire).shan = fireBoom;
		GameObject lighting = Prefab("Lighting", Thing("Lighting", 0.5f, 0.3f));
		lighting.transform.localRotation = Quaternion.Euler(0, 0, 180);
		Light_Sc l = Add<Light_Sc>(lighting);
		l.shan = actBreak;
		l.boom = lightBoom;
		l.aud = Add<AudioSource>(lighting);

		// Monsters: animated, seen by the camera, a trigger box that meets the hero's body and its Acttek.
		GameObject[] mons = new GameObject[monsters.Length];
		for (int i = 0; i < monsters.Length; i++)
		{
			mons[i] = Obj("mons" + i);
			Add<tk2dAnimatedSprite>(mons[i]);
			Add<Renderer>(mons[i]);
			Box(mons[i], 0.6f, 0.8f, true);
			mons[i].AddComponent(monsters[i]);
			Prefab("mons" + i, mons[i]);
		}
		mons[0].GetComponent<YZ_SC>().Ci = ci;
		Add<Rigidbody>(mons[4]);

		// Survival bosses: they fly before the camera and shoot bossfire and Lighting.
		for (int i = 0; i < bosses.Length; i++)
		{
			GameObject boss = Obj(bosses[i]);
			tk2dAnimatedSprite mani = Add<tk2dAnimatedSprite>(boss);
			Add<Renderer>(boss);
			Box(boss, 1.6f, 3f, true);
			Component s = boss.AddComponent(bossScripts[i]);
			Set(s, "Mani", mani);
			Set(s, "fire", bossfire);
			Set(s, "Lighting", lighting);
			Set(s, "Lr", mons[1]);
			Set(s, "Fire", fireBoom);
			Set(s, "Hurt", actBreak);
			Set(s, "Ligh", lightBoom);
			Set(s, "Dart", dartBreak);
			Prefab(bosses[i], boss);
		}

		// Ground tiles and obstacles of sence2-sence5, one sprite collection each.
		for (int s = 0; s < 4; s++)
		{
			string dir = "sence" + (s + 2) + "/";
			tk2dSpriteCollectionData data = new tk2dSpriteCollectionData { name = "sence" + (s + 2) };
			float[] g = ground[s];
			float top = s == 3 ? -0.23f : 0;
			Tile(dir, "G_mi", data, g[0], 0, top);
			Tile(dir, "G_R", data, g[2], (g[2] - g[0]) / 2, top);
			Tile(dir, "G_L", data, g[2], g[1] - g[0] / 2 - g[2] / 2, top);
			for (int k = 1; k <= 3; k++)
			{
				GameObject z = Thing("luzhang0" + k, 0.5f, 0.6f);
				z.GetComponent<tk2dSprite>().Collection = data;
				ZhangSc zs = Add<ZhangSc>(z);
				zs.what = k == 1 ? ZhangSc.What.Big : ZhangSc.What.Small;
				zs.fire = fireBoom;
				zs.power = orb;
				Prefab(dir + z.name, z);
			}
		}

		// The older builders' scenery: QianSc drifts and goes behind the camera, QianSc_M goes off the view.
		GameObject qianj = Hold("qianj", Obj("qianj"));
		Add<tk2dSprite>(qianj);
		Add<QianSc>(qianj);
		GameObject qianjM = Hold("qianj_m", Obj("qianj_m"));
		Add<tk2dSprite>(qianjM);
		Add<Renderer>(qianjM);
		Add<QianSc_M>(qianjM);
	}

	static GameObject Hold(string name, GameObject go)
	{
		Engine.MakeTemplate(go);
		Held[name] = go;
		return go;
	}

	// A placeholder sprite the camera sees, with a box (a trigger unless told).
	static GameObject Thing(string name, float w, float h, bool trigger = true)
	{
		GameObject go = Obj(name);
		Add<tk2dSprite>(go);
		Add<Renderer>(go);
		Box(go, w, h, trigger);
		return go;
	}

	// A blank clip that goes after a while.
	public static GameObject Effect(string name, float time)
	{
		GameObject go = Obj(name);
		Add<tk2dAnimatedSprite>(go);
		DestorySc d = Add<DestorySc>(go);
		d.isTime = true;
		d.TimeLimit = time;
		return go;
	}

	// A sheet animation played once while seen (BasePlay), then gone.
	static GameObject Sheet(string name)
	{
		GameObject go = Obj(name);
		Add<Renderer>(go);
		BasePlay b = Add<BasePlay>(go);
		b.rawcount = 2;
		b.colcount = 4;
		b.fps = 8;
		return go;
	}

	static GameObject Shot(string name, GameObject boom)
	{
		GameObject go = Thing(name, 0.4f, 0.3f);
		DartSc d = Add<DartSc>(go);
		d.what = DartSc.What.Dart;
		d.boom = boom;
		Add<DestorySc>(go).isDisVisable = true;
		return go;
	}

	static void Tile(string dir, string name, tk2dSpriteCollectionData data, float width, float x, float top)
	{
		GameObject go = Thing(name, width, 1, false);
		go.GetComponent<tk2dSprite>().Collection = data;
		go.GetComponent<BoxCollider>().center = new Vector3(x, top - 0.5f, 0);
		Add<Grand_Logic>(go);
		Prefab(dir + name, go);
	}
}
