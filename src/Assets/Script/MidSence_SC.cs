/*
 * Scrolls a tk2d background sprite left in proportion to player speed, and stops scrolling while
 * the player is dead. Once the sprite is a full width left of its parent's origin, it jumps to
 * twice its width, so tiles can repeat in a loop. The setters configure scale, collection, alpha,
 * x, width and sprite ids from outside before it runs. The two-id setId lets each wrap pick one of
 * two sprites.
 */
using UnityEngine;

public class MidSence_SC : MonoBehaviour {
	private float width;
	private GameObject cam;
	private float whe;
	
	private tk2dSprite Mysp;
	private int spId;
	private int spId1;
	
	private bool isChange;

	private Transform mytransform;

	void Awake () {
		cam=GameObject.Find("Main Camera");
		Mysp = GetComponent<tk2dSprite>();
		mytransform = transform;
	}

	public void setScal(float mc_x,float mc_y){
		Mysp.scale=new Vector3(mc_x, mc_y,Mysp.scale.z);
	}
	
	public void setCdata(tk2dSpriteCollectionData data){
		Mysp.Collection=data;
	}
	
	public void SetAph(float a){
		Mysp.color = new Color(1f,1f,1f,a);
	}

	public void setPostionX(float x){
		mytransform.localPosition = new Vector3(x,mytransform.localPosition.y,mytransform.localPosition.z);
	}

	
	public void setId(int Id){
		spId=Id;
		Mysp.SetSprite(Id);
		isChange=false;
	}
	
	public void setId(int id,int id2){
		spId1=id2;
		spId=id;
		Mysp.SetSprite(id);
		isChange=true;
	}
	
	public void setWidth(float w){
		width=w;
	}

	private void changeSp(){
		// Range(0,10) gives 0 to 9, so 6 to 9 pick the second sprite, which is about 40% of wraps.
		if(UnityEngine.Random.Range(0,10)>5){
			Mysp.SetSprite(spId1);
		}else{
			Mysp.SetSprite(spId);
		}
	}
	
	void LateUpdate () {
		if(Player_Sc.Action!=Player_Sc.AC_DEAD){
			float walk_speed=Player_Sc.Pspeed*0.1f;
			mytransform.Translate(-walk_speed*50f*Time.deltaTime,0,0);
		}
		whe=0-mytransform.localPosition.x;
		// Example: with width 10, reaching x = -10 moves the sprite to x = 20.
		if(whe>=width){
			mytransform.localPosition = new Vector3(width*2f,mytransform.localPosition.y,mytransform.localPosition.z); 
			if(isChange==true){
				changeSp();
			}
		}
	}
}
