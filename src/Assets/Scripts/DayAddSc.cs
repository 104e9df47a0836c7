/*
 * Runs a seven-day login reward panel. Start compares today's day of the year with the saved day
 * of the last claim to choose the current streak day, cDay, in the range 1 to 7. It then finds the
 * seven day buttons, greys them all, lights up only today's button and marks the earlier days.
 * Clicking that button grants the day's reward, saves the claim day and the streak day, refreshes
 * the main panel through setMain's reference, and hides the panel.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class DayAddSc : MonoBehaviour
{
	/// <summary>
	/// nowDay and oldDay are day-of-year values, and cDay is the streak day (1 to 7) whose reward
	/// is offered.
	/// </summary>
	int nowDay;
	int cDay;
	int oldDay;
	
	/// <summary>
	/// These are the PlayerPrefs keys: LoadDay holds the last claimed streak day and OldDay holds
	/// the day of the year it was claimed.
	/// </summary>
	string datStr = "LoadDay";
	string oldStr = "OldDay";
	mainpanel main;
	
	GameObject myObject;
	public GameObject yi_day1;
	public GameObject yi_day2;
	public GameObject yi_day3;
	public GameObject yi_day4;
	public GameObject yi_day5;
	public GameObject yi_day6;
	public GameObject yi_day7;
			
	GameObject bu_day1;
	GameObject bu_day2;
	GameObject bu_day3;
	GameObject bu_day4;
	GameObject bu_day5;
	GameObject bu_day6;
	GameObject bu_day7;
			
	UISprite sp_day1;
	UISprite sp_day2;
	UISprite sp_day3;
	UISprite sp_day4;
	UISprite sp_day5;
	UISprite sp_day6;
	UISprite sp_day7;
	
	void Start()
	{
		myObject=this.gameObject;
		nowDay=System.DateTime.Now.DayOfYear;
		oldDay=PlayerPrefs.GetInt(oldStr,0);
		// Handles a year rollover. If the last claim was on day 365 of a 365-day year and today is
		// day 1, oldDay becomes 0, so the gap is 1 and counts as consecutive.
		if(oldDay>nowDay) oldDay-=DateTime.IsLeapYear(DateTime.Now.Year-1)?366:365;
		cDay=PlayerPrefs.GetInt(datStr,1);
		
		// With a gap of 0 (already claimed today), cDay is left as saved, so the same day's reward
		// is offered again.
		if(nowDay-oldDay==1)
		{
			// Wraps the streak around, so 3 becomes 4 and 7 becomes 1.
			cDay=cDay%7+1;
		}
		// Missing one or more days restarts the streak at day 1.
		if(nowDay-oldDay>1)
		{
			cDay=1;
		}
		// LoadObject has to run first, because InitItem writes to the sprites it caches.
		LoadObject();
		InitItem();
	}
	
	/// <summary>
	/// Click_Button calls main, so this must be set before the reward button is clicked.
	/// </summary>
	public void setMain(mainpanel Main)
	{
		main=Main;
	}
	
	void LoadObject()
	{
		// GameObject.Find only returns active objects with exactly these names; a missing one
		// breaks the sprite lookups below.
		bu_day1=GameObject.Find("Bu_day_1");
		bu_day2=GameObject.Find("Bu_day_2");
		bu_day3=GameObject.Find("Bu_day_3");
		bu_day4=GameObject.Find("Bu_day_4");
		bu_day5=GameObject.Find("Bu_day_5");
		bu_day6=GameObject.Find("Bu_day_6");
		bu_day7=GameObject.Find("Bu_day_7");
		
		
		sp_day1=bu_day1.GetComponentInChildren<UISprite>();
		sp_day2=bu_day2.GetComponentInChildren<UISprite>();
		sp_day3=bu_day3.GetComponentInChildren<UISprite>();
		sp_day4=bu_day4.GetComponentInChildren<UISprite>();
		sp_day5=bu_day5.GetComponentInChildren<UISprite>();
		sp_day6=bu_day6.GetComponentInChildren<UISprite>();
		sp_day7=bu_day7.GetComponentInChildren<UISprite>();
	}
	
	void Click_Button(GameObject obj)
	{
		
		Debug.Log("Get Reward!!");
		SendToAndroid.Instance.Send(SendToAndroid.Instance.GetRewardBtn);
		switch(cDay)
		{
			case 1:
				MainInfro.GoldNumber += 500;
				PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
				break;
			case 2:
				MainInfro.GoldNumber += 1000;
				PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
				break;
			case 3:
				MainInfro.defen_number += 2;
				PlayerPrefs.SetInt(MainValue.PREDEFEN,MainInfro.defen_number);
				break;
			case 4:
				MainInfro.GoldNumber += 1500;
				PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
				break;
			case 5:
				MainInfro.dargon_number += 2;
				PlayerPrefs.SetInt(MainValue.PREDARGON,MainInfro.dargon_number);
				break;
			case 6:
				MainInfro.GoldNumber += 2000;
				PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
				break;
			case 7:
				MainInfro.CryNumber += 50;
				PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
				break;
		}
		
		main.flashGold();
		main.flashItem();
		
		// Saving today as the claim day makes tomorrow's Start see a gap of 1 and advance the
		// streak.
		PlayerPrefs.SetInt(oldStr,nowDay);
		
		PlayerPrefs.SetInt(datStr,cDay);
		main.PanelState(0);
		
		// Hiding the panel removes the button until the panel is shown again.
		myObject.SetActive(false);
	}
		
	void GrayAll()
	{
		sp_day1.color=Color.gray;
		sp_day2.color=Color.gray;
		sp_day3.color=Color.gray;
		sp_day4.color=Color.gray;
		sp_day5.color=Color.gray;
		sp_day6.color=Color.gray;
		sp_day7.color=Color.gray;
	}
	
	void InitItem()
	{
		GrayAll();
		// Only the current day's button gets a collider and a click handler. The yi_day markers
		// for days 1 through cDay-1 are switched on to show earlier days of the streak.
		switch(cDay)
		{
			case 1:
				sp_day1.color=Color.white;
				bu_day1.collider.enabled=true;
				UIEventListener.Get(bu_day1).onClick = Click_Button;
				break;
			case 2:
				sp_day2.color=Color.white;
				bu_day2.collider.enabled=true;
				UIEventListener.Get(bu_day2).onClick = Click_Button;
				yi_day1.SetActive(true);
				break;
			case 3:
				sp_day3.color=Color.white;
				bu_day3.collider.enabled=true;
				UIEventListener.Get(bu_day3).onClick = Click_Button;
				yi_day1.SetActive(true);	
				yi_day2.SetActive(true);
				break;
			case 4:
				sp_day4.color=Color.white;
				bu_day4.collider.enabled=true;
				UIEventListener.Get(bu_day4).onClick = Click_Button;
				yi_day1.SetActive(true);
				yi_day2.SetActive(true);
				yi_day3.SetActive(true);
				break;
			case 5:		
				sp_day5.color=Color.white;
				bu_day5.collider.enabled=true;
				UIEventListener.Get(bu_day5).onClick = Click_Button;
				yi_day1.SetActive(true);
				yi_day2.SetActive(true);
				yi_day3.SetActive(true);
				yi_day4.SetActive(true);
				break;
			case 6:
				sp_day6.color=Color.white;
				bu_day6.collider.enabled=true;
				UIEventListener.Get(bu_day6).onClick = Click_Button;
				yi_day1.SetActive(true);
				yi_day2.SetActive(true);
				yi_day3.SetActive(true);
				yi_day4.SetActive(true);
				yi_day5.SetActive(true);
				break;
			case 7:
				sp_day7.color=Color.white;
				bu_day7.collider.enabled=true;
				UIEventListener.Get(bu_day7).onClick = Click_Button;
				yi_day1.SetActive(true);
				yi_day2.SetActive(true);
				yi_day3.SetActive(true);
				yi_day4.SetActive(true);
				yi_day5.SetActive(true);
				yi_day6.SetActive(true);
				break;
		}
	}
} 
