/*
 * Drives a walker enemy that moves left at flyspeed and, once visible, stops every 1.5 seconds to
 * play its attack clip. When that clip ends, creatAct fans out five EN_ci projectiles. A hit runs
 * InitHurt, which fits a parabola from the current spot, through a peak 1 unit higher, to a
 * landing point further right set by player speed. Update then calls MoveEvent each frame to move
 * the body along that arc. When the death clip ends, items and particles are spawned and the
 * object is destroyed; kills are counted under R_Lr.
 */
using UnityEngine;

public class Wgd_Sc : MonoBehaviour {

	private Transform mtransform;
	private bool isJY;
	private bool IsSee;		
	private bool Isact;
	private bool isLeft;
	private float dspeed=0.1f;		//死亡速度
	private float flyspeed=-0.01f;
	/// <summary>
	/// Starting at 1.3 against a limit of 1.5 makes the first attack come 0.2 seconds after the
	/// enemy becomes visible.
	/// </summary>
	private float actTime=1.3f;
	private float actLimt=1.5f;
	private GameObject power;
	private int isDes;
	/// <summary>
	/// 0 while walking, 1 during the attack clip, 2 once dying; any value other than 0 stops both
	/// the attack timer and the walk.
	/// </summary>
	private int action;
	private int isCreat;
	private GameObject Hurt;
	private GameObject Ligt;
	private GameObject dart;
	private GameObject fire;		
	private GameObject play;
	private GameObject ci;
	/// <summary>
	/// The start, peak and landing points of the death arc; a, b and c are its coefficients, and bx
	/// and bay hold the current point on it.
	/// </summary>
	private float bx1,by1;   				//死亡回归点
	private float bx2,by2;
	private float bx3,by3;
	private float a,b,c;
	private float bx,bay;
	private tk2dAnimatedSprite Mani;
	private ParticleSystem bulefire;
	private CreatItem creatItem;

	// Use this for initialization
	void Start () {
		power = Resources.Load("Bhpower_1") as GameObject;
		Hurt = Resources.Load("ActBreak") as GameObject;
		Ligt = Resources.Load("LightBoom") as GameObject;
		dart = Resources.Load("DartBreak") as GameObject;
		fire = Resources.Load("FireBoom") as GameObject;
		ci =Resources.Load("EN_ci") as GameObject;
		play = GameObject.Find ("player");		
		Mani = this.gameObject.GetComponent<tk2dAnimatedSprite>();
		GameObject enmyDead=Resources.Load("EnmyDead") as GameObject;
		bulefire=enmyDead.GetComponent<ParticleSystem>();
		mtransform = this.transform;
		creatItem=this.GetComponent<CreatItem>();
		if(creatItem){
			isJY=true;
			mtransform.localScale=new Vector3(mtransform.localScale.x*1.2f,mtransform.localScale.y*1.2f,mtransform.localScale.z);
			Mani.color=MainUi.gcolor;
		}
		Mani.animationCompleteDelegate=TyAnimationComplete;
	}
	void Update () {
		if(isCreat==0){
			isCreat=1;
		}
		if(IsSee&&action==0){
			// The timer is only reset when the attack clip completes, so the wait runs from the
			// end of one attack to the start of the next.
			if(actTime>=actLimt){
				action=1;
				Mani.Play("wgd_sact");
			}else{
				actTime+=Time.deltaTime;
			}                     
		}
		if (isDes==2 ) {
			MoveEvent();
		}else if(action==0){		
			// Moves at -0.01 * 50 = -0.5 units per second, and stops while the attack clip plays.
			mtransform.Translate  (flyspeed*50*Time.deltaTime,0, 0);  		//这里是游侠行走的方向和快慢
		}
	}

