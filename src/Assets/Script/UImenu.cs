/*
 * On start, shows the big map instead of the menu when MainInfro.BackSence is 1.
 */
using UnityEngine;

public class UImenu : MonoBehaviour {
	public GameObject bigmap;
	public GameObject menu;
	// Use this for initialization
	void Start () {
		if (MainInfro.BackSence==1)
		{
			menu.SetActive(false);
			bigmap.SetActive(true);
		}
	}

}
