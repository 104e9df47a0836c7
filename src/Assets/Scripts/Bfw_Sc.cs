/*
 * Drives one enemy that drifts by the player's speed while on camera and, every 1.5 seconds, plays
 * its attack clip, which spawns a lightning shot on frame 4. Hits found in OnTriggerStay go
 * through SetHurt. Elites, meaning objects that also carry a CreatItem, have hit points; normal
 * enemies die on their first hit. InitHurt sets isDes to 2, starts the death clip and counts the
 * kill. Update then slides the body, and when the death clip ends TyAnimationComplete drops power
 * items, plays the death particles and destroys the object.
 */
using UnityEngine;

public class Bfw_Sc : MonoBehaviour {
	
	private Transform mtransform;
	private bool isJY;
	private bool IsSee;
	private float dspeed=0.1f;		//死亡速度
	/// <summary>
	/// Starting at 0.8 against a limit of 1.5 makes the first attack come 0.7 seconds after the
	/// enemy becomes visible.
	/// </summary>
	private float acttime=0.8f;
	private float actlimt=1.5f;

	private int Hp;
	private GameObject power;
	/// <summary>
	/// 0 while alive, 2 once dying; each hit branch checks it for 0, so a dying enemy takes no
	/// further damage or kill credit.
	/// </summary>
	private int isDes;
	/// <summary>
	/// Goes 0 to 1 on the first Update and 1 to 2 when the first clip ends, which starts the run
	/// loop once.
	/// </summary>
	private int isCreat;
	/// <summary>
	/// 1 while the attack clip plays, which pauses the attack timer until the clip ends.
	/// </summary>
	private int isact;
	private float flyspeed;
	private GameObject Hurt;
	private GameObject Ligt;
	private GameObject dart;
	private GameObject fire;
	private GameObject play;
	private tk2dAnimatedSprite Mani;
	private ParticleSystem bulefire;
	private GameObject bossfire;
	private CreatItem creatItem;
	// Use this for initialization
	void Start () {
		Hp = 40;
		power = Resources.Load("Bhpower_1") as GameObject;
		Hurt = Resources.Load("ActBreak") as GameObject;
		Ligt = Resources.Load("LightBoom") as GameObject;
		dart = Resources.Load("DartBreak") as GameObject;
		fire = Resources.Load("FireBoom") as GameObject;
		bossfire=Resources.Load("Lighting") as GameObject;
		play = GameObject.Find ("player");		
		Mani = this.gameObject.GetComponent<tk2dAnimatedSprite>();
		GameObject enmyDead=Resources.Load("EnmyDead") as GameObject;
		bulefire=enmyDead.GetComponent<ParticleSystem>();
		mtransform = this.transform;
		creatItem=this.GetComponent<CreatItem>();
		if(creatItem){
			isJY=true;
			// Elite health grows by 10 per difficulty level, so HardLv 2 gives 60; normal enemies
			// never read Hp.
			Hp=40+MainUi.HardLv*10;
			mtransform.localScale=new Vector3(mtransform.localScale.x*1.2f,mtransform.localScale.y*1.2f,mtransform.localScale.z);
			Mani.color=MainUi.gcolor;
		}
		Mani.animationCompleteDelegate=TyAnimationComplete;
		Mani.animationEventDelegate=TyAnimationEvent;
	}
	
