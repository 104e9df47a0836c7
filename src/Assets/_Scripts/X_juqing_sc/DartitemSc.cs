/*
 * Moves a pickup along a parabola from where it spawns and applies one effect when an object named
 * "player" touches it. InitHurt fits y = a*x² + b*x + c through three points: the start, a peak 2
 * above the midpoint, and an end 1 above the start whose distance grows with Player_Sc.Pspeed.
 * MoveEvent then advances x each frame and reads y off that curve until x reaches the end. On
 * contact the effect picked by what runs, the shan prefab is spawned, the score rises and the
 * pickup destroys itself.
 */
using UnityEngine;

public class DartitemSc : MonoBehaviour {
	public GameObject shan;
	private Transform mtransform;

	/// <summary>
	/// Effect code read in OnTriggerEnter: 1 adds 5 darts, 2 heals one HP through setHurt, 3 starts
	/// flight unless fire run is on, 4 sets MP to 30, 5 turns on coin attraction; any other value
	/// only scores and spawns.
	/// </summary>
	public int what;
	private float pi;
	float flyspeed;
	private float vx1, vy1, vx, vy, sp, qs, Q;
	private float bx1, by1, bx2, by2, bx3, by3, a, b, c, bx, bay;
	// Use this for initialization
	void Start () {
		mtransform = transform;
		InitHurt();
	}
	
	void Update () {
	
		MoveEvent ();
	
	}


	
	private void InitHurt()
	{	
		bx1 = mtransform.position.x;
		by1 = mtransform.position.y;
		// At Pspeed 0.055 the reach is 3*0.055*100/7 ≈ 2.357, so bx3 ≈ bx1 + 2.457; the 0.1 keeps
		// the three x values distinct even when Pspeed is 0.
		bx3 = bx1 + 0.1f + 3*Player_Sc.Pspeed*(100f/7);
		by3 = by1 + 1;
		bx2 = bx1 + (bx3-bx1)/2;
		by2 = by1 + 2;
		// Solves the three-point system by elimination: b from the differences of points 2 and 3
		// against point 1, then a from b, then c from point 1.
		b = ((by1 - by3) * (bx1 * bx1 - bx2 * bx2) - (by1 - by2) * (bx1 * bx1 - bx3 * bx3)) / ((bx1- bx3) * (bx1 * bx1 - bx2 * bx2) - (bx1 - bx2) * (bx1 * bx1 - bx3 * bx3));
		a = ((by1 - by2) - b * (bx1 - bx2)) / (bx1 * bx1 - bx2 * bx2);
		c = by1 - a * bx1 * bx1 - b * bx1;
		bx = bx1;
	}
	
	private bool MoveEvent()
	{
		if(bx < bx3){
			// Step is 50*Pspeed per second (2.75 units/s at Pspeed 0.055), so the 2.46-unit flight
			// takes about 0.9 s; the last step may pass bx3, and the object then stops where it
			// landed.
			bx = bx + 50 * Player_Sc.Pspeed * Time.deltaTime;
			bay = a * (bx * bx) + b * bx + c;
			mtransform.position = new Vector3(bx,bay,mtransform.position.z);
		}
		return false;
		
	}

	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name.Equals("player")) {
				
				if (what == 1) {
					MainUi.DartCount += 5;
				} else if (what == 2) {
					Player_Sc.setHurt (1, true);	
				} else if (what == 3) {
					if (Player_Sc.isFireRun == false) {
						Player_Sc.Action = Player_Sc.AC_FLY;
					}
				} else if (what == 4) {
					MainUi.MP = 30;
				} else if (what == 5) {
					Player_Sc.isXi = true;
				}

				Instantiate (shan, new Vector3 (transform.position.x, transform.position.y, transform.position.z), shan.transform.rotation);
				GameStatic.R_addItem++;
				// R_addItem is raised before scoring, so the bonus uses the new count: a count of
				// 3 after the increment adds 100*(3+1) = 400.
				MainUi.Scour += 100 * (GameStatic.R_addItem + 1);
				Destroy (gameObject);
		}
	}
}
