/*
 * On click, stores a string chosen from the what option unless it is cancel, then always hides the
 * pay object.
 */
using UnityEngine;

public class PayButton : MonoBehaviour {
    
	public enum What
	{
		six,five,ten,cancel
	}
	
	private string wich;
	
	public What what = What.five;
	public GameObject pay;
	
	void OnClick()
	{
		if(what != What.cancel)
		{
			if(what == What.ten) wich = "10";
			else if(what == What.six) wich = "6";
			else if(what != What.five) wich = "5";
		}
		 
		 pay.SetActive(false); 	
	}
}
