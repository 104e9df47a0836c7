/*
 * Moves a hostile projectile along its local -x axis, hurting a non-flying player on contact.
 * Player weapons destroy it with a spark effect and a score bonus, and it has no reflected state.
 * It is removed once it leaves the camera after having been seen.
 */
using UnityEngine;

public class jds_ci : MonoBehaviour {

	float speed;
	private bool isSee=false;
	public GameObject shan;
	public GameObject Boom;
	private Transform mtransform;
	private int atk=1;

	void Start () {
		mtransform = transform;
		speed = 0.03f;
	}
	
	// Update is called once per frame
	void Update () 
	{
			// Travels at (0.03+Pspeed)*50 units per second, e.g. 2.5 at Pspeed 0.02, so its spawn
			// rotation sets the heading.
			mtransform.Translate((-speed-Player_Sc.Pspeed) * 50 * Time.deltaTime, 0, 0);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name.Equals("player"))
		{
			// A flying player passes through without destroying it.
			if(Player_Sc.Action!=Player_Sc.AC_FLY)
			{
				Player_Sc.setHurt(MainUi.HardLv,false);
				Destroy(gameObject);
			}
		}
		else if (other.gameObject.name.Equals("Dragon(Clone)")||other.gameObject.name.Equals("BoDon(Clone)")
		         ||other.gameObject.name.Equals("Sjian(Clone)")||other.gameObject.name.Equals("jianqi(Clone)"))
		{
			Instantiate(shan,transform.position,shan.transform.rotation);
			Destroy(gameObject);
			// Area skills give 33 plus 11 per HitCount and survive the hit; single shots below
			// give 11 plus 11 per HitCount and are destroyed with it.
			MainUi.Scour+=33+MainUi.HitCount*11;
		}
		else if (other.gameObject.name.Equals("Dart(Clone)"))
		{
			Instantiate(shan,transform.position,shan.transform.rotation);
			Destroy(other.gameObject);
			Destroy(gameObject);
			MainUi.Scour+=11+MainUi.HitCount*11;
		}
		else if (other.gameObject.name.Equals("jian(Clone)"))
		{
			Instantiate(shan,transform.position,shan.transform.rotation);
			Destroy(other.gameObject);			
			Destroy(gameObject);
			MainUi.Scour+=11+MainUi.HitCount*11;
		}
		else if (other.gameObject.name.Equals("MgFire(Clone)"))
		{
			Instantiate(shan,transform.position,shan.transform.rotation);
			Destroy(other.gameObject);			
			Destroy(gameObject);
			MainUi.Scour+=11+MainUi.HitCount*11;
		}
		else if (other.gameObject.name.Equals("FireEXX(Clone)")||other.gameObject.name.Equals("MgFireEx(Clone)"))
		{
			Instantiate(shan,transform.position,shan.transform.rotation);
			Destroy(gameObject);
			MainUi.Scour+=33+MainUi.HitCount*11;
		}
	}

	void OnBecameVisible() {
		isSee=true;
	}
	void OnBecameInvisible() {
		if (isSee)
			Destroy(gameObject);
	}
}
