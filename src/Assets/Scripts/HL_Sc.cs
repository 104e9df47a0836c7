/*
 * Drives an enemy that waits until it has been on screen and the player is within 5 units on x,
 * then flies left at a random speed and dies when the player's attacks or projectiles touch it.
 * The isDes field goes from 0 (alive) to 2 (dying) in InitHurt. The next completion of a sprite
 * clip then spawns pickups and a particle burst and destroys the object. A CreatItem component on
 * the same object marks an elite, which is larger and tinted, hurts more and drops two pickups.
 */
using UnityEngine;
using System;

public class HL_Sc : MonoBehaviour
{
	bool isJY = false;
	bool IsSee=false;
	bool Isact=false;
	float dspeed=0.1f;
	GameObject power;
	int isDes=0;
	int isCreat=0;
	float flyspeed;
	GameObject Hurt;
	GameObject Ligt;
	GameObject dart;
	GameObject fire;
	GameObject play;
	Transform mtransform;
	tk2dAnimatedSprite Mani;
	ParticleSystem bulefire;
	CreatItem creatItem;

	void Start ()
	{
		//载入子弹图片
		power=(GameObject)Resources.Load("Bhpower_1");
		Hurt = (GameObject)Resources.Load("ActBreak");
		Ligt = (GameObject)Resources.Load("LightBoom");
		dart = (GameObject)Resources.Load("DartBreak");
		fire = (GameObject)Resources.Load("FireBoom");
		play = GameObject.Find("player");
		Mani = gameObject.GetComponent<tk2dAnimatedSprite>();
		GameObject enmyDead=(GameObject)Resources.Load("EnmyDead");
		bulefire= enmyDead.GetComponent<ParticleSystem>();
		mtransform = transform;
		creatItem = GetComponent<CreatItem>();
		if(creatItem!=null)
		{
			isJY=true;
			// Elites are scaled by 1.2 on x and y, and z is left as it is.
			mtransform.localScale=new Vector3(mtransform.localScale.x * 1.2f,mtransform.localScale.y*1.2f,mtransform.localScale.z);
			Mani.color = MainUi.gcolor;
		}
		Mani.animationCompleteDelegate = TyAnimationComplete;

	}

	void  Update ()
	{
		// This only moves isCreat to 1; no creation clip is started here, so "hn_run" begins when
		// the first clip completes.
		if(isCreat == 0)
		{
				isCreat = 1;
		}
		if(IsSee && !Isact)
		{
			// The x gap is signed, so an enemy already behind the player also triggers.
			if(mtransform.position.x-play.transform.position.x <= 5)//玩家和敌人的距离
			{
				Isact = true;
				//爆开动画
				Mani.Play("hn_act");
				// flyspeed stays 0 until here, so the enemy hangs in place; the value lies between
				// -0.1 and -0.05, which the factor of 50 turns into 2.5 to 5 units per second
				// leftward.
				flyspeed = -0.05f-UnityEngine.Random.Range(0,0.05f);
			}
		}
		
		
		if(isDes == 2)//死亡的速度
		{
			// A dying enemy drifts right at 0.1 × 50 = 5 units per second while its death clip
			// plays.
			mtransform.Translate(dspeed*50*Time.deltaTime,0,0);
		}
		else
		{
			mtransform.Translate(flyspeed*50*Time.deltaTime,0,0);
		}
	}
	void TyAnimationComplete(tk2dAnimatedSprite sprite, int clipId)
	{
		if(isCreat == 1)
		{
			//创生动画结束 切换到飞行动画
			sprite.Play("hn_run");
			isCreat = 2;
		}
		// This runs when the "hn_dead" clip started in InitHurt completes.
		if(isDes == 2)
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
	
	/// <summary>
	/// OnTriggerStay repeats every physics step while the colliders overlap, so each kill branch
	/// checks isDes == 0 to die only once.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.name.Equals("Acttek")){
			if(Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper)
			{
					if(isDes == 0)
					{
						InitHurt(Hurt);
					}
			}
		}else if(other.gameObject.name.Equals("player") &&Player_Sc.Action!=Player_Sc.AC_FLY)
		{
			if(isDes==0)
			{
				if(isJY)
				{
					// Nothing stops this branch after the first hit, so the damage repeats every
					// step of the overlap; with HardLv 1 an elite deals 4 per step and a normal
					// enemy 2.
					Player_Sc.setHurt(2+MainUi.HardLv*2,false);
				}else
				{
					Player_Sc.setHurt(1+MainUi.HardLv,false);
				}
			}
		}else if(other.gameObject.name.Equals("Dragon(Clone)") || other.gameObject.name.Equals("BoDon(Clone)"))
		{
			if(isDes == 0)
			{
				InitHurt(fire);
				GameObject Hurtef=(GameObject)Instantiate(fire,mtransform.position,Hurt.transform.rotation);
				Hurtef.transform.parent = mtransform;
			}
		}else if(other.gameObject.name.Equals("EN_ci(Clone)") && other.tag.Equals("IsBack"))
		{
			if(isDes==0)
			{
				InitHurt(Hurt);//敌人死亡
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("Dart(Clone)") )
		{
			if(isDes==0)
			{
				InitHurt(dart);//敌人死亡
					
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("Lighting(Clone)") && other.tag.Equals("IsBack"))
		{
			if(isDes==0)
			{
				InitHurt(Ligt);//敌人死亡
			}
		}else if(other.gameObject.name.Equals("Sjian(Clone)") )
		{
			if(isDes==0)
			{
				InitHurt(Hurt);//敌人死亡
			}
		}else if(other.gameObject.name.Equals("jian(Clone)") )
		{
			if(isDes==0)
			{
				InitHurt(dart);//敌人死亡
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("jianqi(Clone)") )
		{
			if(isDes==0)
			{
				InitHurt(Hurt);//敌人死亡	
			}
		}else if(other.gameObject.name.Equals("MgFire(Clone)") || other.gameObject.name.Equals("FireEXX(Clone)"))
		{
			if(isDes==0)
			{
				InitHurt(fire);//敌人死亡
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("FireEXX(Clone)") || other.gameObject.name.Equals("MgFireEx(Clone)"))
		{
			if(isDes==0)
			{
				InitHurt(fire);//敌人死亡
			}
		}

	}
	//初始化死亡
	void InitHurt(GameObject what)
	{
		// Setting isDes to 2 makes all later trigger branches skip and switches Update to the
		// death drift.
		isDes = 2;
			Mani.Play ("hn_dead");
		MainUi.addHit();
		GameStatic.R_Ty++;
		if(isJY)
		{
			GameStatic.R_Jy++;
			creatItem.ItemCreat();
		}
		// The hit effect is parented to the enemy, so it follows the drift and is destroyed
		// together with it.
		GameObject Hurtef = (GameObject)Instantiate(what,mtransform.position,Hurt.transform.rotation);
		Hurtef.transform.parent = mtransform;
	}
	void OnBecameVisible()
	{
		IsSee =true;
	}
	void OnBecameInvisible()
	{
		// The object is destroyed only after it has been visible once, so an enemy spawned off
		// screen survives until it comes into view.
		if(IsSee)
		{
			Destroy(gameObject);
		}
	}
}
