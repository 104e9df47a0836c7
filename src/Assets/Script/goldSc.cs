using UnityEngine;

public class goldSc : MonoBehaviour {
	private float whe;
	private float flowtime;
	private bool isDes;
	private GameObject play;
	private bool isvis;

	private float vx1;
	private float vy1;
	private float vx;
	private float vy;
	private float sp;
	private float qs;
	private float Q;
	
	void Start () {
		play=GameObject.Find("player");
	}

	void Update () {
		HighAction();
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name.Equals("player") && !isDes){
			// isDes blocks a second pickup if another trigger arrives before Destroy takes effect
			// at the end of the frame.
			isDes=true;
			MainUi.addMp(0.1f);
			GameStatic.R_gold++;
			play.GetComponent<Player_Sc>().GoldAdd();
			Destroy(gameObject);
		}
	}
	
	void HighAction(){
		if(Player_Sc.isXi && play){
			vx1=transform.position.x-play.transform.position.x;
			vy1=transform.position.y-play.transform.position.y;
			// Attraction only applies when the coin is within 2 units horizontally of the player.
			if(Mathf.Abs(vx1)<=2){
			if(vx1!=0){
				// The slope splits speed 0.2 so vx²+vy²=0.04 with vx positive, e.g. vx1=1, vy1=1
				// gives vx≈vy≈0.141.
				Q=vy1/vx1;
				sp=0.2f;
				qs=sp*sp/(Q*Q+1);
				vx=Mathf.Sqrt(qs);
				vy=vx*Q;
				if(vx1>0 && vy1<=0){
					vx=vx;
				}else if (vy1>=0 && vx1<0){
					// Negating the components makes (vx,vy) point along the offset, so the
					// negative Translate pulls the coin toward the player.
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
				transform.Translate(0,0.1f,0);
			}else{
				transform.Translate(0,-0.1f,0);
			}
			}
		}
	}

	void OnBecameVisible(){
		isvis = true;
	}
	
	void OnBecameInvisible(){
		// isvis stops a coin spawned off-screen from being destroyed before it was ever seen.
		if (isvis) {
			Destroy(gameObject);
		}
	}

}
