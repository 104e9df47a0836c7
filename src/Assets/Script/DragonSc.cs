/*
 * Moves a dragon rightward, first at the player's speed and then slightly faster, and destroys it
 * once it is 7.3 units ahead of the camera.
 */
using UnityEngine;

public class DragonSc : MonoBehaviour {

	private float curtime;
	private float whe;
	
	private GameObject Cam;
	private GameObject player;

	private Transform mytransform;

	void Start () {
		Cam=GameObject.Find("Main Camera");
		player=GameObject.Find("player");
		mytransform = transform;
	}

	void Update () {
		if(curtime<=4f){
			if(mytransform.position.x>=player.transform.position.x){
				gameObject.transform.Translate(Player_Sc.Pspeed*50f*Time.deltaTime,0,0);
				curtime += Time.deltaTime;
				return;
			}
		}
		whe=Cam.transform.position.x-gameObject.transform.position.x;
		// This check is skipped for the first four seconds unless the dragon is left of the
		// player.
		if(whe<=-7.3){
			MainUi.DrangonNumber--;
			Destroy(gameObject);
		}
		mytransform.Translate((Player_Sc.Pspeed+0.1f)*50f*Time.deltaTime,0,0);
		curtime += Time.deltaTime;
	}
}
