/*
 * Opens the pay panel on a tap if it isn't already active.
 */
using UnityEngine;

public class TopUpButton : MonoBehaviour {
	public GameObject pay;
	void OnClick()

	{
		if (!pay.activeSelf)
		{
			pay.SetActive(true);
		}
	}
}
