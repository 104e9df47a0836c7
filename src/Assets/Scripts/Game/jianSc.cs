/*
 * Moves a shot along its own x at (0.1 + Player_Sc.Pspeed) * 50 units a second; SetInit sets a
 * vertical speed and its rate of change, both doubled. The shot is destroyed when it leaves view,
 * once it has been seen.
 */
using UnityEngine;

public class jianSc : MonoBehaviour {
	private Transform mtransform;
	private float speedY = 0;
	private float addY = 0;
	private bool visable;

	void Start () {
		mtransform = transform;
	}

	public void SetInit(float a, float b)
	{
		speedY = a;
		addY = b;
	}
	
	void Update () {
		mtransform.Translate((0.1f + Player_Sc.Pspeed) * 50 * Time.deltaTime, speedY * 2 * Time.deltaTime, 0);
		speedY += addY * 2 * Time.deltaTime;
	}

	void OnBecameVisible(){
		visable = true;
	}

	void OnBecameInvisible(){
		if (visable) {
			Destroy(gameObject);
		}
	}
}
