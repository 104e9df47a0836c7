/*
 * Positions a UI object at start against an 800x480 design. Hmodel and Vmodel pick how x and y are
 * set from the screen size, the paddings, and width or height. Nomodel leaves that axis as it was.
 */
using UnityEngine;

public class UiPadding : MonoBehaviour {

	public enum HModel
	{
		Mid=0,
		Left=1,
		Right=2,
		Nomodel=3,
		Mid_L = 4
		
	}
	
	public enum VModel
	{
		Mid=0,
		Top=1,
		Bottom=2,
		Nomodel=3,
		Mid_B = 4
	}
	public HModel Hmodel=HModel.Mid;
	public VModel Vmodel=VModel.Mid;
	public float LeftPadding=0;
	public float RightPadding=0;
	public float BottmPadding=0;
	public float TopPadding=0;
	public float width=0;
	public float height=0;
	void Start () {
	
		// radios scales by height and radioW by width; a 1280x720 screen gives 1.5 and 1.6.
		float radios=(Screen.height/480f);
		float radioW=(Screen.width/800f);
		if (Hmodel==HModel.Mid)
		{
			// Mid offsets x by half the width left over after the height-scaled design: on
			// 1280x720, (1280-1200)/2 gives 40, plus the padding.
			transform.localPosition=new Vector3((Screen.width-800*radios)/2+LeftPadding-RightPadding,transform.localPosition.y,transform.localPosition.z);
		}
		else if (Hmodel==HModel.Left)
		{
			transform.localPosition=new Vector3(-Screen.width/2.0f+width*radioW+LeftPadding,transform.localPosition.y,transform.localPosition.z);
		}
		else if(Hmodel==HModel.Right)
		{
			transform.localPosition=new Vector3(Screen.width/2.0f-width*radioW-RightPadding,transform.localPosition.y,transform.localPosition.z);
		}
		else if (Hmodel==HModel.Mid_L)
		{
			// Mid_L mirrors Mid onto the negative side.
			transform.localPosition=new Vector3(-(Screen.width-800*radios)/2+LeftPadding-RightPadding,transform.localPosition.y,transform.localPosition.z);
		}
		if (Vmodel==VModel.Mid)
		{
		
			transform.localPosition=new Vector3(transform.localPosition.x,0,transform.localPosition.z);
		}
		else if (Vmodel==VModel.Top)
		{
			transform.localPosition=new Vector3(transform.localPosition.x,Screen.height/2.0f-height*radios-TopPadding,transform.localPosition.z);
		}
		else  if (Vmodel==VModel.Bottom)
		{
			transform.localPosition=new Vector3(transform.localPosition.x,-Screen.height/2.0f+height*radios+BottmPadding,transform.localPosition.z);
		}
		else if (Vmodel==VModel.Mid_B)
		{
			// Mid_B moves y only on screens shorter than 480, raising it by half the shortfall: a
			// height of 400 gives y 40.
			if (Screen.height<480)
			{
				transform.localPosition=new Vector3(transform.localPosition.x,(480f-Screen.height)/2f,transform.localPosition.z);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		
	}
}
