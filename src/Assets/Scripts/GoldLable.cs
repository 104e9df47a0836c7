using UnityEngine;

public class GoldLable : MonoBehaviour {
	public UILabel label;
	// Use this for initialization
	void Start () 
	{
	}
	
	
	/// <summary>
	/// Reads the static gold count every physics step, so any change to GoldNumber shows without a
	/// callback.
	/// </summary>
	void FixedUpdate () 
	{
		label.text = "" + MainInfro.GoldNumber;
		}
	}
