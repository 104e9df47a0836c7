/*
 * Shows the heart count and the countdown to the next refill. MainInfro.Heart_SaveTime is an
 * absolute deadline in whole seconds, and one heart is earned every 900 seconds up to 5. Start
 * credits hearts earned while away and repairs the deadline. After that, timeAdd runs once a
 * second, counting the remaining seconds down and redrawing the hearts through FlashStar when the
 * shared count changes.
 */
using UnityEngine;
using System;

public class TopMenuSc : MonoBehaviour {

	private UISprite Top_heart1;
	private UISprite Top_heart2;
	private UISprite Top_heart3;
	private UISprite Top_heart4;
	private UISprite Top_heart5;
	private UILabel La_NumberHeart;
	/// <summary>
	/// Count last drawn by FlashStar. timeAdd compares it with MainInfro.Heart_Number to catch
	/// changes made elsewhere, such as a heart spent from the pause menu.
	/// </summary>
	private int Old_Number;
	private int endTime;
	private int currentTime;
	private int startTime;
	private int second;
	private int minute;
	// Use this for initialization
	void Start () {
		InitState();
		startTime = MainInfro.Heart_SaveTime - (int)(DateTime.Now.Ticks / 10000000);
		if(startTime < 0 && MainInfro.Heart_Number < 5) {
			// Each full 900 seconds past the deadline earns a heart. A deadline 500 seconds past
			// gives i = 0, and the first timeAdd tick then grants that heart.
			int i = -startTime / 900;
			if(i > 0) {
				MainInfro.Heart_Number += i;
				if(MainInfro.Heart_Number > 5) {
					MainInfro.Heart_Number = 5;
				} else if(MainInfro.Heart_Number < 5) {
					// Carries the partial interval forward. Being 2000 seconds overdue gives i = 2
					// and a new deadline of now + 900 - 2000 + 1800, that is now + 700.
					MainInfro.Heart_SaveTime = (int)(DateTime.Now.AddMinutes(15).Ticks / 10000000) + startTime - i * 60 * 15;
					PlayerPrefs.SetInt(MainValue.TIME_HEART, MainInfro.Heart_SaveTime);
					startTime = MainInfro.Heart_SaveTime - (int)(DateTime.Now.Ticks / 10000000);
				}
			}

		}
		else if(startTime > 900) {
			// A deadline more than one 900-second interval ahead is reset to exactly 15 minutes
			// from now.
			MainInfro.Heart_SaveTime = (int)(DateTime.Now.AddMinutes(15).Ticks / 10000000);
			PlayerPrefs.SetInt(MainValue.TIME_HEART,MainInfro.Heart_SaveTime);
			startTime = 900;
		}
		InvokeRepeating("timeAdd",0f,1f);
		FlashStar(MainInfro.Heart_Number);
	}

	private void FlashStar(int number) {
		switch(number) {
		case 0 :
			Top_heart1.color = Color.black;
			Top_heart2.color = Color.black;
			Top_heart3.color = Color.black;
			Top_heart4.color = Color.black;
			Top_heart5.color = Color.black;
			break;
		case 1 :
			Top_heart1.color = Color.white;
			Top_heart2.color = Color.black;
			Top_heart3.color = Color.black;
			Top_heart4.color = Color.black;
			Top_heart5.color = Color.black;
			break;
		case 2 :
			Top_heart1.color = Color.white;
			Top_heart2.color = Color.white;
			Top_heart3.color = Color.black;
			Top_heart4.color = Color.black;
			Top_heart5.color = Color.black;
			break;
		case 3 :
			Top_heart1.color = Color.white;
			Top_heart2.color = Color.white;
			Top_heart3.color = Color.white;
			Top_heart4.color = Color.black;
			Top_heart5.color = Color.black;
			break;
		case 4 :
			Top_heart1.color = Color.white;
			Top_heart2.color = Color.white;
			Top_heart3.color = Color.white;
			Top_heart4.color = Color.white;
			Top_heart5.color = Color.black;
			break;
		case 5 :
			Top_heart1.color = Color.white;
			Top_heart2.color = Color.white;
			Top_heart3.color = Color.white;
			Top_heart4.color = Color.white;
			Top_heart5.color = Color.white;
			break;
		}
		Old_Number = number;
	}

	private void InitState() {
		La_NumberHeart = GameObject.Find("Heart_Number").GetComponent<UILabel>();
		Top_heart1 = GameObject.Find("Top_Heart1").GetComponent<UISprite>();
		Top_heart2 = GameObject.Find("Top_Heart2").GetComponent<UISprite>();
		Top_heart3 = GameObject.Find("Top_Heart3").GetComponent<UISprite>();
		Top_heart4 = GameObject.Find("Top_Heart4").GetComponent<UISprite>();
		Top_heart5 = GameObject.Find("Top_Heart5").GetComponent<UISprite>();
	}

	private void timeAdd() {
		if(Old_Number != MainInfro.Heart_Number) {
			FlashStar(MainInfro.Heart_Number);
		}
		if(MainInfro.is_Heart_infinite == 0) {
			if(MainInfro.Heart_Number < 5) {
				// The countdown moves by one per tick instead of re-reading the clock; 125 seconds
				// left shows as "02:05".
				endTime = startTime - 1;
				if(endTime >= 0) {
					minute = endTime / 60;
					second = endTime % 60;
					string s1;
					if(second < 10) {
						s1 = ":0";
					} else {
						s1 = ":";
					}
					string s2;
					if(minute < 10) {
						s2 = "0";
					} else {
						s2 = "";
					}
					La_NumberHeart.text = s2 + minute + s1 + second;
					startTime = endTime;
				}else {
					// Once the count passes zero a heart is granted and saved. If the count is
					// still below 5, a new 15-minute deadline starts.
					MainInfro.Heart_Number ++;
					FlashStar(MainInfro.Heart_Number);
					PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
					if(MainInfro.Heart_Number < 5) {
						MainInfro.Heart_SaveTime = (int)(DateTime.Now.AddMinutes(15).Ticks / 10000000);
						PlayerPrefs.SetInt(MainValue.TIME_HEART, MainInfro.Heart_SaveTime);
						startTime = MainInfro.Heart_SaveTime - (int)(DateTime.Now.Ticks / 10000000);
					}
				}
			} else if(MainInfro.Heart_Number == 5) {
				La_NumberHeart.text = "max";
			} else if(MainInfro.Heart_Number > 5) {
				// Above 5 the surplus is shown as "+N" and ticking stops, as it does for infinite
				// hearts, so the label is no longer refreshed.
				La_NumberHeart.text = "+" + (MainInfro.Heart_Number - 5);
				CancelInvoke();
			}
		} else {
			La_NumberHeart.text = "Infinite";
			CancelInvoke();
		}
	}
}
