/*
 * Uses a stocked item on a tap, and SkillWhat picks which one. 1 spawns the Dragon prefab, 2 sets
 * MainUi.isDefan to 3, 3 adds three darts, and 4 heals by 2. Each branch checks its conditions,
 * decrements a count that is saved to PlayerPrefs, and calls SetAction on the Act_Sc that Start
 * finds on the object named Acttek.
 */
using UnityEngine;

public class SkillButton : MonoBehaviour {
	public int SkillWhat=0;
	public GameObject Dragon;
	GameObject play;
	UISprite mainButton;
	Act_Sc act;
	public GameObject pay;
	MainUi mainui;
	UILabel La_number;
	// Use this for initialization
	void Start () {
		play=GameObject.Find("Acttek");
		act=play.GetComponent<Act_Sc>();
		mainui=Camera.mainCamera.GetComponent<MainUi>();
		La_number=this.GetComponentInChildren<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		if (SkillWhat==1)
		{
			// The dragon needs stock, at least 100 gold, and a player who is not in the fly
			// action. Both the gold and the stock are persisted.
			if (MainInfro.dargon_number>=1&&Player_Sc.Action!=Player_Sc.AC_FLY&&MainInfro.GoldNumber>=100)
			{
				MainInfro.GoldNumber-=100;
				PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
				Instantiate(Dragon,new Vector3(play.transform.position.x-7,play.transform.position.y,Dragon.transform.position.z),Dragon.transform.rotation);
				MainUi.DrangonNumber++;
				GameStatic.R_Dragon++;
				act.SetAction();
				MainInfro.dargon_number--;
				PlayerPrefs.SetInt(MainValue.PREDARGON,MainInfro.dargon_number);
			}
			
		}
		else if (SkillWhat==2)
		{
			if (MainUi.isDefan==0&&MainInfro.defen_number>=1)
			{
				MainUi.isDefan=3;
				act.SetAction();
				MainInfro.defen_number--;
				PlayerPrefs.SetInt(MainValue.PREDEFEN,MainInfro.defen_number);
			}
		}
		else if (SkillWhat==3)
		{
			if (MainInfro.skillban_number>=1)
			{
				MainUi.DartCount+=3;
				act.SetAction();
				MainInfro.skillban_number--;
				PlayerPrefs.SetInt(MainValue.PRESKILLBAN,MainInfro.skillban_number);
			}
		}
		else if (SkillWhat==4)
		{
			if (MainUi.Hp<MainInfro.HPMAX)
			{
				if (MainInfro.hpadd_number>0)
				{
					if (MainInfro.GoldNumber>=MainInfro.hpadd_pay)
					{
						MainUi.Hp+=2;
						// The heal is clamped to HPMAX: Hp 9 with a max of 10 ends at 10, not 11.
						if (MainUi.Hp>MainInfro.HPMAX)
						{MainUi.Hp=(int)MainInfro.HPMAX;}
						act.SetAction();
						MainInfro.hpadd_number--;
						PlayerPrefs.SetInt(MainValue.PREHPADD,MainInfro.hpadd_number);
					}
				}
			}

		}
	}

	void paygame()
	{
		if (!MainUi.isPuse)
		{
			mainui.PuseGame();
			
		}
		pay.SetActive(true);

	}
}
