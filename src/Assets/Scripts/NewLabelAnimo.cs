/*
 * Plays a short floating-text effect that pops, rises, fades and then destroys its own object.
 * Awake caches the child label and sprite, the panel and the transform, so an Init overload can be
 * called right after instantiation; the text-only overload hides the sprite.
 */
using UnityEngine;

using Random = UnityEngine.Random; 

public class NewLabelAnimo : MonoBehaviour
{
	float defulScal;
	string defulText;
	string defulSpriteName;
	Vector3 defulpostion;
	
	/// <summary>
	/// Seconds elapsed since the first Update, despite the name; every phase in Update is keyed on
	/// it.
	/// </summary>
	float LeftTime;
	
	UILabel TextLabel;
	UISprite SpriteImage;
	
	Transform mytransform;
	
	UIPanel panel;
	
	float defulSpeed = 1f;
	
	void Awake () 
	{
		TextLabel = GetComponentInChildren<UILabel>();
		SpriteImage = GetComponentInChildren<UISprite>();
		panel=GetComponent<UIPanel>();
		mytransform=GetComponent<Transform>();
	}
	
	public void Init(string text,string name,float scal,float Speed,Vector3 postion)
	{
		TextLabel.text=text;
		SpriteImage.spriteName=name;
		defulScal=scal;
		defulSpeed=Speed;
		defulpostion=postion;
		
		transform.localScale=new Vector3(scal,scal,1f);
		transform.localPosition=postion;
	}
	
	public void Init(string text,float scal,float Speed,Vector3 postion)
	{
		TextLabel.text=text;
		SpriteImage.gameObject.SetActive(false);
		defulScal=scal;
		defulSpeed=Speed;
		defulpostion=postion;
		
		transform.localScale=new Vector3(scal,scal,1f);
		transform.localPosition=postion;
	}
	 
	// Update is called once per frame
	void Update () 
	{
		// With scal 1 the scale grows about 0.6 over the first 0.3 s to 1.6, then shrinks about
		// 0.6 by 0.9 s back near 1.
		if(LeftTime<=0.3f)
		{
			transform.localScale=new Vector3(transform.localScale.x+2f*Time.deltaTime*defulScal,transform.localScale.y+2f*Time.deltaTime*defulScal,transform.localScale.z);
		}
		else if(LeftTime>0.3f && LeftTime<=0.9f)
		{
			transform.localScale=new Vector3(transform.localScale.x-Time.deltaTime*defulScal,transform.localScale.y-Time.deltaTime*defulScal,transform.localScale.z);
		}
		
		if(LeftTime>=0.2f)
		{
			mytransform.Translate(0,defulSpeed,0);
		}
		
		// From 1.5 s the alpha falls linearly from 1 to 0 at 2.5 s, when the object is destroyed.
		if(LeftTime>=1.5f)
		{
			panel.alpha=2.5f-LeftTime;
		}
		
		
		if(LeftTime>=2.5f)
		{
			Destroy(this.gameObject);
		}
		LeftTime+=Time.deltaTime;
	}
}
