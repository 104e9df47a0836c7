/*
 * Runs one of four game-over button actions, chosen by the Style field, when the button is
 * clicked. Reft spends 10 crystals to revive the player where they fell. Back settles the ShengCun
 * result in jiesuan, spends a heart and returns to scene 0. Conu settles the RenWu result in renwu
 * and returns to scene 0. Retu spends a heart and reloads MainInfro.Sence. Every action writes its
 * results into MainInfro statics and PlayerPrefs, and Start must run before any revive because it
 * looks up the player.
 */
using System;
using UnityEngine;

public class GameOverButton : MonoBehaviour {
	GameObject player;
	public GameObject gameOver;
	
	public enum Style
	{
		Conu =0,
		Back=1,
		Reft=2,
		Retu=3
		}
	
	public Style style;
	
	MainUi ui;
	// Use this for initialization
	void Start () {
		// The player is looked up by name only here, so Relife and RelifeRV need Start to have run
		// and an object named "player" to exist.
		player = GameObject.Find ("player");
		ui = Camera.main.GetComponent<MainUi>();

	}
	/// <summary>
	/// Acts only in MODE_RENWU. Stars are saved under CUSTOMSOUR+Custom only when they beat the
	/// stored count, and STARTNUMBER grows by the gain: a stored 1 and a new 3 stores 3 and adds 2.
	/// </summary>
	void renwu ()
	{
		if (MainInfro.GameModel == MainValue.MODE_RENWU) {
						int oldstar = PlayerPrefs.GetInt (MainValue.CUSTOMSOUR + MainInfro.Custom);
						if (RenWuSc.isComplet > oldstar) {
								PlayerPrefs.SetInt (MainValue.CUSTOMSOUR + MainInfro.Custom, RenWuSc.isComplet);
								int ptstart = PlayerPrefs.GetInt(MainValue.STARTNUMBER,0);
						ptstart += RenWuSc.isComplet - oldstar;
						PlayerPrefs.SetInt(MainValue.STARTNUMBER,ptstart);
						if(RenWuSc.isComplet >=3 ){
							// Integer division makes the crystal bonus 1 for Custom 1 through 10
							// and 2 for Custom 11 through 21.
							MainInfro.CryNumber += 1 + MainInfro.Custom / 11;
							MainInfro.CryAdd_Scour = 1 + MainInfro.Custom / 11 ;
							PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
						}
						
						}
						// Gold is paid even when the star count did not improve: Custom 4 with 2
						// stars gives 150 + 4*5*2 = 190.
						MainInfro.GoldNumber += 150 + MainInfro.Custom * 5 * RenWuSc.isComplet;
						MainInfro.GoldAdd_Scour = 150 + MainInfro.Custom * 5 * RenWuSc.isComplet ;
						MainInfro.RenWu_OldStar = oldstar;
						// Each star adds 1000 points, so a score of 2500 with 2 stars gives 4500.
						MainInfro.RenWu_Scour = MainUi.Scour + RenWuSc.isComplet * 1000;
				}
	
		
		}
	
