using UnityEngine;

public class NearSence : MonoBehaviour {
	public float width;
	private GameObject cam;
	private float whe;

	// Use this for initialization
	void Start () {
		cam = GameObject.Find ("Main Camera");
	}
	
	// Update is called once per frame
	void LateUpdate () {
		whe = cam.transform.position.x - this.gameObject.transform.position.x;
		// This wraps a tile forward by two widths. With width 20 and the object at 0, a camera at
		// 20 moves it to 40.
		if(whe >= width)
		{
			transform.position = new Vector3(transform.position.x + width * 2,transform.position.y,transform.position.z);
		}
	}
}
