/*
 * Drives a hostile projectile that drifts left with the player's speed, hurts a non-flying player
 * on contact, and can be struck back by a melee hit to become a reflected shot that other enemies
 * react to. Player weapons that touch it destroy it with a spark effect and, in most branches, add
 * score. Leaving the camera after having been seen removes it.
 */
using UnityEngine;

public class CI_SC : MonoBehaviour {
	private  bool isback=false;//是否反弹回去了
	float angle;
	public GameObject shan;
	public GameObject Boom;
	float speed;
	private Transform mtransform;
	private bool isSee=false;
	private int atk=1;
	private bool isRan=true;

	void Start () {
		mtransform = transform;
		// setRan(false) only matters if it is called before Start runs, for example right after
		// Instantiate; otherwise a random tilt of -60 to 0 degrees about z is applied.
		if(isRan)
		{
			angle=Random.Range(-60,0);
			mtransform.Rotate(0,0,angle);
		}
		speed = 0.03f;
	}
	public void setRan(bool ran)
	{
		isRan=ran;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves along local -x, so the tilt and the 180-degree flip steer it; with Pspeed 0.02 the
		// normal rate is (-0.03-0.02)*50 = -2.5 units per second and the reflected rate is
		// (-0.12-0.02)*50 = -7.
		if(isback)
			mtransform.Translate((-speed*4-Player_Sc.Pspeed) * 50 * Time.deltaTime, 0, 0);
		else
			mtransform.Translate((-speed-Player_Sc.Pspeed) * 50 * Time.deltaTime, 0, 0);
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Once reflected it no longer hurts the player, and a flying player passes through without
		// destroying it.
		if (other.gameObject.name.Equals("player")&&!isback)
		{
			if(Player_Sc.Action!=Player_Sc.AC_FLY)
			{
				Player_Sc.setHurt(MainUi.HardLv,false);
				Destroy(gameObject);
			}
		}
		else if (other.gameObject.name.Equals("Dragon(Clone)")||other.gameObject.name.Equals("BoDon(Clone)")
		         ||other.gameObject.name.Equals("Sjian(Clone)")||other.gameObject.name.Equals("jianqi(Clone)"))
		{
			Instantiate(shan,mtransform.position,shan.transform.rotation);
			Destroy(gameObject);
			MainUi.Scour+=33+MainUi.HitCount*11;
		}
		else if (other.gameObject.name.Equals("Dart(Clone)"))
		{
			Instantiate(shan,mtransform.position,shan.transform.rotation);
			Destroy(other.gameObject);
			Destroy(gameObject);
			MainUi.Scour+=11+MainUi.HitCount*11;
		}
		else if (other.gameObject.name.Equals("jian(Clone)"))
		{
			Instantiate(shan,mtransform.position,shan.transform.rotation);
			Destroy(other.gameObject);			
			Destroy(gameObject);
		}
		else if (other.gameObject.name.Equals("MgFire(Clone)"))
		{
			Instantiate(shan,mtransform.position,shan.transform.rotation);
			Destroy(other.gameObject);			
			Destroy(gameObject);
		}
		else if (other.gameObject.name.Equals("FireEXX(Clone)")||other.gameObject.name.Equals("MgFireEx(Clone)"))
		{
			Instantiate(shan,mtransform.position,shan.transform.rotation);
			Destroy(gameObject);
			MainUi.Scour+=33+MainUi.HitCount*11;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name.Equals ("Acttek")) {
			if (Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper || Player_Sc.isFireRun) 
			{
				// The isback check lets a shot be reflected only once, even though trigger stay
				// repeats while the attack overlaps it.
				if(!isback)
				{
					isback=true;
					// The enemy scripts check this tag, together with the name EN_ci(Clone),
					// before they take damage from a reflected shot.
					tag="IsBack";
					MainUi.addHit();
					Instantiate(Boom,mtransform.position,Boom.transform.rotation); 
					transform.Rotate(0, 0, 180);
					// The score bonus is 33 plus 11 per HitCount, read after addHit has run.
					MainUi.Scour+=33+MainUi.HitCount*11;
				}
			}
		}
	}

	void OnBecameVisible() {
		isSee=true;
	}
	void OnBecameInvisible() {
		// Only objects that have been on screen are culled, so ones spawned off-screen survive
		// until they first appear.
		if (isSee)
			Destroy(gameObject);
	}
}
