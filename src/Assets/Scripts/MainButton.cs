using UnityEngine;

public class MainButton : MonoBehaviour {
	public 	GameObject[] Pan;
	public	GameObject MainPanel;
	public	GameObject CancelPanel;
	GameObject buttonMenu;
	/// <summary>
	/// Static, so shared by every MainButton; while true, OnClick does nothing.
	/// </summary>
	public	static bool isPanelSee = false;
	// Use this for initialization
	void Start () {
		buttonMenu = GameObject.Find ("BigMapButton");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick () {
		if(!isPanelSee){
			MainPanel.SetActive (true);
			
			
			
			isPanelSee = true;		
		}
		
		
	}
	
	
	
	
}
