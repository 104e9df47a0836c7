using UnityEngine;

/// <summary>
/// Only holds the Dragon and SkillAction references set in the Inspector. No logic runs here.
/// </summary>
public class playSkill : MonoBehaviour {
	public GameObject Dragon;
	public GameObject SkillAction;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
