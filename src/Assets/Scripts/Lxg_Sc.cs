/*
 * Runs one enemy that stands still and, while visible, repeatedly plays an attack clip that
 * releases a fan of five EN_ci projectiles. Any qualifying hit kills it at once through InitHurt,
 * which sets up the same parabolic death hop used by Update's MoveEvent. The animation-complete
 * callback chains the states: spawn clip to run, attack clip to projectile release and back to
 * run, and death clip to pickups, a particle burst and destruction. Landing on a G_L, G_R or G_mi
 * trigger freezes its rigidbody.
 */
using UnityEngine;

public class Lxg_Sc : MonoBehaviour
{
		/// <summary>
		/// Set when a CreatItem component is present; that variant is scaled up and tinted, hurts
		/// the player more, drops two pickups and creates an item on death.
		/// </summary>
		bool isJY = false;
		GameObject power;
		bool IsSee, Isact;
		bool isLeft;
		/// <summary>
		/// action is 0 when idle, 1 during the attack clip and 2 after death. isCreat follows the
		/// same 0, 1, 2 handshake as the spawn-to-run switch.
		/// </summary>
		int isDes, action, isCreat;
		GameObject Hurt, Ligt, dart, fire, play, ci;
		Transform mtransform;
		float bx1, by1, bx2, by2, bx3, by3;
		float a, b, c, bx, bay;
		Rigidbody mrigidbody;
		tk2dAnimatedSprite Mani;
		ParticleSystem bulefire;
		CreatItem creatItem;
		/// <summary>
		/// Held here but not read by any method of this class.
		/// </summary>
		float dspeed = 0.1f, flyspeed = -0.01f;
		// Use this for initialization
		void Start ()
		{
				power = (GameObject)Resources.Load ("Bhpower_1");
				Hurt = (GameObject)Resources.Load ("ActBreak");
				Ligt = (GameObject)Resources.Load ("LightBoom");
				dart = (GameObject)Resources.Load ("DartBreak");
				fire = (GameObject)Resources.Load ("FireBoom");
				ci = (GameObject)Resources.Load ("EN_ci");
				play = GameObject.Find ("player");
				Mani = gameObject.GetComponent<tk2dAnimatedSprite> ();
				GameObject enmyDead = (GameObject)Resources.Load ("EnmyDead");
				bulefire = enmyDead.GetComponent<ParticleSystem> ();
				mtransform = transform;
				mrigidbody = rigidbody;
				creatItem = GetComponent<CreatItem> ();
				if (creatItem) {
						isJY = true;
						mtransform.localScale = new Vector3 (mtransform.localScale.x * 1.2f, mtransform.localScale.y * 1.2f, mtransform.localScale.z);
						Mani.color = MainUi.gcolor;
				}
				Mani.animationCompleteDelegate = TyAnimationComplete;
				
		}

		/// <summary>
		/// Because it starts at 1.3 against a limit of 1.5, the first attack comes about 0.2
		/// seconds after the enemy becomes visible. Later attacks come 1.5 seconds apart, since the
		/// timer is reset to 0.
		/// </summary>
		float actTime = 1.3f;

		float actLimt = 1.5f;

		// Update is called once per frame
		void Update ()
		{
				if (isCreat == 0) {
						isCreat = 1;
				}
				// The attack timer runs only while the enemy is visible and idle. After death
				// action is 2, so no new attack starts.
				if (IsSee && action == 0) {
						if (actTime >= actLimt) {
								action = 1;
								Mani.Play ("lyg_sact");
						} else {
								actTime += Time.deltaTime;
						}
				}
				if (isDes == 2) {
						MoveEvent ();
				}
		}

		void TyAnimationComplete (tk2dAnimatedSprite sprite, int clipId)
		{

				// The spawn check comes first. The first clip to finish switches to run even if it
				// was an attack clip.
				if (isCreat == 1) {
						sprite.Play ("lyg_run");
						isCreat = 2;
				}
				if (isDes == 2) {
						if (isJY) {
								for (int i = 0; i < 2; i++) {
										Instantiate (power, mtransform.position, power.transform.rotation);
								}
						} else {
								Instantiate (power, mtransform.position, power.transform.rotation);
						}
						bulefire = (ParticleSystem)Instantiate (bulefire, new Vector3 (mtransform.position.x + 0.5f, mtransform.position.y, mtransform.position.z), mtransform.rotation);
						bulefire.Play ();
						Destroy (gameObject);
				} else if (action == 1) {
						creatAct ();
						action = 0;
						actTime = 0;
						sprite.Play ("lyg_run");
				}
		}
		void creatAct ()
		{
				// Rotations of -45 * (i - 1) for i = 0 to 4 give 45, 0, -45, -90 and -135 degrees,
				// so the five projectiles fan out in 45-degree steps.
				for (int i = 0; i < 5; i++) {
						GameObject go = (GameObject)Instantiate (ci, new Vector3 (mtransform.position.x, mtransform.position.y, 0), ci.transform.rotation);
						go.transform.Rotate (0, 0, -45 * (i - 1));

						go.GetComponent<CI_SC> ().setRan (false);
						tk2dSprite sp = go.GetComponent<tk2dSprite> ();
						sp.SetSprite (136);
						// The negative x scale mirrors the sprite horizontally.
						sp.scale = new Vector3 (-3, 3, 1);
				}
		}

		void OnTriggerEnter (Collider other)
		{
				// Touching one of these triggers stops the body and makes it kinematic, so gravity
				// and physics no longer move it.
				if (other.gameObject.name.Equals ("G_L(Clone)") || other.gameObject.name.Equals ("G_R(Clone)") || other.gameObject.name.Equals ("G_mi(Clone)")) {
						mrigidbody.useGravity = false;
						mrigidbody.velocity = Vector3.zero;
						mrigidbody.isKinematic = true;
				}	
		}

