/*
 * Handles collisions for an obstacle. Touching the player hurts them unless they are flying. A
 * Small obstacle is broken by a super attack or by one of the named projectile clones: it spawns
 * fire, increments GameStatic.R_DesZh, drops two power pickups and is destroyed. Big obstacles
 * ignore all of these hits. The obstacle also destroys itself when it leaves view after being
 * seen.
 */
using UnityEngine;

public class ZhangSc : MonoBehaviour {
	public enum What{
		Big,
		Small
	}
	public GameObject[] Item;
	public What what=What.Small;
	private bool isDes;
	public GameObject fire;
	private float desTime;
	private bool visable ;
	public GameObject power;

	void Start () {
		
	}

	void Update () {
		if(isDes){
			if(desTime<=0.3f){
				desTime+=Time.deltaTime;
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {// Called when colliding with another GameObject
		// Matching goes by exact object name, so spawned projectiles are recognised only with
		// Unity's "(Clone)" suffix.
		if(other.gameObject.name.Equals("player")){
			if(Player_Sc.Action!=Player_Sc.AC_FLY){
				if(!isDes){
					// Damage grows with difficulty; for example, HardLv 4 passes 5.
					Player_Sc.setHurt(3+MainUi.HardLv/2,false);
				}
			}
		}
		else if(other.gameObject.name.Equals("Acttek")){
			// Only the super state of the attack breaks obstacles; ordinary attack contact does
			// nothing here.
			if(Act_Sc.isSuper){
				if(what==What.Small){
					Instantiate(fire,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
					GameStatic.R_DesZh++;
					GetItem();
					Destroy(gameObject);
				}
			}
		}else if(other.gameObject.name.Equals("Dragon(Clone)")){
			if(what==What.Small){
				Instantiate(fire,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
				GameStatic.R_DesZh++;
				GetItem();
				Destroy(gameObject);
			}
		}else if(other.gameObject.name.Equals("BoDon(Clone)")){
			if(what==What.Small){
				Instantiate(fire,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
				GameStatic.R_DesZh++;
				GetItem();
				Destroy(gameObject);
			}
		}else if(other.gameObject.name.Equals("Lighting(Clone)")){
			if(what==What.Small){
				Instantiate(fire,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
				GameStatic.R_DesZh++;
				GetItem();
				Destroy(gameObject);
			}
		}else if(other.gameObject.name.Equals("Sjian(Clone)")){
			if(what==What.Small){
				Instantiate(fire,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
				GameStatic.R_DesZh++;
				GetItem();
				Destroy(gameObject);
			}
		}else if(other.gameObject.name.Equals("jianqi(Clone)")){
			if(what==What.Small){
				Instantiate(fire,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
				GameStatic.R_DesZh++;
				GetItem();
				Destroy(gameObject);
			}
		}else if(other.gameObject.name.Equals("FireEXX(Clone)")){
			if(what==What.Small){
				Instantiate(fire,new Vector3(transform.position.x,transform.position.y,transform.position.z),transform.rotation);
				GameStatic.R_DesZh++;
				GetItem();
				Destroy(gameObject);
			}
		}
	}
	 
	/// <summary>
	/// Spawns two pickups at the same point with the prefab's own rotation rather than the
	/// obstacle's.
	/// </summary>
	void GetItem(){
		Instantiate(power,transform.position,power.transform.rotation);
		Instantiate(power,transform.position,power.transform.rotation);
	}

	void OnBecameVisible(){
		visable = true;
	}
	
	/// <summary>
	/// Requires a prior OnBecameVisible, so an obstacle that starts off screen is not removed
	/// before it has appeared.
	/// </summary>
	void OnBecameInvisible(){
		if (visable) {
			Destroy(gameObject);
		}
	}
}
