/*
 * Shows one of six help panels at a time for a tutorial step and records the step in
 * MainInfro.is_New_Player. HelpStep first hides all six, then for steps 0 to 5 activates the
 * matching panel. Step 6 shows none, saves the step to PlayerPrefs and sets MainUi.isGameStar, and
 * any other value only hides everything.
 */
using UnityEngine;
public class HelpMainSc : MonoBehaviour {

	public GameObject Help_Num1;
	public GameObject Help_Num2;
	public GameObject Help_Num3;
	public GameObject Help_Num4;
	public GameObject Help_Num5;
	public GameObject Help_Num6;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	void SetStep(int step)
	{
		HelpStep(step);
	}
	
	void DisableAll()
	{
		Help_Num1.SetActive(false);
		Help_Num2.SetActive(false);
		Help_Num3.SetActive(false);
		Help_Num4.SetActive(false);
		Help_Num5.SetActive(false);
		Help_Num6.SetActive(false);
	}
	
	public void HelpStep(int step)
	{
		DisableAll();
		switch(step)
		{
			case 0:
				Help_Num1.SetActive(true);
				MainInfro.is_New_Player=step;
				break;
			case 1:
				Help_Num2.SetActive(true);
				MainInfro.is_New_Player=step;
				break;
			case 2:
				Help_Num3.SetActive(true);
				MainInfro.is_New_Player=step;
				break;
			case 3:
				Help_Num4.SetActive(true);
				MainInfro.is_New_Player=step;
				break;
			case 4:
				Help_Num5.SetActive(true);
				MainInfro.is_New_Player=step;
				break;
			case 5:
				Help_Num6.SetActive(true);
				MainInfro.is_New_Player=step;
				break;
			// Only this last step is written to PlayerPrefs; earlier steps are kept in memory
			// only.
			case 6:
				MainInfro.is_New_Player=step;
				PlayerPrefs.SetInt(MainValue.NEW_PLAYER,MainInfro.is_New_Player);
				MainUi.isGameStar=true;
				break;
		}
		
	}
}
