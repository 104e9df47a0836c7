/*
 * Runs one stationary enemy that attacks on a timer. Each time its attack clip finishes, it spawns
 * an EN_shi object beside itself. Start fixes the death-hop parabola at the spawn position and
 * sets up the elite variant when a CreatItem is present. OnTriggerStay routes hits through SetHurt
 * to InitHurt, after which Update moves the enemy along the parabola. When the death clip ends,
 * the animation callback spawns pickups and a particle burst and destroys the object.
 */
using UnityEngine;

public class Ysc_Sc : MonoBehaviour
{
		/// <summary>
		/// Set when a CreatItem component is present. That variant attacks every 0.8 seconds
		/// instead of 2, deals more contact damage and drops extra rewards.
		/// </summary>
		bool isJY = false;
		GameObject power;
		float whe;
		int isDes;
		float actime;
		bool isAct;
		GameObject Ci, Hurt, Dart, Ligh, Fire;
		float bx1, by1, bx2, by2, bx3, by3;
		float a, b, c, bx, bay;
		Transform mtransform;
		tk2dAnimatedSprite Mani;
		ParticleSystem bulefire;
		int Hp;
		bool isvis;
		CreatItem creatItem;
		/// <summary>
		/// Seconds between attacks; Start changes it to 0.8 for the elite variant.
		/// </summary>
		private float acLimit = 2f;
	
		// Use this for initialization
		void Start ()
		{
				power = (GameObject)Resources.Load ("Bhpower_1");
				Hurt = (GameObject)Resources.Load ("ActBreak");
				Ligh = (GameObject)Resources.Load ("LightBoom");
				Dart = (GameObject)Resources.Load ("DartBreak");
				Fire = (GameObject)Resources.Load ("FireBoom");
				Ci = (GameObject)Resources.Load ("EN_shi");
				Mani = gameObject.GetComponent<tk2dAnimatedSprite> ();
				GameObject enmyDead = (GameObject)Resources.Load ("EnmyDead");
				bulefire = enmyDead.GetComponent<ParticleSystem> ();
				mtransform = transform;
				// The hop is computed here, at spawn. Nothing in this class moves the enemy while
				// it is alive, so the hop starts from where it was placed, using the Pspeed value
				// current at spawn.
				bx1 = mtransform.position.x;
				by1 = mtransform.position.y;
				bx3 = bx1 + 0.1f + 2f * Player_Sc.Pspeed * (100f/7f);
				by3 = by1;
				bx2 = bx1 + (bx3 - bx1) / 2f;
				by2 = by1 + 1f;
				// Solves for the coefficients of the parabola through the start point, the apex 1
				// unit up at mid-span, and the landing point at the start height.
				b = ((by1 - by3) * (bx1 * bx1 - bx2 * bx2) - (by1 - by2) * (bx1 * bx1 - bx3 * bx3)) / ((bx1 - bx3) * (bx1 * bx1 - bx2 * bx2) - (bx1 - bx2) * (bx1 * bx1 - bx3 * bx3));
				a = (by1 - by2 - b * (bx1 - bx2)) / (bx1 * bx1 - bx2 * bx2);
				c = by1 - a * bx1 * bx1 - b * bx1;
				bx = bx1;
				creatItem = GetComponent<CreatItem> ();
				if (creatItem) {
						acLimit = 0.8f;
						isJY = true;
						// Because Hp starts at 0, the first hit with positive damage kills the
						// elite variant as well.
						Hp = 0;
						mtransform.localScale = new Vector3 (mtransform.localScale.x * 1.2f, mtransform.localScale.y * 1.2f, mtransform.localScale.z);
						Mani.color = MainUi.gcolor;
				}
				// The cast truncates the value. With a limit of 2 the timer starts at 2, so the
				// first attack is immediate. With 0.8 it starts at 0, so the first attack waits
				// 0.8 seconds.
				actime = (int)acLimit;
				Mani.animationCompleteDelegate = YzAnimationComplete;
		}
	
		// Update is called once per frame
		void Update ()
		{
				// The timer counts only while no attack clip is playing, so the interval is
				// measured from the end of the previous attack.
				if (!isAct && isDes != 2) {
						if (actime >= acLimit) {
								Mani.Play ("ysc_act");
								isAct = true;
								actime = 0;
						} else {
								actime += Time.deltaTime;
						}
				}
				if (isDes == 2) {
						MoveEvent ();
				}
		}
	
		void YzAnimationComplete (tk2dAnimatedSprite sprite, int clipId)
		{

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
				} else if (isAct) {
						isAct = false;
						Instantiate (Ci, new Vector3 (mtransform.position.x - 0.5f, mtransform.position.y + 0.3f, Ci.transform.position.z), Ci.transform.rotation);
						Mani.Play ("ysc_run");
				}
		}
	
		void OnTriggerStay (Collider other)
		{
				if (other.gameObject.name.Equals ("Acttek")) {
						if (Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper) {					
								// This check matters because OnTriggerStay fires on every physics
								// step during overlap; once isDes is 2 the enemy takes and deals
								// nothing more.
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
												Player_Sc.setHurt (2 + MainUi.HardLv * 2, false);
										} else {
												// The normal variant deals 2 + HardLv here. For
												// example, HardLv 1 gives 3, and the elite variant
												// deals 4.
												Player_Sc.setHurt (2 + MainUi.HardLv, false);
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
				} else if (other.gameObject.name.Equals ("Lighting(Clone)") && other.tag.Equals ("IsBack")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 10, Ligh);
								// Unlike the other hits, this branch and the one below also
								// destroy the lightning and BoDon objects.
								Destroy (other.gameObject);
						}
				} else if (other.gameObject.name.Equals ("BoDon(Clone)")) {
						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 5, Fire);
								Destroy (other.gameObject);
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
								// This hit calls InitHurt directly and so bypasses Hp.
								InitHurt (Hurt);
						}
				} else if (other.gameObject.name.Equals ("FireEXX(Clone)") || other.gameObject.name.Equals ("MgFireEx(Clone)")) {

						if (isDes == 0) {
								SetHurt (MainInfro.Boom * 3, Fire);
						}
				}
		}

		void SetHurt (int hurt, GameObject what)
		{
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
				// Setting isDes to 2 starts the hop in Update and sends the next clip completion
				// to the cleanup branch.
				Mani.Play ("ysc_dead");
				isDes = 2;
				MainUi.addHit ();
				GameStatic.R_Lr++;
				if (isJY) {
						GameStatic.R_Jy++;
						creatItem.ItemCreat ();
				}
				GameObject explosion = (GameObject)Instantiate (what, mtransform.position, Hurt.transform.rotation);
				explosion.transform.parent = mtransform;
		}

		bool MoveEvent ()
		{
				if (bx < bx3) {
						// x advances at 40 * Pspeed units per second, so this hop is slower than
						// the other enemies' hops at 60 * Pspeed. The position freezes once bx
						// reaches bx3.
						bx = bx + 40f * Player_Sc.Pspeed * Time.deltaTime;
						bay = a * (bx * bx) + b * bx + c;
						mtransform.position = new Vector3 (bx, bay, mtransform.position.z);
				}	

				return false;
		}

		void OnBecameVisible ()
		{
				isvis = true;
		}
	
		void OnBecameInvisible ()
		{
				// Leaving the view removes the enemy only if it has been visible before.
				if (isvis) {		
						Destroy (gameObject);
				}
		}
}
