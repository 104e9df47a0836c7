/*
 * A popup that spends the player's MainInfro.CryNumber to refill hearts: 10 sets Heart_Number to
 * 5, and 50 does that and also sets is_Heart_infinite to 1, with both saving the new values to
 * PlayerPrefs. setPanel must be called with the main panel first. It moves that panel off-screen
 * to y 6000, and pressback, reached after either purchase or on Escape, moves it back to the
 * origin before destroying the popup. When the count is too low, the purchase goes to the Android
 * activity's Pay method instead.
 */
using UnityEngine;

public class HeartAddSc : MonoBehaviour {
	
	GameObject Bu_10;
	GameObject Bu_50;
	GameObject Bu_back;
	
	GameObject Mainpanel;
	void Start () 
	{
		Bu_10 = GameObject.Find("HeartAdd_10");
		Bu_50 = GameObject.Find("HeartAdd_50");
		Bu_back = GameObject.Find("HeartAdd_Back");
		
		// Centers the popup and resets its local scale to 1 under whatever parent it was attached
		// to.
		this.transform.localPosition = new Vector3(0f,0f, 0f);
		this.transform.localScale = new Vector3(1f,1f,1f);
		
		UIEventListener.Get(Bu_10).onClick = press10;
		UIEventListener.Get(Bu_50).onClick = press50;
		UIEventListener.Get(Bu_back).onClick = pressback;
	}
	
	void press10(GameObject obj)
	{
		if(MainInfro.CryNumber>=10)
		{
			MainInfro.CryNumber-=10;
			MainInfro.Heart_Number=5;
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			flashGold();
			pressback(obj);
		}
		else
		{
			PayCry1(obj);
		}
		
	}
	void press50(GameObject obj)
	{
		if(MainInfro.CryNumber>=50)
		{
			MainInfro.CryNumber-=50;
			MainInfro.is_Heart_infinite=1;
			MainInfro.Heart_Number=5;
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
			PlayerPrefs.SetInt(MainValue.HEART_INFINITE,1);
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			flashGold();
			pressback(obj);
		}
		else
		{
			PayCry2(obj);
		}
	}
	
	public void pressback(GameObject obj)
	{
		Mainpanel.transform.localPosition=new Vector3(0f,0f,0f);
		Destroy (this.gameObject);
	}
	
	/// <summary>
	/// Only runs the main panel's flashGold when that object has a mainpanel component.
	/// </summary>
	void flashGold()
	{
		if(Mainpanel.GetComponent<mainpanel>())
		{
			Mainpanel.GetComponent<mainpanel>().flashGold();
		}
	}
	public void setPanel(GameObject panel)
	{
		Mainpanel=panel;
		Mainpanel.transform.localPosition=new Vector3(0f,6000f,0f);
	}
	
	void PayCry1(GameObject obj)
	{
		// Calls Pay on the current Android activity with a string argument; the using blocks
		// dispose the JNI wrappers.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
               {
                       using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                       {
                               jo.Call("Pay", new object[] { "1" });
                       }
               }
	}
	
	void PayCry2(GameObject obj)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
               {
                       using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                       {
                               jo.Call("Pay", new object[] { "6" });
                       }
               }
	}
	
	 void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			pressback(null);
		}
		
	}
}
