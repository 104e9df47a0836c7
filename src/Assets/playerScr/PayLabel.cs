/*
 * Copies MainInfro.GoldNumber into a UI label on every fixed-timestep update.
 */
using UnityEngine;

public class PayLabel : MonoBehaviour {

	public UILabel label;
	void FixedUpdate () {
		label.text=""+MainInfro.GoldNumber;
	}
}
