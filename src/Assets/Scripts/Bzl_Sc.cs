/*
 * Runs one enemy that waits until it is seen and close to the player, then walks toward the player
 * and dies in a single arcing hop when hit. Start loads the effect and pickup prefabs and sets up
 * the elite variant when a CreatItem is attached. Update handles activation and movement.
 * OnTriggerStay routes each kind of hit through SetHurt to InitHurt, which fixes a parabola for
 * the death hop. When the death clip ends, the animation callback spawns pickups and a particle
 * burst and destroys the object.
 */
using UnityEngine;

public class Bzl_Sc : MonoBehaviour
{
		/// <summary>
		/// Set when a CreatItem component is present; that variant is scaled 1.2x and tinted, hurts
		/// the player more, drops two power pickups instead of one and creates an item on death.
		/// </summary>
		bool isJY = false;
		GameObject power;
		bool IsSee, Isact;
		/// <summary>
		/// isDes is 0 while alive and 2 once killed. isCreat goes from 0 to 1 on the first Update
		/// and from 1 to 2 at the first clip completion, so the run clip is started only once.
		/// </summary>
		int isDes, isCreat;
		GameObject Hurt, Dart, Fire, Ligt, play;
		bool isLeft;
		Transform mtransform;
		/// <summary>
		/// Start, apex and landing points of the death hop. a, b and c are the coefficients of y =
		/// a*x*x + b*x + c through those points, and bx is the current x along the curve.
		/// </summary>
		float bx1, by1, bx2, by2, bx3, by3;
		float a, b, c, bx, bay;
		float flyspeed;
		tk2dAnimatedSprite Mani;
		ParticleSystem bulefire;
		int Hp;
		CreatItem creatItem;
		// Use this for initialization
		void Start ()
		{
				power = (GameObject)Resources.Load ("Bhpower_1");
				Hurt = (GameObject)Resources.Load ("ActBreak");
				Ligt = (GameObject)Resources.Load ("LightBoom");
				Dart = (GameObject)Resources.Load ("DartBreak");
				Fire = (GameObject)Resources.Load ("FireBoom");
				Mani = gameObject.GetComponent<tk2dAnimatedSprite> ();
				GameObject enmyDead = (GameObject)Resources.Load ("EnmyDead");
				play = GameObject.Find ("player");
				bulefire = enmyDead.GetComponent<ParticleSystem> ();
				mtransform = transform;
				creatItem = GetComponent<CreatItem> ();
				if (creatItem) {
						isJY = true;
						isCreat = 0;
						// Because Hp starts at 0, any hit with positive damage takes it to 0 or
						// below in SetHurt, so the first such hit kills.
						Hp = 0;
						mtransform.localScale = new Vector3 (mtransform.localScale.x * 1.2f, mtransform.localScale.y * 1.2f, mtransform.localScale.z);
						Mani.color = MainUi.gcolor;
				}
				
				// A single callback handles both the switch to the run clip after spawning and the
				// cleanup after the death clip.
				Mani.animationCompleteDelegate = LrAnimationComplete;
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (isCreat == 0) {
						isCreat = 1;
				}
				if (IsSee && !Isact) {
						// Activation happens once the enemy is at most 5 units to the right of the
						// player, or anywhere to its left. After that flyspeed is -0.02, which the
						// move step scales to -1 unit per second.
						if (mtransform.position.x - play.transform.position.x <= 5f) {
								Isact = true;
								Mani.Play ("bzl_act");
								flyspeed = -0.02f;
								// A G_L trigger may have turned the enemy around. If it now stands
								// to the right of the player, it turns back so that its local
								// negative x points at the player again.
								if (isLeft) {
										if (mtransform.position.x - play.transform.position.x > 0) {
												mtransform.Rotate (0, 180, 0);
												isLeft = false;
										}
								}
						}	
				}
				if (isDes == 2) {
						MoveEvent ();
				} else {
						// flyspeed stays 0 until activation, so the enemy does not move before
						// then. Translate works in local space, so each 180-degree turn reverses
						// the world direction.
						mtransform.Translate (flyspeed * 50f * Time.deltaTime, 0, 0);
				}
		}
	
		void LrAnimationComplete (tk2dAnimatedSprite sprite, int clipId)
		{
				// This branch runs when the death clip completes. The object is destroyed here and
				// not in InitHurt, so the death animation and the hop can play out first.
				if (isDes == 2) {
						if (isJY) {
								for (int i = 0; i < 2; i++) {
										Instantiate (power, mtransform.position, power.transform.rotation);
								}
						} else {
								Instantiate (power, mtransform.position, power.transform.rotation);
						}
						bulefire = (ParticleSystem)Instantiate (bulefire, new Vector3 (mtransform.position.x + 0.5f, mtransform.position.y, mtransform.position.z), transform.rotation);
						bulefire.Play ();
						Destroy (gameObject);
				}
				if (isCreat == 1) {
						Mani.Play ("bzl_run");
						isCreat = 2;
				}
		}
	
