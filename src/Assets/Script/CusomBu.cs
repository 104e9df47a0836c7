/*
 * Shows one level button with its stars and lock state. On a tap it passes the level to CustomUi
 * if unlocked, or asks CustomUi to unlock everything if locked. SetUi must run before any click,
 * because OnClick calls the stored CustomUi.
 */
using UnityEngine;
public class CusomBu : MonoBehaviour {
	public UISprite star1;
	public UISprite star2;
	public UISprite star3;
	public UISprite butback;
	public UILabel label;
	CustomUi ui;
	int Them;
	int Num;
	int Star;
	bool UnLock;
	// Use this for initialization
	void Start () {
	}

	void OnClick()
	{
		if (UnLock)
		{
			ui.ClickCum(Them,Num);
		}
		else
		{
			ui.UnlockAll();
		}
		
	}
	
	public void SetUi(CustomUi cui)
	{
		ui=cui;
	}
	public void SetInfo(int them,int num,int star,bool unlock)
	{
		Them=them;
		// Num becomes a global index with ten levels per theme: theme 2, num 3 gives 13. The label
		// still shows the local num.
		Num=num+(them-1)*10;
		Star=star;
		UnLock=unlock;
		
		if (unlock)
		{
			star1.gameObject.SetActive(true);
			star2.gameObject.SetActive(true);
			star3.gameObject.SetActive(true);
			label.gameObject.SetActive(true);
			label.text=""+num;
			
			if (star>=1)
			{
				star1.spriteName="STAR_S_yes";
			}
			else
			{
				star1.spriteName="STAR_S_no";
			}
			
			if (star>=2)
			{
				star2.spriteName="STAR_S_yes";
			}
			else 
			{
				star2.spriteName="STAR_S_no";
			}
			if (star>=3)
			{
				star3.spriteName="STAR_S_yes";
			}
			else 
			{
				star3.spriteName="STAR_S_no";
			}
			
			butback.spriteName="bt_task_Open";
		}
		else
		{
			// Locked buttons hide the stars and the number and show only the closed background.
			star1.gameObject.SetActive(false);
			star2.gameObject.SetActive(false);
			star3.gameObject.SetActive(false);
			label.gameObject.SetActive(false);
			butback.spriteName="bt_task_Closs";

		}
		

		
	}
}
