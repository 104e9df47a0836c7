/*
 * Flies an object along a parabola from its start: the end is 0.1 + 2*Pspeed*100/7 ahead and 1 up,
 * with a peak 1.5 above the start at the midpoint. Start fits y = a*x² + b*x + c through those
 * three points once; Update steps x at 50*Pspeed per second and reads y off the curve until x
 * passes the end.
 */
using UnityEngine;

public class PaoWuXian : MonoBehaviour {

	private float bx1,by1,bx2,by2,bx3,by3,a,b,c,bx,bay;
	// Use this for initialization
	void Start () {
		bx1 = transform.position.x;
		by1 = transform.position.y;
		bx3 = bx1 + 0.1f + 2*Player_Sc.Pspeed*(100f/7);
		by3 = by1 + 1;
		bx2 = bx1 + (bx3-bx1)/2;
		by2 = by1 + 1.5f;
		b = ((by1 - by3) * (bx1 * bx1 - bx2 * bx2) - (by1 - by2) * (bx1 * bx1 - bx3 * bx3)) / ((bx1- bx3) * (bx1 * bx1 - bx2 * bx2) - (bx1 - bx2) * (bx1 * bx1 - bx3 * bx3));
		a = ((by1 - by2) - b * (bx1 - bx2)) / (bx1 * bx1 - bx2 * bx2);
		c = by1 - a * bx1 * bx1 - b * bx1;
		bx = bx1;
	}
	
	// Update is called once per frame
	void Update () {
		MoveEvent ();
	}
	
	
	
	private void MoveEvent()
	{
		// <= lets one more step run when bx lands exactly on bx3, so the object can end slightly
		// past it.
		if(bx <= bx3){
			bx = bx + 50 * Player_Sc.Pspeed * Time.deltaTime;
			bay = a * (bx * bx) + b * bx + c;
			transform.position = new Vector3(bx,bay,transform.position.z);
		}
	}
}
