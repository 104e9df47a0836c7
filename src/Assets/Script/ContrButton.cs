using UnityEngine;

public class ContrButton : MonoBehaviour {

	public GameObject ob1;

	void OnClick()
	{
		if (ob1.transform.parent.gameObject.name=="Act")
		{
			SendToAndroid.Instance.Send(SendToAndroid.Instance.AttackBtn);
		}
		else if (ob1.transform.parent.gameObject.name=="Jump")
		{
			SendToAndroid.Instance.Send(SendToAndroid.Instance.JumpBtn);
		}

		if (ob1.activeSelf)
		{
			ob1.SetActive(false);
		}
	}
}
