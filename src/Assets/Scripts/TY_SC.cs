/*
 * Controls an enemy that plays a creation clip, then a flying clip, never moves while alive, and
 * dies when the player's attacks or projectiles hit it. The first Update starts "TY_creat", and
 * the completion callback switches to "TY_fly". Hits found in OnTriggerStay go through SetHurt to
 * InitHurt, which sets isDes to 2, plays the death clip, counts the kill and lets elites drop
 * items. When that clip completes, pickups and a particle burst are spawned and the object is
 * destroyed. A CreatItem component marks an elite that is scaled up, tinted, hurts more and drops
 * two pickups.
 */
using UnityEngine;
using System;

public class TY_SC : MonoBehaviour
{
	bool isJY = false;
	bool IsSee=false;
	float dspeed=0.1f;
	GameObject power;
	int isDes=0;
	int isCreat=0;
	GameObject Hurt;
	GameObject Ligt;
	GameObject dart;
	GameObject fire;
	Transform mtransform;
	tk2dAnimatedSprite Mani;
	ParticleSystem bulefire;
	/// <summary>
	/// For elites this starts at 0, so any non-negative hit leaves it at 0 or below.
	/// </summary>
	int Hp;//精英怪物持有生命值
	CreatItem creatItem;


	void Start ()
	{
		//载入子弹图片
		power=(GameObject)Resources.Load("Bhpower_1");
		Hurt = (GameObject)Resources.Load("ActBreak");
		Ligt = (GameObject)Resources.Load("LightBoom");
		dart = (GameObject)Resources.Load("DartBreak");
		fire = (GameObject)Resources.Load("FireBoom");
		Mani = gameObject.GetComponent<tk2dAnimatedSprite>();
		GameObject enmyDead=(GameObject)Resources.Load("EnmyDead");
		bulefire= enmyDead.GetComponent<ParticleSystem>();
		mtransform = transform;
		creatItem = GetComponent<CreatItem>();
		if(creatItem!=null)
		{
			isJY=true;
			Hp=0;
			mtransform.localScale=new Vector3(mtransform.localScale.x * 1.2f,mtransform.localScale.y*1.2f,mtransform.localScale.z);
			Mani.color = MainUi.gcolor;
		}
		Mani.animationCompleteDelegate = TyAnimationComplete;

	}

	void  Update ()
	{
		if(isCreat==0)
		{
				Mani.Play("TY_creat");
				isCreat=1;
		}
		
		
		if(isDes==2)//死亡的速度
		{
			// Only a dying enemy moves, drifting right at 0.1 × 50 = 5 units per second.
			mtransform.Translate(dspeed*50*Time.deltaTime,0,0);
		}
	}
	//动画结束再做处理
	void TyAnimationComplete(tk2dAnimatedSprite sprite, int clipId)
	{
		// Setting isCreat to 2 stops later clip completions from restarting "TY_fly".
		if(isCreat==1)
		{
			//创生动画结束 切换到飞行动画
			sprite.Play("TY_fly");
			isCreat = 2;
		}
		if(isDes==2)
		{
			if(isJY)
			{
				int i;
				for(i=0;i<2;i++)
				{
					Instantiate(power,mtransform.position,power.transform.rotation);
				}
			}else
			{
				Instantiate(power,mtransform.position,power.transform.rotation);	
			}
			bulefire =(ParticleSystem)Instantiate(bulefire,new Vector3(mtransform.position.x+0.5f,mtransform.position.y,mtransform.position.z),transform.rotation);
			bulefire.Play();
			Destroy(gameObject);
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.name.Equals("Acttek")){
			if(Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper)
			{
					if(isDes==0)
					{
						if(Act_Sc.isSuper)
						{
							// Super mode deals 1000 damage; all other hits scale with
							// MainInfro.Boom, so Boom 2 gives 6 here and 20 from the Dragon.
							SetHurt(1000,Hurt);
						}else
						{
							SetHurt(MainInfro.Boom*3,Hurt);
						}
					}
			}
		}else if(other.gameObject.name.Equals("player")&&Player_Sc.Action!=Player_Sc.AC_FLY)
		{
			if(isDes==0)
			{
				if(isJY)
				{
					// This damage repeats every physics step of the overlap; with HardLv 1 an
					// elite deals 4 per step and a normal enemy 2.
					Player_Sc.setHurt(2+MainUi.HardLv*2,false);
				}else
				{
					Player_Sc.setHurt(1+MainUi.HardLv,false);
				}
			}
		}else if(other.gameObject.name.Equals("Dragon(Clone)") )
		{
			if(isDes==0)
			{		
				SetHurt(MainInfro.Boom*10,fire);
			}
		}else if(other.gameObject.name.Equals("EN_ci(Clone)") && other.tag.Equals("IsBack"))
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*5,Hurt);
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("Dart(Clone)") )
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*3,dart);	
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("Lighting(Clone)") && other.tag.Equals("IsBack"))
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*10,Ligt);
			}
		}else if(other.gameObject.name.Equals("BoDon(Clone)") )
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*5,fire);
			}
		}else if(other.gameObject.name.Equals("Sjian(Clone)") )
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*5,Hurt);
			}
		}else if(other.gameObject.name.Equals("jian(Clone)") )
		{
			if(isDes==0){
				SetHurt(MainInfro.Boom*3,dart);
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("MgFire(Clone)") )
		{
			if(isDes==0){
				SetHurt(MainInfro.Boom*3,fire);
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("jianqi(Clone)") )
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*3,Hurt);
			}
		}else if(other.gameObject.name.Equals("FireEXX(Clone)") || other.gameObject.name.Equals("MgFireEx(Clone)"))
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*3,fire);
			}
		}
		
	}
	//伤害敌人
	void SetHurt(int  hurt,GameObject what)
	{
		// Only elites subtract from Hp, and non-elites die on any hit; Hp starts at 0, so a Boom 1
		// hit of 3 leaves it at -3 and the enemy dies at once.
		if(isJY)
		{
			Hp-=hurt;
			if(Hp <=0 )
			{
				if(isDes==0)
			{
					InitHurt(what);
			}
			}
		}else
		{
			if(isDes==0){
				InitHurt(what);
			}
		}
	}
	//初始化死亡
	void InitHurt(GameObject what)
	{
		// isDes is set first so that later trigger steps skip every hit branch.
		isDes = 2;
			Mani.Play ("TY_dead");
		MainUi.addHit();
		GameStatic.R_Ty++;
		if(isJY)
		{
			GameStatic.R_Jy++;
			creatItem.ItemCreat();
		}
		// The effect is parented to the enemy, so it drifts with it and is destroyed along with
		// it.
		GameObject Hurtef = (GameObject)Instantiate(what,mtransform.position,Hurt.transform.rotation);
		Hurtef.transform.parent = mtransform;
	}
	void OnBecameVisible()
	{
		IsSee =true;
	}
	void OnBecameInvisible()
	{
		// The object is destroyed only if it has been seen, so one spawned off screen survives
		// until it scrolls in.
		if(IsSee)
		{
			Destroy(gameObject);
		}
	}
}