		void OnTriggerStay (Collider other)
		{
				//主角攻击到浪笑鬼
				if (other.gameObject.name.Equals ("Acttek")) {
						if (Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper) {
				
								// There is no Hp here; every qualifying hit kills, including hits
								// from the elite variant's attacker.
								if (isDes == 0) {
										InitHurt (Hurt);
								}
						}
				} else if (other.gameObject.name.Equals ("player")) {
						if (Player_Sc.Action != Player_Sc.AC_FLY) {
								if (isDes == 0) {
										// Contact damage is 1 + HardLv for the normal variant and
										// 2 + 2 * HardLv for the elite one. OnTriggerStay repeats
										// this each physics step while the two overlap and the
										// enemy is alive.
										if (isJY) {
												Player_Sc.setHurt (2 + MainUi.HardLv * 2, false);
										} else {
												Player_Sc.setHurt (1 + MainUi.HardLv, false);
										}
								}
						}
				}
						
				//玩家使用道具 -火车
				else if (other.gameObject.name.Equals ("Dragon(Clone)") || other.gameObject.name.Equals ("BoDon(Clone)")) {
						if (isDes == 0) {
								// InitHurt already spawns a fire effect, so this branch leaves two
								// fire effects parented to the enemy.
								InitHurt (fire);
								GameObject explosion = (GameObject)Instantiate (fire, mtransform.position, Hurt.transform.rotation);
								explosion.transform.parent = mtransform;
						}
				} else if (other.gameObject.name.Equals ("EN_ci(Clone)") && other.tag.Equals ("IsBack")) {
						if (isDes == 0) {
								InitHurt (Hurt);
								Destroy (other.gameObject);
						}
				} else if (other.gameObject.name.Equals ("Dart(Clone)")) {
						if (isDes == 0) {
								InitHurt (dart);
								Destroy (other.gameObject);
						}
				}
				
				//闪电
				else if (other.gameObject.name.Equals ("Lighting(Clone)") && other.tag.Equals ("IsBack")) {
						if (isDes == 0) {
								InitHurt (Ligt);
						}
				}
						
						//飞镖
				else if (other.gameObject.name.Equals ("jian(Clone)")) {
						if (isDes == 0) {
								InitHurt (dart);
								Destroy (other.gameObject);
						}
				} 
						//剑气
				else if (other.gameObject.name.Equals ("jianqi(Clone)")) {
						if (isDes == 0) {
								InitHurt (Hurt);
						}
				}		
						//魔棍初级火
				else if (other.gameObject.name.Equals ("MgFire(Clone)")) {
						if (isDes == 0) {
								InitHurt (fire);
								Destroy (other.gameObject);
						}
				} 
						//蓄力剑攻击
				else if (other.gameObject.name.Equals ("Sjian(Clone)")) {
						if (isDes == 0) {
								InitHurt (Hurt);
						}
				}
						
						//魔棍大招攻击	
				else if (other.gameObject.name.Equals ("FireEXX(Clone)") || other.gameObject.name.Equals ("MgFireEx(Clone)")) {
						if (isDes == 0) {
								InitHurt (fire);
						}
				}
		}

		bool MoveEvent ()
		{
				if (bx < bx3) {
						// x advances at 60 * Pspeed units per second until it reaches the landing
						// x. The return value is always false and unused.
						bx = bx + 60f * Player_Sc.Pspeed * Time.deltaTime;
						bay = a * (bx * bx) + b * bx + c;
						mtransform.position = new Vector3 (bx, bay, mtransform.position.z);
				}	
				return false;
		}

		void InitHurt (GameObject what)
		{
				bx1 = mtransform.position.x;
				by1 = mtransform.position.y;
				// The hop spans 0.1 + 2 * Pspeed * 100/7 units. The apex is at the midpoint, 1
				// unit above the start, and the hop lands at the starting height.
				bx3 = bx1 + 0.1f + 2f * Player_Sc.Pspeed * (100f/7f);
				by3 = by1;
				bx2 = bx1 + (bx3 - bx1) / 2f;
				by2 = by1 + 1f;
				// These lines solve for b, a and c of the parabola through the three points.
				b = ((by1 - by3) * (bx1 * bx1 - bx2 * bx2) - (by1 - by2) * (bx1 * bx1 - bx3 * bx3)) / ((bx1 - bx3) * (bx1 * bx1 - bx2 * bx2) - (bx1 - bx2) * (bx1 * bx1 - bx3 * bx3));
				a = (by1 - by2 - b * (bx1 - bx2)) / (bx1 * bx1 - bx2 * bx2);
				c = by1 - a * bx1 * bx1 - b * bx1;
				bx = bx1;
				Mani.Play ("lyg_dead");
				isDes = 2;
				// Setting action to 2 keeps Update from starting another attack and keeps the
				// callback away from the attack branch.
				action = 2;
				MainUi.addHit ();
				GameStatic.R_Lr++;
				if (isJY) {
						GameStatic.R_Jy++;
						creatItem.ItemCreat ();
				}
				// The effect is parented so it follows the hop and is removed together with the
				// enemy.
				GameObject explosion = (GameObject)Instantiate (what, mtransform.position, Hurt.transform.rotation);
				explosion.transform.parent = mtransform;
		}

		void OnBecameVisible ()
		{
				IsSee = true;
		}
	
		void OnBecameInvisible ()
		{
				// The enemy is destroyed on leaving the view only after it has been seen at least
				// once.
				if (IsSee) {
						Destroy (gameObject);
				}

		}
}
