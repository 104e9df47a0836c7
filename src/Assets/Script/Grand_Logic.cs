/*
 * Destroys the object when it leaves view after having been seen once, and lowers MainUi.G_count
 * to match.
 */
using UnityEngine;

public class Grand_Logic : MonoBehaviour {
	private float sclx;
	private float scly;
	private int number;
	private int what;
	private bool visable;
	private Camera cam;

	void OnBecameVisible(){
		visable = true;
	}

	void OnBecameInvisible(){
		if (visable) {
			MainUi.G_count--;
			Destroy(gameObject);
			enabled = false;
		}
	}

}
