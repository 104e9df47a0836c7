using UnityEngine;

public class DartSc : MonoBehaviour {
	public GameObject boom;
	private Transform mtransform;
	public enum What{
		Dart,
		Bodo
	}
	public What what;
	// Use this for initialization
	void Start () {
		mtransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
        mtransform.Translate((0.1f + Player_Sc.Pspeed) * 50 * Time.deltaTime, 0, 0);
	}
}
