/*
 * Boss fireball that drifts left every frame and settles each trigger contact by the other
 * object's name. Contacts with the player's attack hitbox, the player, or player projectiles each
 * spawn the shan effect and destroy the fireball; score goes into static MainUi fields and player
 * state is read from static Player_Sc and Act_Sc.
 */
using UnityEngine;

public class BossFire_Sc : MonoBehaviour
{
		private float pi;
		private float angle;
		private float speed;//火焰的速度
		public int atk;//火焰的攻击力
		public GameObject shan;
		private Transform mtransform;
		void Start ()
		{
				speed = 0.05f;
				mtransform = transform;
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Moves along negative local x at speed*50 = 2.5 units per second, scaled by
				// deltaTime so it is frame-rate independent.
				mtransform.Translate (-speed * 50 * Time.deltaTime, 0f, 0f);
		}
		void OnTriggerStay (Collider other)
		{
				if (other.gameObject.name.Equals ("Acttek")
						&& (Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper)) {
						MainUi.addHit ();
						// HitCount is read after addHit; e.g. at 2 this adds 313+242=555.
						MainUi.Scour += (313 + MainUi.HitCount * 121);//记录连击总分
						Instantiate (shan, transform.position, shan.transform.rotation);
						Destroy (gameObject);
				} else if (other.gameObject.name.Equals ("player") && Player_Sc.Action != Player_Sc.AC_FLY) { //火焰碰撞到主角
						GameObject shang = (GameObject)Instantiate (shan, mtransform.position, shan.transform.rotation);
						shang.transform.parent = other.gameObject.transform;//吸附在主角身体上
						Player_Sc.setHurt (MainUi.HardLv, false);//主角掉血
						Destroy (gameObject);
				} else if (other.gameObject.name.Equals ("Dragon(Clone)") ||
						other.gameObject.name.Equals ("BoDon(Clone)") ||
						other.gameObject.name.Equals ("Sjian(Clone)") |
						other.gameObject.name.Equals ("jianqi(Clone)")
						||	other.gameObject.name.Equals ("FireEXX(Clone)") || other.gameObject.name.Equals ("MgFireEx(Clone)")
				) {
						Instantiate (shan, transform.position, shan.transform.rotation);
						MainUi.Scour += (23 + MainUi.HitCount * 11);
						Destroy (gameObject);
				} else if (other.gameObject.name.Equals ("Dart(Clone)")
						||	other.gameObject.name.Equals ("jian(Clone)") || other.gameObject.name.Equals ("MgFire(Clone)")
				) {
						Instantiate (shan, transform.position, shan.transform.rotation);
						MainUi.Scour += (23 + MainUi.HitCount * 11);
						// Unlike the group above, these projectiles are destroyed too.
						Destroy (other.gameObject);
						Destroy (gameObject);
				}
		
		
		}
		//火焰出屏加入的方法
		void OnBecameInvisible ()
		{
				Destroy (gameObject);
		}
}
