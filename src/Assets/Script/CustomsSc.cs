/*
 * On a tap, sets the game mode from style, stores the next scene and resets HardLv to 1. It then
 * swaps itself for the Preload object.
 */
using UnityEngine;
public class CustomsSc : MonoBehaviour {
	private int nextSence;
	private AsyncOperation async = null; 
	public enum Style
	{
		Custom,
		Shengcun,

	}

	public Style style=Style.Custom;
	public GameObject Preload;
	// Use this for initialization
	void Start () {
		
	}
	

	void OnClick()
	{

		if (style==Style.Custom)
		{
			MainInfro.GameModel = MainValue.MODE_RENWU;
		}
		else if(style==Style.Shengcun)
		{
			MainInfro.GameModel=MainValue.MODE_SHENGCUN;
		}
		nextSence=MainInfro.NextSence();
		MainInfro.Sence=nextSence;
		MainUi.HardLv=1;
		Preload.SetActive(true);
		gameObject.SetActive(false);


	}
	
	

}
