/*
 * Closes a run. init takes an outcome code, clears MainUi's run flags, records the mode and the
 * kill total, saves progress, and shows some of the four GameOver buttons, which it finds by name
 * on first use. isInit lets init run only once until OnDisable clears it.
 */
using UnityEngine;

public class CompletSc : MonoBehaviour {

	GameObject Bu_Conu;
	GameObject Bu_Back;
	GameObject Bu_Reft;
	GameObject Bu_Retu;

	private bool isInit = false;

	void InitObject()
	{
		Bu_Conu = GameObject.Find("GameOver_Conu");
		Bu_Back = GameObject.Find("GameOver_Back");
		Bu_Reft = GameObject.Find("GameOver_Reft");
		Bu_Retu = GameObject.Find("GameOver_Retu");
	}

	public void init(int what)
	{
		if (isInit)
		{
			return;
		}
		isInit = true;
		if (!Bu_Conu)
		{
			InitObject();
		}
		MainUi.isGameStar = false;
		MainUi.isGameOver = true;
		MainInfro.Old_GameMode = MainInfro.GameModel;
		MainInfro.Mounster_Des = GameStatic.R_Ty + GameStatic.R_Lr + GameStatic.R_Yz;
		if (what == 1 || what == 3)
		{
			PlayerPrefs.SetInt("GameIsEnd", 1);
		}
		if (what == 1)
		{
			// The saved unlock never goes down, and it is set only while Custom is under 40:
			// unlock 3 with Custom 3 stores 4, and Custom 40 stores nothing.
			int unlock = PlayerPrefs.GetInt(MainValue.UNLOCKNUM, 1);
			if (unlock < MainInfro.Custom + 1 && MainInfro.Custom < 40)
			{
				PlayerPrefs.SetInt(MainValue.UNLOCKNUM, MainInfro.Custom + 1);
			}
			ShowButton(true, false, false, false);
		}
		else if (what == 4)
		{
			MainInfro.Rank = 4;
			MainInfro.Old_Rank = 4;
			ShowButton(false, true, false, false);
		}
		else
		{
			// Every code other than 1 and 4 ends up here; only code 2 also sets Rank to 0.
			if (what == 2)
			{
				MainInfro.Rank = 0;
			}
			ShowButton(false, true, true, true);
		}
	}

	void ShowButton(bool conu, bool back, bool reft, bool retu)
	{
		Bu_Conu.SetActive(conu);
		Bu_Back.SetActive(back);
		Bu_Reft.SetActive(reft);
		Bu_Retu.SetActive(retu);
	}

	void OnDisable()
	{
		isInit = false;
	}
}
