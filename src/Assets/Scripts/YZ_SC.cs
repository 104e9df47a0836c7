/*
 * Controls a stationary enemy that, once on screen, plays an attack clip again and again and
 * spawns the Ci prefab each time that clip ends. When it dies it flies along a parabola before
 * bursting. Start disables Update and OnBecameVisible enables it, so the attack timer runs only
 * after the enemy has been seen. Hits in OnTriggerStay pass through SetHurt to InitHurt, which set
 * isDes to 2; Update then runs MoveEvent. When the death clip completes, pickups and particles are
 * spawned and the object is destroyed. A CreatItem component marks an elite, which attacks more
 * often, is larger and tinted, hurts more and drops two pickups.
 */
using UnityEngine;
using System;

public class YZ_SC : MonoBehaviour
{
	bool isJY = false;
	public GameObject Ci;//创建词怪物
	GameObject power;
	float whe;
	int isDes=0;
	float actime=0;//攻击时间
	float acLimit=2;
	bool isAct=false;
	GameObject Hurt;
	GameObject Dart;
	GameObject Ligh;
	GameObject Fire;
	/// <summary>
	/// These are the start, apex and landing points of the death arc.
	/// </summary>
	float bx1,by1,bx2,by2,bx3,by3;//方程参数
	float a,b,c,bx,bay;//方程参数
	Transform mtransform;
	tk2dAnimatedSprite Mani;
	ParticleSystem bulefire;
	int Hp;//精英怪物持有生命值
	CreatItem creatItem;

	void Start ()
	{
		//载入子弹图片
		power=(GameObject)Resources.Load("Bhpower_1");
		Hurt = (GameObject)Resources.Load("ActBreak");
		Ligh = (GameObject)Resources.Load("LightBoom");
		Dart = (GameObject)Resources.Load("DartBreak");
		Fire = (GameObject)Resources.Load("FireBoom");
		Mani=gameObject.GetComponent<tk2dAnimatedSprite>();
		GameObject enmyDead=(GameObject)Resources.Load("EnmyDead");
		bulefire = enmyDead.GetComponent<ParticleSystem>();
		mtransform = transform;
		bx1=mtransform.position.x;
		by1=mtransform.position.y;
		// The landing point lies ahead of the start by 0.1 + 2 × Pspeed × 60/4.2; for example,
		// Pspeed 0.1 gives about 0.1 + 2.86 = 2.96 units.
		bx3=bx1+0.1f+2.0f*Player_Sc.Pspeed*(60/4.2f);
		by3=by1;
		// The apex sits midway in x and 1 unit above the start, and the landing is at the start
		// height, so the arc is symmetric.
		bx2=bx1+(bx3-bx1)/2.0f;
		by2=by1+1.0f;
		// Solves y = a x² + b x + c through the three points: b comes first by eliminating a
		// between the two point differences, then a, then c from the start point.
		b=((by1-by3)*(bx1*bx1-bx2*bx2)-(by1-by2)*(bx1*bx1-bx3*bx3))/((bx1-bx3)*(bx1*bx1-bx2*bx2)-(bx1-bx2)*(bx1*bx1-bx3*bx3));
		a=(by1-by2-b*(bx1-bx2))/(bx1*bx1-bx2*bx2);
		c=by1-a*bx1*bx1-b*bx1;
		bx=bx1;
		creatItem = GetComponent<CreatItem>();
		if(creatItem!=null)
		{
			acLimit = 0.8f;
			isJY=true;
			Hp=0;
			mtransform.localScale=new Vector3(mtransform.localScale.x * 1.2f,mtransform.localScale.y*1.2f,mtransform.localScale.z);
			Mani.color = MainUi.gcolor;
		}
		// Truncation sets the first wait: the normal limit of 2 stays 2, so the first Update
		// attacks at once, while the elite limit of 0.8 becomes 0, so the elite's first attack
		// waits 0.8 seconds.
		actime = (int)acLimit;
		Mani.animationCompleteDelegate = YzAnimationComplete;
		// Update stays off until OnBecameVisible enables it, and OnBecameInvisible uses the same
		// flag to tell whether the enemy has been seen.
		enabled = false;
		
	}

