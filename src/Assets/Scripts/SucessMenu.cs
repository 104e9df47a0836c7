/*
 * Fills in the end-of-level result panel from the scores left in MainInfro. Start must find every
 * widget through InitObject before FlashState reads them. Survival mode shows the old and new
 * score, a record badge and a letter rank. Any other mode shows the stars saved for the current
 * custom level and a failed or passed state, and sends one colon-joined result line through
 * SendToAndroid. StateClear zeros the shared result fields.
 */
using UnityEngine;
using System;

public class SucessMenu : MonoBehaviour {
	private UILabel Sucess_La_CryAdd;
	private UILabel Sucess_La_FarSour;
	private UILabel Sucess_La_GoldAdd;
	private UILabel Sucess_La_NewScour;
	private UILabel Sucess_La_OldScour;
	private UILabel Next_label;
	private GameObject Sucess_Rank_Object;
	private GameObject Sucess_NewImage;
	private GameObject Sucess_Back;
	private GameObject Sucess_OldObject;
	private GameObject Sucess_Renwu_Rank;
	private GameObject Renwu_faild;
	private GameObject Next_button;
	private UISprite Sucess_Rank_Image;
	private UISprite Sucess_Renwu_s1;
	private UISprite Sucess_Renwu_s2;
	private UISprite Sucess_Renwu_s3;


	// Use this for initialization
	void Start () {
		InitObject();
		FlashState();
	}
	
	private void InitObject() {
		
		Sucess_La_CryAdd = GameObject.Find("Sucess_La_CryAdd").GetComponent<UILabel>();
		Sucess_La_FarSour = GameObject.Find("Sucess_La_FarSour").GetComponent<UILabel>();
		Sucess_La_GoldAdd = GameObject.Find("Sucess_La_GoldAdd").GetComponent<UILabel>();
		Sucess_La_NewScour = GameObject.Find("Sucess_La_NewScour").GetComponent<UILabel>();
		Sucess_La_OldScour = GameObject.Find("Sucess_La_OldScour").GetComponent<UILabel>();
		Sucess_Rank_Object = GameObject.Find("Sucess_Rank");
		Sucess_NewImage = GameObject.Find("Sucess_NewImage");
		Sucess_Back = GameObject.Find("Sucess_Button");
		Sucess_OldObject = GameObject.Find("Sucess_OldObject");
		Sucess_Renwu_Rank = GameObject.Find("Sucess_Renwu_Rank");
		Renwu_faild = GameObject.Find("Sucess_La_faild");
		Next_button = GameObject.Find("Next_Button");
		Next_label = Next_button.GetComponentInChildren<UILabel>();
		Sucess_Rank_Image = Sucess_Rank_Object.GetComponent<UISprite>();
		Sucess_Renwu_s1 = GameObject.Find("Sucess_Renwu_s1").GetComponent<UISprite>();
		Sucess_Renwu_s2 = GameObject.Find("Sucess_Renwu_s2").GetComponent<UISprite>();
		Sucess_Renwu_s3 = GameObject.Find("Sucess_Renwu_s3").GetComponent<UISprite>();
	}

	/// <summary>
	/// Zeros the shared per-run results so later runs start counting from nothing. It touches no
	/// widgets, so it can run before InitObject.
	/// </summary>
	public void StateClear() {
		MainInfro.ShengCun_Scour = 0;
		MainInfro.GoldAdd_Scour = 0;
		MainInfro.CryAdd_Scour = 0;
		MainInfro.Mounster_Des = 0;
		MainInfro.ShengCun_OldScour = 0;
		MainInfro.ShengCun_Scour = 0;
		MainInfro.Old_Rank = 0;

		MainInfro.RenWu_OldStar = 0;
		MainInfro.RenWu_Scour = 0;
	}

