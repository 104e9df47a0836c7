/*
 * Destroys its own GameObject when any condition turned on by its public flags is met: a timer
 * reaching TimeLimit, the camera-to-object distance on x or y leaving a band, a collision with an
 * object named "DesLine", or the renderer going out of view. The checks run independently in
 * Update, FixedUpdate and the engine callbacks, so whichever fires first removes the object.
 */
using UnityEngine;

public class DestorySc : MonoBehaviour {

	public bool isX,isY,isTime,isDisVisable,isBecomeDis,isCollision;
	public float DesX1,DesX2,DesY1,DesY2,TimeLimit;
	private GameObject cam;
	private float DesTime;
	private float Sub_x,Sub_y;
	private bool visable = false;
	// Use this for initialization
	void Start () {
		cam = GameObject.Find ("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
		if(isTime == true)
		{
			// DesTime counts up from 0, so a TimeLimit of 0 destroys on the first frame.
			if(DesTime >= TimeLimit)
			{
				Destroy(gameObject);
			}
			else 
			{
				DesTime = DesTime + Time.deltaTime;
			}
		}
	}
	
	void FixedUpdate()
	{
		if(isX == true)
		{
			// Sub_x is camera minus object, positive once the object is left of the camera; DesX1
			// is the upper bound and DesX2 the lower, e.g. 10 and -10 remove it once it is 10
			// units behind or ahead.
			Sub_x = cam.transform.position.x - gameObject.transform.position.x;
			if( Sub_x >= DesX1 || Sub_x <= DesX2)
			{
				Destroy(gameObject);
			}
		}
		if(isY == true)
		{
			Sub_y = cam.transform.position.y - gameObject.transform.position.y;
			if( Sub_y >= DesY1 || Sub_y <= DesY2)
			{
				Destroy(gameObject);
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if( isCollision == true && collision.gameObject.name.Equals("DesLine"))
		{
			Destroy(gameObject);
		}
	}
    
	void OnBecameVisible() {
        visable = true;
    }

    void OnBecameInvisible() {
		if(isDisVisable == true)
		{
        	Destroy(gameObject);
		}
		// Unlike isDisVisable, this path only fires while the component is enabled, so disabling
		// the script turns it off.
		if(isBecomeDis == true && this.enabled == true)
		{
			Destroy(gameObject);
		}
    }
}
