/*
 * Moves a shot along its own x at (0.1 + Player_Sc.Pspeed) * 50 units a second. The shot is
 * destroyed once it has covered setFar's distance, if that is positive, or when it leaves view
 * after being seen.
 */
using UnityEngine;

public class jianqiSc : MonoBehaviour {
	private Transform mtransform;
	private float far = 0;
	private float flyfar = 0;
	private bool visable;

	void Start () {
		mtransform = transform;
	}

	public void setFar(float f)
	{
		far = f;
	}
	
	void Update () {
		float step = (0.1f + Player_Sc.Pspeed) * 50 * Time.deltaTime;
		mtransform.Translate(step, 0, 0);
		flyfar += step;
		if (far > 0 && flyfar >= far)
		{
			Destroy(gameObject);
		}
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
