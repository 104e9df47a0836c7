using UnityEngine;

public class ActvitSc : MonoBehaviour {
	public float Activtime;
	private float timecount;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(timecount>=Activtime){
			gameObject.SetActive(false);
			timecount = 0;
		}else{
			timecount+=Time.deltaTime;
		}
	}
}
