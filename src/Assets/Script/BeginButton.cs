using UnityEngine;

public class BeginButton : MonoBehaviour {
	public GameObject bigmap;
	public GameObject menu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			bigmap.SetActive(true);
			menu.SetActive(false);
			MainInfro.BackSence=1;
		}
	}

	void OnClick()
	{
		bigmap.SetActive(true);
		menu.SetActive(false);
		MainInfro.BackSence=1;
	}




}
