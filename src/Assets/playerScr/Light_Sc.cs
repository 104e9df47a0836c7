/*
 * Moves an enemy bolt along its local x axis every frame and resolves what it touches. Hitting the
 * player outside flight deals damage and leaves an explosion on the player, and named player
 * projectiles cancel it for score. When the player's attack collider strikes it, it turns around,
 * is tagged "IsBack" and no longer harms the player.
 */
using UnityEngine;

public class Light_Sc : MonoBehaviour {
	private bool isback=false;
	private float pi;
	private float angle;
	public int atk;
	public GameObject shan;
	public GameObject boom;
	private Transform mtransform;
	public AudioSource aud;
	/// <summary>
	/// At 0.01 per step times 50*deltaTime, this moves 0.5 units per second until setSpeed replaces
	/// it.
	/// </summary>
	private float speed=2f/200;
	// Use this for initialization
	void Start () {
		mtransform=transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isback)
		mtransform.Translate((0.15f+Player_Sc.Pspeed)*50*Time.deltaTime,0,0);
		else
		mtransform.Translate(speed*50*Time.deltaTime,0,0);
	}
	public void setSpeed(float sp)
	{
		speed=sp;
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name.Equals("player")&& isback==false && Player_Sc.Action!=Player_Sc.AC_FLY)
		{
			// Integer division: HardLv 3 deals 2+1=3.
			Player_Sc.setHurt(2+MainUi.HardLv/2,false);
	

			GameObject boompan=(GameObject)Instantiate(boom,mtransform.position,boom.transform.rotation);
			boompan.transform.parent=other.gameObject.transform;
			Destroy(gameObject);

		}else if(other.gameObject.name.Equals("Dragon(Clone)")||other.gameObject.name.Equals("BoDon(Clone)")||other.gameObject.name.Equals("Sjian(Clone)")||other.gameObject.name.Equals("jianqi(Clone)")||other.gameObject.name.Equals("FireEXX(Clone)")||other.gameObject.name.Equals("MgFireEx(Clone)")){
				if(isback==false){
					Instantiate(boom,mtransform.position,boom.transform.rotation);
			   // Score grows with the combo: HitCount 2 adds 416+246=662.
			   MainUi.Scour+=(416+MainUi.HitCount*123);
					Destroy(gameObject);
				}
		}else if(other.gameObject.name.Equals("Dart(Clone)")|| other.gameObject.name.Equals("jian(Clone)")||other.gameObject.name.Equals("MgFire(Clone)")){
				if(isback==false){
					Instantiate(boom,mtransform.position,boom.transform.rotation);
					MainUi.Scour+=(46+MainUi.HitCount*11);
					Destroy(other.gameObject);
					Destroy(gameObject);
				}
		}

	}
	void OnTriggerStay(Collider other) 
	{
		if(other.gameObject.name.Equals("Acttek"))
		{
			if(Player_Sc.Action==Player_Sc.AC_ACTEK||Player_Sc.Action==Player_Sc.AC_FLY|| Act_Sc.isSuper)
			{

				if(isback==false)
				{
					isback=true;
					tag="IsBack";
					Instantiate(shan,mtransform.position,shan.transform.rotation);
					MainUi.addHit();
					MainUi.Scour+=(46+MainUi.HitCount*11);
					// A 180 degree turn about z reverses local x, so the same Translate in Update
					// now carries the bolt back.
					transform.Rotate(0,0,180);
					if(MainInfro.isYinxiao)
						aud.Play();
				}
			}
		
		}
	}
	void OnBecameInvisible() {
		Destroy(gameObject);
	}
	
	
}