		void OnTriggerStay (Collider other)
		{
				// OnTriggerStay runs on every physics step while the colliders overlap. For that
				// reason each branch checks isDes == 0, so a dead enemy neither takes nor deals
				// further hits.
				if (other.gameObject.name.Equals ("Acttek")) {
						if (Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper) {
				
								if (isDes == 0) {
										if (Act_Sc.isSuper) {
												SetHurt (1000, Hurt);
										} else {
												SetHurt (MainInfro.Boom * 3, Hurt);
												
										}
								}
						}
				} else if (other.gameObject.name.Equals ("player")) {
						if (Player_Sc.Action != Player_Sc.AC_FLY) {
								if (isDes == 0) {
										if (isJY) {
												// For example, with HardLv 1 the elite variant deals
												// 4 and the normal one deals 2.
												Player_Sc.setHurt (2 + MainUi.HardLv * 2, false);
										} else {
												Player_Sc.setHurt (1 + MainUi.HardLv, false);
										}
								}
						}
				}
						
				//玩家使用道具 -火车
				else if (other.gameObject.name.Equals ("Dragon(Clone)")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 10, Fire);
						}
				} else if (other.gameObject.name.Equals ("EN_ci(Clone)") && other.tag.Equals ("IsBack")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 5, Hurt);
								Destroy (other.gameObject);
						}
				} else if (other.gameObject.name.Equals ("Dart(Clone)")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 3, Dart);
								Destroy (other.gameObject);
						}
				}
				//玩家捡镖
				else if (other.gameObject.name.Equals ("G_L(Clone)")) {
						// A G_L trigger turns the enemy around only once, and only before it has
						// activated.
						if (!isLeft) {
								if (!Isact) {
										isLeft = true;
										mtransform.Rotate (0, 180, 0);
								}
						}
				}
				
				//闪电
				else if (other.gameObject.name.Equals ("Lighting(Clone)") && other.tag.Equals ("IsBack")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 10, Ligt);
						}
				} else if (other.gameObject.name.Equals ("BoDon(Clone)")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 5, Fire);
						}
				} else if (other.gameObject.name.Equals ("Sjian(Clone)")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 5, Hurt);
						}
				} else if (other.gameObject.name.Equals ("jian(Clone)")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 3, Dart);
								Destroy (other.gameObject);
						}
				} else if (other.gameObject.name.Equals ("MgFire(Clone)")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 3, Fire);
								Destroy (other.gameObject);
						}
				} else if (other.gameObject.name.Equals ("jianqi(Clone)")) {
						if (isDes == 0) {
								// This hit calls InitHurt directly, so it kills even the elite
								// variant without touching Hp.
								InitHurt (Hurt);
						}
				} else if (other.gameObject.name.Equals ("FireEXX(Clone)") || other.gameObject.name.Equals ("MgFireEx(Clone)")) {

						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 3, Fire);
						}
				}
		}

		bool MoveEvent ()
		{
				// x advances at 60 * Pspeed units per second. Once bx reaches bx3, the position
				// stops changing until the death clip ends. The returned value is always false and
				// the caller ignores it.
				if (bx < bx3) {
						bx = bx + 5f * 12 * Player_Sc.Pspeed * Time.deltaTime;
						bay = a * (bx * bx) + b * bx + c;
						mtransform.position = new Vector3 (bx, bay, mtransform.position.z);
				}	

				return false;
		}

		void SetHurt (int hurt, GameObject what)
		{
				// For the elite variant, damage is subtracted from Hp. For the normal variant, any
				// hit kills.
				if (isJY) {
						Hp -= hurt;
						if (Hp <= 0) {
								if (isDes == 0) {
										InitHurt (what);
								}
						}
				} else {
						if (isDes == 0) {
								InitHurt (what);
						}
				}
		}
		void InitHurt (GameObject what)
		{
				bx1 = mtransform.position.x;
				by1 = mtransform.position.y;
				// The landing point is 0.1 + 2 * Pspeed * 100/7 to the right. For example, Pspeed
				// 0.07 gives 2.1, an apex 1.05 along and 1 unit up, and a landing at the start
				// height.
				bx3 = bx1 + 0.1f + 2f * Player_Sc.Pspeed * (100f/7f);
				by3 = by1;
				bx2 = bx1 + (bx3 - bx1) / 2f;
				by2 = by1 + 1f;
				// Solves the three-point system for b, then a, then c. All three points have
				// distinct x values because the span is at least 0.1 whenever Pspeed is not
				// negative.
				b = ((by1 - by3) * (bx1 * bx1 - bx2 * bx2) - (by1 - by2) * (bx1 * bx1 - bx3 * bx3)) / ((bx1 - bx3) * (bx1 * bx1 - bx2 * bx2) - (bx1 - bx2) * (bx1 * bx1 - bx3 * bx3));
				a = (by1 - by2 - b * (bx1 - bx2)) / (bx1 * bx1 - bx2 * bx2);
				c = by1 - a * bx1 * bx1 - b * bx1;
				bx = bx1;
				Mani.Play ("bzl_dead");
				isDes = 2;
				
				MainUi.addHit ();
				GameStatic.R_Lr++;
				if (isJY) {
						GameStatic.R_Jy++;
						creatItem.ItemCreat ();
				}
				// The effect is parented to the enemy so it rides along the hop. Its rotation
				// always comes from the ActBreak prefab, whichever effect is spawned.
				GameObject explosion = (GameObject)Instantiate (what, mtransform.position, Hurt.transform.rotation);
				explosion.transform.parent = mtransform;
		}

		void OnBecameVisible ()
		{
				IsSee = true;
		}
	
		void OnBecameInvisible ()
		{
				// The enemy is removed on leaving the view only after it has once been visible, so
				// one spawned off-screen survives until it first appears.
				if (IsSee) {
						Destroy (gameObject);
				}
		}
	
}
