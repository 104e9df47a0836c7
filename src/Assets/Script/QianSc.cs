/*
 * Scrolls a foreground object left at 0.6 times player speed and destroys it 7.3 units left of the
 * camera.
 */
using UnityEngine;

public class QianSc : MonoBehaviour {

	private float whe;
	private GameObject cam;

	void Start () {
		cam=GameObject.Find("Main Camera");
	}

	void Update () {
		whe=cam.transform.position.x-gameObject.transform.position.x;
		if(whe>=7.3){
			Destroy(gameObject);
		}
		transform.Translate(-Player_Sc.Pspeed*0.6f*50f*Time.deltaTime,0,0);
	}
}
