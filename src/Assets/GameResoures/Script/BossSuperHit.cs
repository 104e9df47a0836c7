using UnityEngine;

public class BossSuperHit : MonoBehaviour
{

		private float showtime;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (showtime >= 2) {
						showtime = 0;
						MainUi.MP = 0;
						Player_Sc.isAct = true;
						gameObject.SetActive (false);
				} else {
						showtime += Time.deltaTime;
				}
		}
}