	// Update is called once per frame
	void Update () {
		if(isCreat==0){isCreat=1;}
		if(IsSee&&isact==0&&isDes==0){				//如果在摄像机可视范围
			// The timer only advances while visible, idle and alive, and it is reset when an
			// attack starts.
			if(acttime>=actlimt){
				Mani.Play("byw_sact");
				acttime=0f;
				isact=1;
			}else{
				acttime+=Time.deltaTime;
			}
		}
		// A dying body slides at a fixed 0.1 * 50 = 5 units per second; a live, visible one moves
		// by Pspeed * 30.
		if (isDes == 2 ) {
			mtransform.Translate (dspeed * 50 * Time.deltaTime,0,0);
		} else if (IsSee) {
			mtransform.Translate (Player_Sc.Pspeed * 30 * Time.deltaTime,0,0);
		}
	}
	/// <summary>
	/// One callback serves every clip: the spawn clip switches to running, the death clip ends the
	/// object, and the attack clip returns to running.
	/// </summary>
	void TyAnimationComplete(tk2dAnimatedSprite sprite, int clipId) {
		if (isCreat == 1) {
			sprite.Play("byw_run");
			isCreat=2;
		}
		if (isDes == 2) {
			if(isJY){
				for(int i=0;i<2;i++){			//生成道具
					Instantiate(power,mtransform.position,power.transform.rotation);			
				}
			}else{
				Instantiate(power,mtransform.position,power.transform.rotation);		//生成道具
			}
			bulefire=Instantiate(bulefire,new Vector3(mtransform.position.x+0.5f,mtransform.position.y,mtransform.position.z),transform.rotation) as ParticleSystem;		//死亡效果
			bulefire.Play();
			Destroy (this.gameObject);       						 //摧毁
		} else if (isact == 1) {
			sprite.Play("byw_run");
			isact=0;
		}
	}
	void TyAnimationEvent(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame fram, int framnum) {
		// Frame 4 of the attack clip releases the shot 1 unit left of and 0.3 below the enemy,
		// with its speed set through Light_Sc.
		if (clip.name.Equals ("byw_sact") && framnum == 4) {
			GameObject exb=Instantiate (bossfire, new Vector3(mtransform.position.x-1,mtransform.position.y-0.3f,0),bossfire.transform.rotation) as GameObject;
			exb.GetComponent<Light_Sc>().setSpeed(0.05f);
		}
	}
	//被击打后执行的方法
	void OnTriggerStay(Collider other)
	{
		// Runs on every physics step of an overlap, so each branch checks isDes to act once; some
		// projectiles are destroyed on contact.
		if (other.gameObject.name.Equals ("Acttek")) {							//角色的大招攻击
			// The big attack only counts during the player's attack or fly action, or while
			// Act_Sc.isSuper is set, which deals a flat 1000.
			if(Player_Sc.Action==Player_Sc.AC_ACTEK||Player_Sc.Action==Player_Sc.AC_FLY||Act_Sc.isSuper){
				if (isDes == 0) {
					if(Act_Sc.isSuper){
						SetHurt(1000,Hurt);
					}else{
						SetHurt(MainInfro.Boom*3,Hurt);								//攻击效果
					}
				}
			}
		} else if (other.gameObject.name.Equals ("player")) {				//碰撞
			// Contact hurts the player unless flying, on each step of the overlap: 1 + HardLv, or
			// double that for elites, e.g. 3 or 6 at HardLv 2.
			if (Player_Sc.Action != Player_Sc.AC_FLY) {
				if (isDes == 0) {
					if(isJY){
						Player_Sc.setHurt(2+MainUi.HardLv*2,false);
					}else{
						Player_Sc.setHurt(1+MainUi.HardLv,false);
					}
				}
			}
		} else if (other.gameObject.name.Equals ("Dragon(Clone)")) {   //龙珠
			if (isDes == 0) {
				SetHurt(MainInfro.Boom*10,fire);
			}
		} else if (other.gameObject.name.Equals ("EN_ci(Clone)")&&other.tag.Equals ("IsBack")) {//刀
			if (isDes == 0) {
				SetHurt(MainInfro.Boom*5,Hurt);
				Destroy(other.gameObject);
			}
		} else if (other.gameObject.name.Equals ("Dart(Clone)")) {			//飞镖
			if (isDes == 0) {
				SetHurt(MainInfro.Boom*3,dart);
				Destroy(other.gameObject);
			}
		} else if (other.gameObject.name.Equals ("Lighting(Clone)")&&other.tag.Equals("IsBack")) {//闪电
			if (isDes == 0) {
				SetHurt(MainInfro.Boom*10,dart);
			}
		} else if (other.gameObject.name.Equals ("BoDon(Clone)")) {   //龙珠
			if (isDes == 0) {
				SetHurt(MainInfro.Boom*5,fire);
			}
		} else if (other.gameObject.name.Equals("Sjian(Clone)")) {					//自身剑魂
			if (isDes == 0) {
				InitHurt (Hurt);
			}
		} else if (other.gameObject.name.Equals ("jian(Clone)")) {					//剑魂反击		
			if (isDes == 0) {
				SetHurt(MainInfro.Boom*3,dart);
				Destroy (other.gameObject);
			}
		} else if (other.gameObject.name.Equals("jianqi(Clone)")) {				//剑柄气
			if (isDes == 0) {
				InitHurt (Hurt);
			}
		}else if (other.gameObject.name.Equals("MgFire(Clone)")) {				//千叶炎
			if (isDes == 0) {
				SetHurt(MainInfro.Boom*3,fire);
				Destroy (other.gameObject);
			}
		} else if (other.gameObject.name.Equals("FireEXX(Clone)") || other.gameObject.name.Equals("MgFireEx(Clone)")) {	//炎术
			if (isDes == 0) {
				SetHurt(MainInfro.Boom*3,fire);
			}
		}
	}

	/// <summary>
	/// Elites subtract the damage and die at 0 or below; normal enemies ignore the amount and die
	/// at once.
	/// </summary>
	void SetHurt(int hurt,GameObject what){		//被击打
		if (isJY) {
			Hp-=hurt;
			if(Hp<=0&&isDes==0){
				InitHurt (what);					//死亡效果
			}
		} else if (isDes == 0) {
			InitHurt (what);					//死亡效果
		}
	}

	/// <summary>
	/// The hit effect is parented to the enemy, so it follows the sliding body and is destroyed
	/// along with it.
	/// </summary>
	void InitHurt(GameObject what){
		isDes=2;
		Mani.Play("byw_dead");
		MainUi.addHit ();
		GameStatic.R_Ty++;
		if(isJY){
			GameStatic.R_Jy++;
			creatItem.ItemCreat();
		}
		GameObject exb=Instantiate (what,mtransform.position, Hurt.transform.rotation) as GameObject;
		exb.transform.parent=mtransform;
	}
	
	void OnBecameVisible() {
		IsSee = true;
	}
	
	/// <summary>
	/// Only an enemy that has been seen is destroyed, so one spawned off camera survives until it
	/// enters and then leaves the view.
	/// </summary>
	void OnBecameInvisible() {
		if (IsSee) {
			Destroy (this.gameObject);
		}
	}
}
