/*
 * Runs an enemy that stays dormant until it is seen, then wakes when it is within 4.5 units of the
 * player along x and starts its LR_zou clip. Only after waking do its triggers count: contact
 * hurts the player, and player attacks kill it through SetHurt and InitHurt, which also computes a
 * parabolic death arc from the current position. While dead, Update moves it along that arc, and
 * the end of the death clip spawns pickups and a particle burst and destroys it. Leaving the
 * camera after having been enabled destroys it.
 */
using UnityEngine;

public class EnamyInter {
	public static int isDes=0;
}
public class LR_SC : MonoBehaviour {

	private bool isJY=false;
	private bool Isact=false;
	private GameObject power;
	private int isDes=0;
	private float flyspeed=-0.02f;
	private GameObject Hurt;
	private GameObject Dart;
	private GameObject Fire;
	private GameObject Ligt;
	private GameObject play;
	private bool isLeft=false;
	private Transform mtransform;
	private Rigidbody mrigidbody;
	/// <summary>
	/// Death arc coefficients and position, set in InitHurt rather than Start.
	/// </summary>
	private float bx1,by1,bx2,by2,bx3,by3,a,b,c,bx,bay;
	private tk2dAnimatedSprite Mani;
	private ParticleSystem bulefire;
	private int Hp;
	private CreatItem creatItem;
	