	/// <summary>
	/// Acts only in MODE_SHENGCUN. When Rank is below 4, Rank and Old_Rank are set from Sence (1
	/// gives 0, 2 gives 1, 3 gives 2, 4 gives 3) and the payout is R_gold+100. Rank 4 or above is
	/// left as it is and pays R_gold+5000.
	/// </summary>
	void jiesuan ()
	{
		if (MainInfro.GameModel == MainValue.MODE_SHENGCUN) {
			int Addgold = 0;
			if (MainInfro.Rank < 4) {
				if (MainInfro.Sence == 1) {
					MainInfro.Rank = 0;
					MainInfro.Old_Rank = 0;
					MainInfro.isFailed = true;
					} else if (MainInfro.Sence == 2) {
					MainInfro.Rank = 1;
						MainInfro.Old_Rank = 1;
					} else if (MainInfro.Sence == 3) {
					MainInfro.Rank = 2;
						MainInfro.Old_Rank = 2;
					} else if (MainInfro.Sence == 4) {
					MainInfro.Rank = 3;
						MainInfro.Old_Rank = 3;
					}
				
				Addgold = GameStatic.R_gold + 100;
				} else {
				Addgold = GameStatic.R_gold + 5000;
				}
			// The saved PRERANK only ever rises.
			int preRank = PlayerPrefs.GetInt (MainValue.PRERANK, 0);
			if (preRank < MainInfro.Rank) {
					PlayerPrefs.SetInt (MainValue.PRERANK, MainInfro.Rank);
				}
			
			Debug.Log ("Rank" + MainInfro.Rank + "sence" + MainInfro.Sence);
			MainInfro.GoldNumber += Addgold;
			MainInfro.GoldAdd_Scour = Addgold;
			int pt_oldscour = PlayerPrefs.GetInt (MainValue.PRESCOUR);
			// The old best is captured before PRESCOUR can be overwritten below, so the old and
			// new scores can both be shown.
			MainInfro.ShengCun_OldScour = pt_oldscour;
			MainInfro.ShengCun_Scour = MainUi.Scour;
			// Crystals are paid once per set flag, 5 per rank above 0: Old_Rank 3 gives 5+2*5 =
			// 15. The flag is then cleared and the next time is set 12 hours ahead.
			if (MainInfro.is_ShengCun_Cry && MainInfro.Old_Rank >= 1) {
						MainInfro.CryNumber += 5 + (MainInfro.Old_Rank - 1) * 5;
						MainInfro.CryAdd_Scour = 5 + (MainInfro.Old_Rank - 1) * 5;
						MainInfro.is_ShengCun_Cry = false;
					// Ticks count 100-nanosecond units, so dividing by 10,000,000 stores whole
					// seconds as an int.
					PlayerPrefs.SetInt (MainValue.TIME_SHENGCUN, (int)(System.DateTime.Now.AddHours (12).Ticks / 10000000));
				}
				
				if (pt_oldscour < MainUi.Scour) {
					PlayerPrefs.SetInt (MainValue.PRESCOUR, MainUi.Scour);
				}
			}
		}
	void OnClick ()
	{
		if (style == Style.Reft) {
			
			// The message is sent even when fewer than 10 crystals stop the revive.
			SendToAndroid.Instance.Send (SendToAndroid.Instance.ReviveBtn);
			if (MainInfro.CryNumber >= 10) {
								MainInfro.CryNumber -= 10;
				PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
								Relife ();
						}
		}
				else if (style == Style.Back) {
						SendToAndroid.Instance.Send (SendToAndroid.Instance.Return);
						SendToAndroid.Instance.Send (SendToAndroid.Instance.ScoreScene);
						// Settlement reads MainUi.Scour and GameStatic.R_gold, so it runs before
						// MainUi.init and the scene load.
						jiesuan ();
						
						// A heart is spent only when hearts are not infinite and at least one is
						// left.
						if (MainInfro.is_Heart_infinite == 0 && MainInfro.Heart_Number > 0) {
				
								// The 15-minute timer restarts only when hearts were full (5) or
								// the old timer had run out. Otherwise the running timer is kept.
								if (MainInfro.Heart_Number == 5 || (MainInfro.Heart_SaveTime - (int)(DateTime.Now.Ticks /10000000))<= 0) {
										MainInfro.Heart_SaveTime = (int)(DateTime.Now.AddMinutes (15).Ticks /10000000);
										PlayerPrefs.SetInt (MainValue.TIME_HEART, (int)(DateTime.Now.AddMinutes (15).Ticks /10000000));
				
								}
				
								MainInfro.Heart_Number --;
				
				
								PlayerPrefs.SetInt (MainValue.HEART_NUMBER, MainInfro.Heart_Number);
						}
						MainUi.init ();
						
						if (MainInfro.GameModel == MainValue.MODE_RENWU) {
								MainInfro.isFailed = true;
								MainInfro.is_GameOver = true;
						} else {
								MainInfro.is_GameOver = true;
						}
			
			
			
			
			
						Application.LoadLevel (0);
						
			
			
			
			
				} else if (style == Style.Conu) {
						SendToAndroid.Instance.Send (SendToAndroid.Instance.BackToMainMenuWin);
						SendToAndroid.Instance.Send (SendToAndroid.Instance.ScoreScene);
			
						// renwu runs before is_GameOver is set. The lines after LoadLevel still
						// run in this call.
						renwu ();
						MainInfro.is_GameOver = true;
						Application.LoadLevel (0);
						gameOver.SetActive (false);
						MainInfro.isFailed = false;
				} else if (style == Style.Retu) {
					// Retu does nothing without infinite hearts or at least one heart. It spends a
					// heart by the same timer rule as Back.
					if (MainInfro.is_Heart_infinite == 1 || MainInfro.Heart_Number >= 1) {
						if (MainInfro.is_Heart_infinite == 0) {
				
								if (MainInfro.Heart_Number == 5 || (MainInfro.Heart_SaveTime - (int)(DateTime.Now.Ticks / 10000000))<= 0) {
										MainInfro.Heart_SaveTime = (int)(DateTime.Now.AddMinutes (15).Ticks / 10000000);
					
										PlayerPrefs.SetInt (MainValue.TIME_HEART, (int)(DateTime.Now.AddMinutes (15).Ticks / 10000000));
				
								}
				
								MainInfro.Heart_Number --;
				
				
								PlayerPrefs.SetInt (MainValue.HEART_NUMBER, MainInfro.Heart_Number);
						}
			
						Application.LoadLevel (MainInfro.Sence);
					}
				}
		}
	private void PayCry ()
	{
		using (AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject minstance = unity.GetStatic<AndroidJavaObject> ("currentActivity")) {
				minstance.Call ("Pay", new object[] {"7"});
			}
		}
		}
	/// <summary>
	/// Grants 100 gold to both the saved total and this run's R_gold, refills Hp to HPMAX, and
	/// lifts the player to y=2 at the same x. It also clears velocity, restores gravity, sets the
	/// fly action, hides the game-over panel and resumes play.
	/// </summary>
	private void Relife()
	{
		MainInfro.GoldNumber += 100;
		GameStatic.R_gold +=100;
		PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
		MainUi.Hp = (int)MainInfro.HPMAX;
		player.transform.position = new Vector3(player.transform.position.x,2f,0);
		
				player.rigidbody.velocity = new Vector3 (0, 0, 0);
				player.rigidbody.useGravity = true;
				Player_Sc.Action = Player_Sc.AC_FLY;
				gameOver.SetActive (false);
				MainUi.isGameStar = true;
				}
	/// <summary>
	/// Carries out the same revive steps as Relife.
	/// </summary>
	void RelifeRV (string result)
	{
			MainInfro.GoldNumber += 100;
			GameStatic.R_gold +=100;
		    PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
			MainUi.Hp = (int)MainInfro.HPMAX;
			player.transform.position = new Vector3 (player.transform.position.x, 2f, 0);
		
			player.rigidbody.velocity = new Vector3 (0, 0, 0);
			player.rigidbody.useGravity = true;
			Player_Sc.Action = Player_Sc.AC_FLY;
			gameOver.SetActive (false);
			MainUi.isGameStar = true;
		}
	}
