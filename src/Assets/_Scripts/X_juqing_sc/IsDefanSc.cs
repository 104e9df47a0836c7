/*
 * Shows up to three shield objects from MainUi.isDefan each physics step: at 3 or more all are
 * turned on, at 0 all are turned off.
 */
using UnityEngine;

public class IsDefanSc : MonoBehaviour {
	public GameObject[] Defan;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void FixedUpdate()
	{
		if (MainUi.isDefan >= 3) {
				for (int i = 0; i < 3; i++) {
						if (Defan [i].activeSelf == false) {
								Defan [i].SetActive (true);
						}
				}
		} else if (MainUi.isDefan >= 2) {
				// At 2 and 1 only the highest remaining element is hidden and the others are left
				// as they are, so a count falling 3, 2, 1 hides them one at a time.
				if (Defan [2].activeSelf == true) {
						Defan [2].SetActive (false);
				}
		} else if (MainUi.isDefan >= 1) {
				if (Defan [1].activeSelf == true) {
						Defan [1].SetActive (false);
				}
		} else if (MainUi.isDefan == 0) {
				for (int i = 0; i < 3; i++) {
						if (Defan [i].activeSelf == true) {
								Defan [i].SetActive (false);
						}
				}
		}
	}
}