	void  Update ()
	{
		// The timer counts only while no attack clip is running and the enemy is not dying; the
		// animation callback clears isAct again.
		if(!isAct&&isDes!=2)//攻击时
		{
			if(actime>=acLimit)
			{
				Mani.Play("YZ_act");
				isAct =true;//攻击动画
				actime=0;
			}else
			{
				actime+=Time.deltaTime;
			}
		}
		if(isDes == 2)//死亡抛物线
		{
			MoveEvent();
		}
	}
	void YzAnimationComplete(tk2dAnimatedSprite sprite, int clipId)
	{
		// This check comes first and returns early, so a completing death clip never also spawns
		// Ci.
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
			bulefire=(ParticleSystem)Instantiate(bulefire,new Vector3(mtransform.position.x+0.5f,mtransform.position.y,mtransform.position.z),transform.rotation);
			bulefire.Play();
			Destroy(gameObject);
			return;
		}
		if(isAct)
		{
			isAct=false;//返回原状
			// Ci spawns 0.5 units left of and 0.3 units above the enemy, and it keeps the prefab's
			// own z.
			Instantiate(Ci,new Vector3(mtransform.position.x-0.5f,mtransform.position.y+0.3f,Ci.transform.position.z),Ci.transform.rotation);
			Mani.Play("YZ_no");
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
				SetHurt(MainInfro.Boom*10,Fire);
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
				SetHurt(MainInfro.Boom*3,Dart);
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("Lighting(Clone)") && other.tag.Equals("IsBack"))
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*10,Ligh);
			}
		}else if(other.gameObject.name.Equals("BoDon(Clone)") )
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*5,Fire);
			}
		}else if(other.gameObject.name.Equals("jian(Clone)") )
		{
			if(isDes==0){
				SetHurt(MainInfro.Boom*3,Dart);
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("MgFire(Clone)") )
		{
			if(isDes==0){
				SetHurt(MainInfro.Boom*3,Fire);
				Destroy(other.gameObject);
			}
		}else if(other.gameObject.name.Equals("jianqi(Clone)") )
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*3,Hurt);
			}
		}else if(other.gameObject.name.Equals("Sjian(Clone)") )
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*5,Hurt);
			}
		}else if(other.gameObject.name.Equals("FireEXX(Clone)") || other.gameObject.name.Equals("MgFireEx(Clone)"))
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*3,Fire);
			}
		}
		
	}
	/// <summary>
	/// Hp starts at 0, so elites also die on the first hit.
	/// </summary>
	void SetHurt(int  hurt,GameObject what)
	{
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
		// The death clip replaces any attack clip in progress; with isDes at 2, Update skips the
		// attack timer and runs the arc instead.
		Mani.Play("YZ_deadc");
		isDes=2;
		
		MainUi.addHit();
		GameStatic.R_Lr++;
		if(isJY)
		{
			GameStatic.R_Jy++;
			creatItem.ItemCreat();
		}
		GameObject Hurtef=(GameObject)Instantiate(what,mtransform.position,Hurt.transform.rotation);
		Hurtef.transform.parent=mtransform;
	}
	//死亡抛物线
	bool MoveEvent()
	{
		if(bx<bx3)
		{
			// x advances 40 × Pspeed units per second, which is 4 units for Pspeed 0.1, so the
			// 2.96-unit arc takes about 0.74 seconds; the check comes before the step, so the last
			// frame may pass bx3 slightly, after which the enemy stops.
			bx=bx+40*Player_Sc.Pspeed*Time.deltaTime;
			bay=a*(bx*bx)+b*bx+c;
			mtransform.position=new Vector3(bx,bay,mtransform.position.z);
		}
		return false;
	}
	void OnBecameVisible()
	{
		enabled = true;
	}
	void OnBecameInvisible()
	{
		// enabled becomes true in OnBecameVisible, so an enemy that has never been seen is not
		// destroyed here.
		if(enabled)
		{
			Destroy(gameObject);
		}
	}
}
