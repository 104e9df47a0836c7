using UnityEngine;

public class QuitButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
		// Escape also covers the Android back button in Unity.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	
	}

	void OnClick()
	{
		Application.Quit();
	}
}