	void TyAnimationComplete(tk2dAnimatedSprite sprite, int clipId) {
		if (isCreat == 1) {
			sprite.Play("wgd_run");
			isCreat=2;
		}
		if (isDes==2 ) {
			if(isJY){
				for(int i=0;i<2;i++){			
					Instantiate(power,mtransform.position,power.transform.rotation);			//生成道具
				}
			}else{
				Instantiate(power,mtransform.position,power.transform.rotation);		
			}
			bulefire=Instantiate(bulefire,new Vector3(mtransform.position.x+0.5f,mtransform.position.y,mtransform.position.z),mtransform.rotation) as ParticleSystem;		//死亡效果
			bulefire.Play();	
			Destroy (this.gameObject);       						 //摧毁
		}
		else if(action==1){
			creatAct();
			action=0;
			actTime=0f;
			sprite.Play("wgd_run");
		}
	}
	/// <summary>
	/// All five clones start at the enemy's position; -45 * (i - 1) rotates them by 45, 0, -45, -90
	/// and -135 degrees about z.
	/// </summary>
	void creatAct(){
		for (int i=0; i<5; i++) {
			GameObject g=Instantiate(ci,new Vector3(mtransform.position.x,mtransform.position.y,0),ci.transform.rotation) as GameObject;
			g.transform.Rotate(0f,0f,-45*(i-1));
			g.GetComponent<CI_SC>().setRan(false);
			tk2dSprite sp=g.GetComponent<tk2dSprite>();
			sp.SetSprite(136);
			// A negative x scale mirrors the sprite horizontally.
			sp.scale=new Vector3(-3,3,1);
		}
	}
	//被击打后执行的方法
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name.Equals ("Acttek")) {							//角色的大招攻击
			if(Player_Sc.Action==Player_Sc.AC_ACTEK||Player_Sc.Action==Player_Sc.AC_FLY||Act_Sc.isSuper){
				if (isDes == 0) {
					InitHurt (Hurt);                     //攻击效果
				}
			}
		} else if (other.gameObject.name.Equals ("player")) {				//碰撞
			if (Player_Sc.Action != Player_Sc.AC_FLY) {
				if (isDes == 0) {
					if(isJY){
						Player_Sc.setHurt(2+MainUi.HardLv*2,false);
					}else{
						Player_Sc.setHurt(1+MainUi.HardLv,false);
					}
				}
			}
		} else if (other.gameObject.name.Equals ("Dragon(Clone)")||other.gameObject.name.Equals ("BoDon(Clone)")) {   //龙珠
			if (isDes == 0) {
				InitHurt (fire);
				GameObject exb=Instantiate (fire,mtransform.position, Hurt.transform.rotation) as GameObject;
				exb.transform.parent=mtransform;
			}
		} else if (other.gameObject.name.Equals ("EN_ci(Clone)")&&other.tag.Equals ("IsBack")) {//刀
			if (isDes == 0) {
				InitHurt(Hurt);
				Destroy(other.gameObject);
			}
		} else if (other.gameObject.name.Equals ("Dart(Clone)")) {			//飞镖
			if (isDes == 0) {
				InitHurt(dart);
				Destroy(other.gameObject);
			}
		} else if (other.gameObject.name.Equals ("Lighting(Clone)")&&other.tag.Equals("IsBack")) {//闪电
		    if (isDes == 0) {
				InitHurt(Ligt);
			}
		} else if (other.gameObject.name.Equals ("jian(Clone)")) {					//剑魂反击		
			if (isDes == 0) {
				InitHurt (dart);
				Destroy (other.gameObject);
			}
		} else if (other.gameObject.name.Equals("MgFire(Clone)")) {				//千叶炎
			if (isDes == 0) {
				InitHurt (fire);
				Destroy (other.gameObject);
			}
		} else if (other.gameObject.name.Equals("jianqi(Clone)")) {				//剑柄气
			if (isDes == 0) {
				InitHurt (Hurt);
			}
		} else if (other.gameObject.name.Equals("Sjian(Clone)")) {					//自身剑魂
			if (isDes == 0) {
				InitHurt (Hurt);
			}
		} else if (other.gameObject.name.Equals("FireEXX(Clone)") || other.gameObject.name.Equals("MgFireEx(Clone)")) {	//炎术
			if (isDes == 0) {
				InitHurt (fire);
			}
		}
	}

	/// <summary>
	/// Advances x by 60 * Pspeed per second, places y on the parabola, and stops once bx reaches
	/// bx3, where the body rests until the death clip ends. It returns false, and Update ignores
	/// the result.
	/// </summary>
	bool MoveEvent(){
		if(bx<bx3){				//如果X轴小于第三个点
			bx=bx+60*Player_Sc.Pspeed*Time.deltaTime;   //X 自动增加，增加速度根据角色速度调整
			bay=a*(bx*bx)+b*bx+c;							//Y坐标
			mtransform.position=new Vector3 (bx,bay,mtransform.position.z);	   //表达式
		}
		return false;
	}

	void InitHurt(GameObject what){
		bx1 = mtransform.position.x;
		by1 = mtransform.position.y;
		// The arc width scales with player speed: at Pspeed 0.07, bx3 = bx1 + 0.1 + 2.0 = bx1 +
		// 2.1, and the peak sits at bx1 + 1.05.
		bx3=bx1+0.1f+2*Player_Sc.Pspeed* (100f/7f);              //角色扫刀最大距离
		by3=by1;
		bx2 = bx1+(bx3-bx1)/2;
		by2 = by1 + 1;
		// Solves the three-point system for y = a x² + b x + c. The denominators stay non-zero
		// while the three x values differ, which holds for any non-negative Pspeed because bx3 is
		// then at least 0.1 past bx1.
		b=((by1-by3)*(bx1*bx1-bx2*bx2)-(by1-by2)*(bx1*bx1-bx3*bx3))/((bx1-bx3)*(bx1*bx1-bx2*bx2)-(bx1-bx2)*(bx1*bx1-bx3*bx3));
		a=(by1-by2-b*(bx1-bx2))/(bx1*bx1-bx2*bx2);
		c=by1-a*bx1*bx1-b*bx1;
		// The arc starts at the current spot, so the body does not jump.
		bx=bx1;
		Mani.Play("wgd_dead");
		isDes=2;
		// Setting action to 2 stops the attack timer and the walk, so only MoveEvent moves the
		// body from here on.
		action=2;
		MainUi.addHit ();
		GameStatic.R_Lr++;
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
	
	void OnBecameInvisible() {
		if (IsSee) {
			Destroy (this.gameObject);
		}
	}
}