	public void FlashState() {
		if(MainInfro.Old_GameMode == MainValue.MODE_SHENGCUN) {
			Sucess_OldObject.SetActive(true);
			Sucess_Renwu_Rank.SetActive(false);
			Renwu_faild.SetActive(false);
			int oldScour = MainInfro.ShengCun_OldScour;
			Sucess_La_OldScour.text = oldScour + "";
			// The custom format "0,00" groups thousands and pads to at least two digits: 5 shows
			// as "05", and 12345 as "12,345".
			Sucess_La_NewScour.text = String.Format("{0:0,00}",MainInfro.ShengCun_Scour);
			Sucess_La_GoldAdd.text = "+" + String.Format("{0:0,00}" ,MainInfro.GoldAdd_Scour);
			Sucess_La_CryAdd.text = "+" + String.Format("{0:0,00}" ,MainInfro.CryAdd_Scour);
			Sucess_La_FarSour.text = "" + String.Format("{0:0,00}" ,MainInfro.Mounster_Des);
			Next_label.text = "Retry";
			// The record badge appears only for a strictly higher score; an equal score hides it.
			if(MainInfro.ShengCun_Scour > oldScour) {
				Sucess_NewImage.SetActive(true);
			} else {
				Sucess_NewImage.SetActive(false);
			}
			Sucess_Rank_Object.SetActive(true);
			// Old_Rank 0 to 4 maps to the letters d, c, b, a and s; any other value falls back to
			// d.
			switch(MainInfro.Old_Rank) {
			case 0 :
				Sucess_Rank_Image.spriteName = "d";
				break;
			case 1 :
				Sucess_Rank_Image.spriteName = "c";
				break;
			case 2 :
				Sucess_Rank_Image.spriteName = "b";
				break;
			case 3 :
				Sucess_Rank_Image.spriteName = "a";
				break;
			case 4 :
				Sucess_Rank_Image.spriteName = "s";
				break;
			default :
				Sucess_Rank_Image.spriteName = "d";
				break;
			}
		} else {
			Sucess_OldObject.SetActive(false);
			Sucess_Renwu_Rank.SetActive(true);
			string s1 = "";
			string s2 = "";
			string s3 = "";
			string s4 = "";
			string s5 = "";
			string backString = "";
			// Stars are read per level from a key built by appending MainInfro.Custom to the
			// CUSTOMSOUR prefix. The value defaults to 0 when nothing is saved.
			int iStarNum = PlayerPrefs.GetInt(MainValue.CUSTOMSOUR + MainInfro.Custom,0);
			SetRenwuStar(iStarNum);
			Debug.Log("Get Star Nums : " + iStarNum);
			s1 = iStarNum + "";
			// The badge shows only when the saved star count exceeds RenWu_OldStar.
			if(MainInfro.RenWu_OldStar < iStarNum) {
				Sucess_NewImage.SetActive(true);
			} else {
				Sucess_NewImage.SetActive(false);
			}
			// On failure the score label is blanked, and the reported score comes from
			// ShengCun_Scour instead of RenWu_Scour.
			if(MainInfro.isFailed) {
				Renwu_faild.SetActive(true);
				Sucess_La_NewScour.text = "";
				Next_label.text = "Retry";
				s2 = MainInfro.ShengCun_Scour + "";
				Debug.Log("Fail Score : " + MainInfro.ShengCun_Scour);
			} else {
				Renwu_faild.SetActive(false);
				Sucess_La_NewScour.text = String.Format("{0:0,00}",MainInfro.RenWu_Scour);
				s2 = MainInfro.RenWu_Scour + "";
				Debug.Log("Success Score : " + MainInfro.RenWu_Scour);
				Next_label.text = "Next";
			}
			Sucess_La_GoldAdd.text = "+" + String.Format("{0:0,00}" ,MainInfro.GoldAdd_Scour);
			Sucess_La_CryAdd.text = "+" + String.Format("{0:0,00}" ,MainInfro.CryAdd_Scour);
			Sucess_La_FarSour.text = "" + String.Format("{0:0,00}" ,MainInfro.Mounster_Des);
			Sucess_Rank_Object.SetActive(false);
			Debug.Log("Gold : " + MainInfro.GoldAdd_Scour);
			Debug.Log("Sapphi : " + MainInfro.CryAdd_Scour);
			Debug.Log("Monsters : " + MainInfro.Mounster_Des);
			s3 = MainInfro.GoldAdd_Scour + "";
			s4 = MainInfro.CryAdd_Scour + "";
			s5 = MainInfro.Mounster_Des + "";
			// Fields go in the order stars, score, gold, CryAdd, monsters. For example, 2 stars,
			// score 1500, gold 30, CryAdd 4 and 12 monsters give "2:1500:30:4:12".
			backString = s1 + ":" + s2 + ":" + s3 + ":" + s4 + ":" + s5;
			// The GameIsEnd preference acts as a one-shot flag. The line is sent only when it is
			// 1, then the flag is reset to 0 so a second FlashState call does not send it again.
			if(PlayerPrefs.GetInt ("GameIsEnd") == 1) {
				SendToAndroid.Instance.SendWithStateInfo(backString);
				PlayerPrefs.SetInt("GameIsEnd",0);
			}
		}

	}

	/// <summary>
	/// Earned stars are white and the rest black, filled left to right; values outside 0 to 3 leave
	/// the colors as they were.
	/// </summary>
	private void SetRenwuStar(int number) {
		switch(number) {
		case 0 :
			Sucess_Renwu_s1.color = Color.black;
			Sucess_Renwu_s2.color = Color.black;
			Sucess_Renwu_s3.color = Color.black;
			break;
		case 1 :
			Sucess_Renwu_s1.color = Color.white;
			Sucess_Renwu_s2.color = Color.black;
			Sucess_Renwu_s3.color = Color.black;
			break;
		case 2 :
			Sucess_Renwu_s1.color = Color.white;
			Sucess_Renwu_s2.color = Color.white;
			Sucess_Renwu_s3.color = Color.black;
			break;
		case 3 :
			Sucess_Renwu_s1.color = Color.white;
			Sucess_Renwu_s2.color = Color.white;
			Sucess_Renwu_s3.color = Color.white;
			break;
		}
	}
}
