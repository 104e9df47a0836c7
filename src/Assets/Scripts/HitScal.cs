/*
 * Shows the current hit combo from MainUi.HitCount. A count of zero clears the label and hides
 * both sprites, while any rise updates the label, shows the sprites and starts a fill sweep.
 */
using UnityEngine;

public class HitScal : MonoBehaviour {
	public float TimeLimit;
	
	private float timecount;
	private int count;
	private bool isScale;
	public UILabel label;
	public UISprite hitzi;
	public UISprite hithen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()

	{
		if (MainUi.HitCount == 0) {

						count = MainUi.HitCount;
						label.text = string.Empty;
						hitzi.gameObject.SetActive (false);
						hithen.gameObject.SetActive (false);
				}
		else if (MainUi.HitCount > count) {
						Animo ();

						count = MainUi.HitCount;
						label.text = count + "";
						if (!hitzi.gameObject.activeSelf) {

								hitzi.gameObject.SetActive (true);
						}
						if (!hithen.gameObject.activeSelf)
								hithen.gameObject.SetActive (true);
				}
		if (isScale == true) {
						
						// The fill climbs from 0 to 1 over TimeLimit seconds: with TimeLimit 0.5,
						// after 0.25 s both sprites are half filled. At the limit the sweep stops
						// and keeps its last fill until the next hit.
						if (timecount >= TimeLimit) {
								timecount = 0;
								isScale = false;
						} else {
								timecount += Time.deltaTime;
								if(hithen.gameObject.activeSelf)
								{
								hithen.fillAmount = timecount / TimeLimit;
								hitzi.fillAmount = timecount / TimeLimit;

								}
				}
				
		}
		}
	void Animo ()
	{
			isScale = true;
	}

	
}
