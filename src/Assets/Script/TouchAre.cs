using UnityEngine;

/// <summary>
/// The shown code never reads left or right.
/// </summary>
public class TouchAre : MonoBehaviour {
	public GameObject left;
	public GameObject right;
	// Use this for initialization
	void Start () {
	
	}
}