	void Start () {
		power = Resources.Load("Bhpower_1") as GameObject;
		Hurt=Resources.Load("ActBreak") as GameObject;
		Ligt=Resources.Load("LightBoom") as GameObject;
		Dart=Resources.Load("DartBreak")as GameObject;
		Fire=Resources.Load("FireBoom")as GameObject;
		Mani=gameObject.GetComponent<tk2dAnimatedSprite>();
		GameObject enmyDead=Resources.Load("EnmyDead")as GameObject;
		play=GameObject.Find("player");
		bulefire=enmyDead.GetComponent<ParticleSystem>();
		mtransform=transform;
		mrigidbody=rigidbody;
		creatItem=GetComponent<CreatItem>();
		// CreatItem marks an elite with 1.2x size and the shared elite tint; Hp starts at 0, so
		// its first SetHurt already leaves it at zero or below.
		if(creatItem)  {
			isJY=true;
			Hp=0;
			mtransform.localScale=new Vector3(mtransform.localScale.x*1.2f,mtransform.localScale.y*1.2f,mtransform.localScale.z);
			Mani.color =MainUi.gcolor;
		}
		Mani.animationCompleteDelegate= LrAnimationComplete;
		Mani.Play("LR_creat");
		// Disabled until OnBecameVisible, so Update, the wake check and the arc all wait until the
		// enemy reaches the screen.
		enabled=false;
	}
	void Update () {
		if(!Isact)
		{
			// The test is signed, so it also passes once the enemy is level with or behind the
			// player.
			if(mtransform.position.x-play.transform.position.x<=4.5f)//进入了攻击范围
			{
				Isact=true;
				Mani.Play("LR_zou");
				if(isLeft)
				{
					if(mtransform.position.x-play.transform.position.x>0)
					{
						mtransform.Rotate(0,180,0);
						isLeft=false;
					}
				}
			}
		}
		if(isDes==2)
		{
			MoveEvent();
		}
	}
	void LrAnimationComplete(tk2dAnimatedSprite sprite, int clipId)
	{
		// Only completion of the death clip acts here; finishing LR_creat or LR_zou does nothing.
		// An elite drops two pickups and others drop one.
		if(isDes==2)
		{
			if(isJY)
			{
				for(int i=0;i<2;i++)
				{
					GameObject bubbleClone=Instantiate(power,mtransform.position, power.transform.rotation) as GameObject;
				}
			}
			else
			{
				GameObject bubbleClone=Instantiate(power,mtransform.position, power.transform.rotation) as GameObject;
			}
			bulefire=Instantiate (bulefire,new Vector3(mtransform.position.x+0.5f,mtransform.position.y,mtransform.position.z),transform.rotation) as ParticleSystem;
			bulefire.Play();
			Destroy(gameObject);
		}
	}
	void OnTriggerStay(Collider other) 
	{
		// Triggers are ignored until the wake check in Update has passed, and every branch checks
		// isDes so a dying enemy neither takes hits nor deals contact damage.
		if(Isact)
		{
		if (other.gameObject.name.Equals ("Acttek")) {
			if (Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper) //战士虚空
			{
				if(isDes==0)
				{		
					if(Act_Sc.isSuper)
						SetHurt(1000,Hurt);
					else
						SetHurt(MainInfro.Boom*3,Hurt);
				}
			}
		}
		
		else if (other.gameObject.name.Equals("player") )
		{
			if(Player_Sc.Action!=Player_Sc.AC_FLY)//碰到了主角，造成伤害
			{
				if(isDes==0)
				{
					if(isJY)
					{
						Player_Sc.setHurt(2+MainUi.HardLv*2,false);
					}
					else
						Player_Sc.setHurt(1+MainUi.HardLv,false);
				}
			}
		} 
		else if (other.gameObject.name.Equals("Dragon(Clone)")) //玩家大技能伤害
		{
			if(isDes==0)
				SetHurt(MainInfro.Boom*10,Fire);
		} 
		else if (other.gameObject.name.Equals("EN_ci(Clone)")&&other.tag.Equals("IsBack")) //被反弹回来的刺造成伤害
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*5,Hurt);
				Destroy(other.gameObject);
			}
		} 
		else if (other.gameObject.name.Equals("Dart(Clone)")) //玩家飞刀伤害
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*3,Dart);
				Destroy(other.gameObject);
			}
		}
		else if (other.gameObject.name.Equals("Lighting(Clone)")&&other.tag.Equals("IsBack")) //玩家闪电伤害
		{
			// Lightning and the BoDon shot stay alive after hitting here, unlike darts, jian and
			// MgFire.
			if(isDes==0)
				SetHurt(MainInfro.Boom*10,Ligt);
		}
		else if (other.gameObject.name.Equals("BoDon(Clone)")) //玩家飞镖小计能伤害
		{
			if(isDes==0)
				SetHurt(MainInfro.Boom*5,Fire);
		}
		else if (other.gameObject.name.Equals("Sjian(Clone)")) //战士被动技能伤害
		{
			if(isDes==0)
				SetHurt(MainInfro.Boom*5,Hurt);
		}
		else if (other.gameObject.name.Equals("jian(Clone)")) //战士攻击伤害
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*3,Dart);
				Destroy(other.gameObject);
			}
		}
		else if (other.gameObject.name.Equals("MgFire(Clone)")) //医生攻击伤害
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*3,Fire);
				Destroy(other.gameObject);
			}
		}
		else if (other.gameObject.name.Equals("jianqi(Clone)")) //战士大技能伤害
		{
			if(isDes==0)
			{
				SetHurt(MainInfro.Boom*3,Hurt);
			}
		}
		else if (other.gameObject.name.Equals("FireEXX(Clone)")||other.gameObject.name.Equals("MgFireEx(Clone)")) //医生大技能伤害
		{
			if(isDes==0)
				SetHurt(MainInfro.Boom*3,Fire);
		}
		}
	}
	bool MoveEvent()
	{
		if(bx<bx3)//路径
		{
			// The advance is 50*Pspeed per second: at Pspeed 0.07 and 0.02 s frames that is 0.07
			// units, about 30 frames across a 2.1-unit arc.
			bx=bx+50*Player_Sc.Pspeed*Time.deltaTime;
			bay =a*(bx*bx)+b*bx+c;
			mtransform.position=new Vector3(bx,bay,mtransform.position.z);
		}
		return false;
	}

	void SetHurt(int hurt,GameObject what)
	{
		// Elite Hp is reduced first; non-elites die on the first hit while isDes is 0.
		if(isJY)
		{
			Hp-=hurt;
			if(Hp<=0&&isDes==0)
			{
				InitHurt(what);
			}
		}
		else if(isDes==0)
			 InitHurt(what);
	}
	void InitHurt(GameObject what)
	{
		// The arc starts where the enemy is at death: it lands 0.1+2*Pspeed*100/7 ahead (2.1 at
		// Pspeed 0.07), peaks one unit up at the midpoint, and a, b and c solve y = a*x*x + b*x +
		// c through those three points.
		bx1=mtransform.position.x;
		by1=mtransform.position.y;
		bx3=bx1+0.1f+2*Player_Sc.Pspeed*(100f/7f);//抛出后的落地点
		by3=by1;
		bx2=bx1+(bx3-bx1)/2;//控制点
		by2=by1+1;
		b=((by1 - by3) * (bx1 * bx1 - bx2 * bx2) - (by1 - by2) * (bx1 * bx1 - bx3 * bx3)) / ((bx1 - bx3) * (bx1 * bx1 - bx2 * bx2) - (bx1 - bx2) * (bx1 * bx1 - bx3 * bx3));
		a=(by1 - by2 - b * (bx1 - bx2)) / (bx1 * bx1 - bx2 * bx2);
		c=by1 - a * bx1 * bx1 - b * bx1;
		
		bx=bx1;
		// isDes 2 starts the arc in Update and sends the next clip completion into the death
		// branch.
		Mani.Play("LR_dead");
		isDes=2;
		MainUi.addHit();
		GameStatic.R_Lr++;
		if(isJY)
		{
			GameStatic.R_Jy++;
			creatItem.ItemCreat();
		}
		// The effect is parented to the enemy so it rides the arc.
		GameObject explosion=Instantiate(what,mtransform.position,Hurt.transform.rotation)as GameObject;
		explosion.transform.parent=mtransform;	
	}
	void OnBecameVisible() {
		// Enables Update; the flag also records that the enemy has been seen.
		enabled=true;	
		
	}
	void OnBecameInvisible() {
		// Uses enabled as the seen flag, so an enemy that has stayed off-screen since it spawned
		// is kept.
		if (enabled)
			Destroy(gameObject);
	}
}
