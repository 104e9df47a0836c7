/*
 * Power pickup that, from spawn, drifts on a random curving path for 0.3 to 0.6 seconds and then
 * homes in on the player each frame. Once homing, contact with the player credits BuleFire,
 * R_power and one MP, sets the player's blue color, resets powertime and destroys the pickup.
 * InitHurt fits a parabola through three points ahead of the spawn point, which MoveEvent steps
 * along.
 */
using UnityEngine;

public class bhpower_1 : MonoBehaviour {
	private float flytime;
	private float flyLimit;
	private float whe;
	
	private float flowtime;
	private bool isflow;
	private bool isAway;
	
	private float bx1;
	private float by1;
	private float bx2;
	private float by2;
	private float bx3;
	private float by3;
	private float a;
	private float b;
	private float c;
	private float bx;
	private float bay;
	private GameObject play;
	
	private float pi;
	private float flyspeed;
	private float vx1;
	private float vy1;
	private float vx;
	private float vy;
	private float sp;
	private float qs;
	private float Q;
	private int rotion;

	private Transform mtransform;

	void Start () {
		mtransform = transform;
		play=GameObject.Find("player");
		// This call runs after mtransform is cached, since the parabola starts from the current
		// position.
		InitHurt();
	}
	
	void Update () {
		if(!isAway){
			GoAway();
		}else{
			flayEvent();
		}
	}

	void OnTriggerStay(Collider other) {
		if(other.gameObject.name.Equals("player")){
			// Contact during the outward drift is ignored, and OnTriggerStay repeats every physics
			// step, so a pickup already touching the player is collected as soon as homing begins.
			if(isAway){
			MainUi.BuleFire++;
			GameStatic.R_power++;
			MainUi.addMp(1f);
			Player_Sc.playcolor = MainUi.bcolor;
			Player_Sc.powertime = 0;
			Destroy(gameObject);
			}
		}
	}
	
	void GoAway(){
		if(flytime==0){
			pi=UnityEngine.Random.Range(1,359)*Mathf.PI/180;
			flyLimit=UnityEngine.Random.Range(0.3f,0.6f);		
			flyspeed=UnityEngine.Random.Range(0.2f,0.25f);
			rotion=UnityEngine.Random.Range(-8,8);
		}else{
			pi += rotion*Mathf.PI*50f*Time.deltaTime/180;
			// The drift steps the same way as in bhpowerSc: the angle turns by rotion degrees per
			// fiftieth of a second, with the player's speed subtracted from x.
			mtransform.Translate((flyspeed*Mathf.Sin(pi)-Player_Sc.Pspeed)*50f*Time.deltaTime,flyspeed*Mathf.Cos(pi)*50f*Time.deltaTime,0);
		}
		flytime+=Time.deltaTime;
		if(flytime>flyLimit){
			isAway=true;
		}
	}
	
	bool MoveEvent(){
		// Advances x at the player's speed and takes y from the parabola; passing bx3 ends the arc
		// by switching to homing.
		if(bx<bx3){
			bx=bx+50f*Player_Sc.Pspeed*Time.deltaTime;
			bay=a*(bx*bx)+b*bx+c;
			mtransform.position=new Vector3(bx,bay,mtransform.position.z);
		}else{
			isAway=true;
		}
		return false;
	}

	void InitHurt(){
		bx1=mtransform.position.x;
		by1=mtransform.position.y;	
		// The end point lies 0.1 + 2·Pspeed·100/7 to the right at the same height, and the
		// midpoint is one unit higher. For example, Pspeed 0.07 gives bx3 = bx1 + 2.1.
		bx3=bx1+0.1f+2*Player_Sc.Pspeed*(100f/7f) ;
		by3=by1;
		bx2=bx1+(bx3-bx1)/2;
		by2=by1+1;
		// Solves y = a·x² + b·x + c through the three points by elimination: b first, then a from
		// the first two points, then c from the first point.
		b=((by1-by3)*(bx1*bx1-bx2*bx2)-(by1-by2)*(bx1*bx1-bx3*bx3))/((bx1-bx3)*(bx1*bx1-bx2*bx2)-(bx1-bx2)*(bx1*bx1-bx3*bx3));
		a=(by1-by2-b*(bx1-bx2))/(bx1*bx1-bx2*bx2);
		c=by1-a*bx1*bx1-b*bx1;
		bx=bx1;
	}
	
	void flayEvent(){
		if(play){//如果主角存在
		vx1=mtransform.position.x-play.transform.position.x;
		vy1=mtransform.position.y-play.transform.position.y;
		if(vx1!=0){
			// As in bhpowerSc, each step has length flyspeed along the line to the player, with
			// the direction flipped and Pspeed added when left of the player.
			Q=vy1/vx1;
			sp=flyspeed;
			qs=sp*sp/(Q*Q+1);
			vx=Mathf.Sqrt(qs);
			vy=vx*Q;
			if(vx1>0 && vy1<=0){
				vx=vx;
			}else if (vy1>0 && vx1<0){
				vx=-vx-Player_Sc.Pspeed;
				vy=-vy;
			}else if (vy1>=0 && vx1>0 ){
				vx=vx;
			}else if(vy1<0 && vx1<0){
				vx=-vx-Player_Sc.Pspeed;
				vy=-vy;
			}
			mtransform.Translate(-vx*50f*Time.deltaTime,-vy*50f*Time.deltaTime,0);
		}else if(vy1<0){
			mtransform.Translate(0,-0.1f,0);
		}else{
			mtransform.Translate(0,0.1f,0);
		}
		}
	}

}
