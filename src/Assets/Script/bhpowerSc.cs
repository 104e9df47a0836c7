/*
 * Blue power pickup. While Player_Sc.isXi is set, it drifts on a random curving path for 0.3 to
 * 0.6 seconds and then homes toward the player each frame. On its first contact with the player it
 * swaps in a blue fire effect, sets the player's color and resets powertime. It then adds to
 * BuleFire, R_power and MP before destroying itself.
 */
using UnityEngine;

public class bhpowerSc : MonoBehaviour {
	public int rawcount;
	public int colcount;
	private int colcur;
	private int rawcur;
	private bool isCreat=true;
	public int fps=5;
	private float curtime;

	private float flytime;
	private float flyLimit;
	private float flowtime;
	private bool isDes;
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

	public GameObject bulefire;
	public GameObject firepower;

	private bool visable ;

	void Start () {
		play=GameObject.Find("player");
		int whe=Random.Range(0,10);
	}

	void Update () {
		if(Player_Sc.isXi){
			if(!isAway){
				GoAway();
			}else{
				flayEvent();
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name.Equals("player")){
			// Destroy is deferred to the end of the frame, so this flag stops a second trigger in
			// the same frame from crediting the pickup twice.
			if(!isDes){
				isDes=true;
				Destroy(firepower);
				Instantiate(bulefire,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
				Player_Sc.playcolor = MainUi.bcolor;
				Player_Sc.powertime = 0;
				MainUi.BuleFire++;
				GameStatic.R_power ++;
				MainUi.addMp(1f);
				
				Destroy(gameObject);
			}
		}
	}

	void GoAway(){
		if(flytime==0){
			// The start angle is 1 to 358 degrees in radians, and the turn rate is -8 to 7 degrees
			// per fiftieth of a second, since integer Range excludes its top value.
			pi=UnityEngine.Random.Range(1,359)*Mathf.PI/180;
			flyLimit=UnityEngine.Random.Range(0.3f,0.6f);		
			flyspeed=UnityEngine.Random.Range(0.2f,0.25f);
			rotion=UnityEngine.Random.Range(-8,8);
		}else{
			pi += rotion*Mathf.PI*50f*Time.deltaTime/180;
			// Sine drives x and cosine drives y, and subtracting Pspeed also shifts the pickup
			// left by the player's speed. The 50f factor turns per-step speeds into per-second
			// motion.
			transform.Translate((flyspeed*Mathf.Sin(pi)-Player_Sc.Pspeed)*50f*Time.deltaTime,flyspeed*Mathf.Cos(pi)*50f*Time.deltaTime,0);
		}
		flytime+=Time.deltaTime;
		if(flytime>flyLimit){
			isAway=true;
		}
	}

	void flayEvent(){
		if(play){//如果主角存在
		vx1=transform.position.x-play.transform.position.x;
		vy1=transform.position.y-play.transform.position.y;
		if(vx1!=0){
			// Q is the slope from player to pickup, and vx = sp/sqrt(Q²+1) keeps each step at
			// length flyspeed. For example, flyspeed 0.2 with offset (3,4) gives Q 1.333, vx 0.12
			// and vy 0.16, so the pickup moves by (-0.12, -0.16) toward the player.
			Q=vy1/vx1;
			sp=flyspeed;
			qs=sp*sp/(Q*Q+1);
			vx=Mathf.Sqrt(qs);
			vy=vx*Q;
			if(vx1>0 && vy1<=0){
				vx=vx;
			}else if (vy1>0 && vx1<0){
				// Left of the player the direction is flipped, and Pspeed is added so the pickup
				// also gains the player's speed.
				vx=-vx-Player_Sc.Pspeed;
				vy=-vy;
			}else if (vy1>=0 && vx1>0 ){
				vx=vx;
			}else if(vy1<0 && vx1<0){
				vx=-vx-Player_Sc.Pspeed;
				vy=-vy;
			}
			transform.Translate(-vx*50f*Time.deltaTime,-vy*50f*Time.deltaTime,0);
		}else if(vy1<0){
			transform.Translate(0,-0.1f,0);
		}else{
			transform.Translate(0,0.1f,0);
		}
		}
	}

	void OnBecameInvisible(){
		if (visable && !isDes) {
			Destroy (gameObject);
		}
	}

}
