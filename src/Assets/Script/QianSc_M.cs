/*
 * Destroys the object when it leaves view, but only after it was seen.
 */
using UnityEngine;

public class QianSc_M : MonoBehaviour {

	private float whe;
	private bool visable;

	void OnBecameVisible(){
		visable = true;
	}
	
	void OnBecameInvisible(){
		if (visable) {
				Destroy(gameObject);
		}
	}

}
