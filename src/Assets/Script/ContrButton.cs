/*
 * Sends an attack or jump signal to SendToAndroid, chosen by the hint's parent name, then hides
 * that hint if it is shown.
 */
using UnityEngine;

public class ContrButton : MonoBehaviour {

	public GameObject hint;

	void OnClick()
	{
		if (hint.transform.parent.gameObject.name=="Act")
		{
			SendToAndroid.Instance.Send(SendToAndroid.Instance.AttackBtn);
		}
		else if (hint.transform.parent.gameObject.name=="Jump")
		{
			SendToAndroid.Instance.Send(SendToAndroid.Instance.JumpBtn);
		}

		if (hint.activeSelf)
		{
			hint.SetActive(false);
		}
	}
}
