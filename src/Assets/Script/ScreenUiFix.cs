/*
 * At start, stretches the x scale of each listed object by the screen aspect divided by the design
 * aspect Owidth/Oheight. For example, a 16:9 screen on a 4:3 design multiplies x by about 1.33.
 */
using UnityEngine;
public class ScreenUiFix : MonoBehaviour {
	public GameObject[] cam; 
	private float	screenWidth;
	private float	screenHight;
	public float 	Owidth;
	public float	Oheight;
	void Start () {
		screenHight=Screen.height;
		screenWidth=Screen.width;
		float ascreenr =screenWidth/(screenHight*1.0f);
		float aOr=Owidth/Oheight;
		float r=ascreenr/aOr;

		for(int i=0;i<cam.Length;i++)
		{
			cam[i].transform.localScale=new Vector3(cam[i].transform.localScale.x*r,cam[i].transform.localScale.y  ,cam[i].transform.localScale.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
