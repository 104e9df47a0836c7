/*
 * Moves this object two widths forward along x once the main camera is at least one width to its
 * right, checked after each frame's updates.
 */
using UnityEngine;

public class UpBackGround_Sc : MonoBehaviour {
	private GameObject cam;
	private float whe;
	public float width;

	void Start () {
		cam = GameObject.Find("Main Camera");
	}

	void LateUpdate() {
		whe = cam.transform.position.x - gameObject.transform.position.x;
		// Example: with width 10 and the object at x 0, a camera at x 10 sends the object to x 20.
		if(whe >= width) {
			transform.position = new Vector3(
					transform.position.x + width * 2,
					transform.position.y,
					transform.position.z
				);
		}
	}
}
