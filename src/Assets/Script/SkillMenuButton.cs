/*
 * Drives one upgrade button. FixedUpdate reads the level of the stat chosen by wich and shows it
 * as level+1 over the cap. It also prices the next upgrade and greys the up sprite when the
 * upgrade can't be bought. OnClick then spends UpGold and raises that level in MainInfro and
 * PlayerPrefs, or opens pay when gold is short. UpGold is computed only in FixedUpdate, so a click
 * relies on FixedUpdate having run first.
 */
using UnityEngine;

public class SkillMenuButton : MonoBehaviour {
	public UILabel Gold ;
	public UILabel Lv;

	public enum Wich
	{
		Drangon,
		Speed,
		Act,
		Def,
		MaxHp,
		MpAdd,
		Item
	}
	private int UpGold;
	private int NowLv;
	public GameObject pay;
	public Wich wich;
	public UISprite up;
	private bool isAdle=true;
	void Start () {
	
	
	}

	void OnClick()
	{
		if (wich ==Wich.Act)
		{
			// Attack caps at level 2 (shown as 3/3). Every other stat caps at 11 (shown as 12/12).
			if (MainInfro.GoldNumber>=UpGold&&NowLv<2)
			{
				MainInfro.GoldNumber-=UpGold;
				PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
				MainInfro.AtkLv++;
				NowLv=MainInfro.AtkLv;
				PlayerPrefs.SetInt(MainValue.PREATK,MainInfro.AtkLv);
			}
			else if (MainInfro.GoldNumber<UpGold)
			{
				// At the cap with enough gold, a click does nothing; only a shortage of gold opens
				// pay.
				pay.SetActive(true);
			}
		}
		else
		{
			if (MainInfro.GoldNumber>=UpGold&&NowLv<11)
			{
				MainInfro.GoldNumber-=UpGold;
				PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
				if (wich ==Wich.Drangon)
				{
					MainInfro.Boom++;
					NowLv=MainInfro.Boom;
					PlayerPrefs.SetInt(MainValue.PREBOOM,MainInfro.Boom);
				}
				else if (wich==Wich.Speed)
				{
					MainInfro.SpeedLv++;
					NowLv=MainInfro.SpeedLv;
					PlayerPrefs.SetInt(MainValue.PRESPEED,MainInfro.SpeedLv);
				}
				else if (wich==Wich.Def)
				{
					MainInfro.DefLv++;
					NowLv=MainInfro.DefLv;
					PlayerPrefs.SetInt(MainValue.PREDEF,MainInfro.DefLv);
				}
				else if (wich==Wich.MaxHp)
				{
					MainInfro.HPMAX+=2;
					// Max HP starts from 10 and each level adds 2, so an HPMAX of 14 is level 2.
					NowLv=(int)((MainInfro.HPMAX-10)/2);
					PlayerPrefs.SetFloat(MainValue.PREHP,MainInfro.HPMAX);
				}
				else if (wich==Wich.MpAdd)
				{
					MainInfro.MpAddLv+=1;
					NowLv=(int)MainInfro.MpAddLv;
					PlayerPrefs.SetFloat(MainValue.PREMPADD,MainInfro.MpAddLv);
				}
				else if (wich==Wich.Item)
				{
					MainInfro.ItemLv++;
					NowLv=MainInfro.ItemLv;
					PlayerPrefs.SetInt(MainValue.PREITEM,MainInfro.ItemLv);
				}
			}
			else if (MainInfro.GoldNumber<UpGold)
			{
				pay.SetActive(true);
			}
		}
	}

	void FixedUpdate()
	{
		if (wich==Wich.Drangon)
		{
			Lv.text=""+(MainInfro.Boom+1)+"/12";
			NowLv=MainInfro.Boom;
		}
		else if (wich ==Wich.Speed)
		{
			Lv.text=""+(MainInfro.SpeedLv+1)+"/12";
			NowLv=MainInfro.SpeedLv;
		}
		else if (wich==Wich.Act)
		{
			Lv.text=""+(MainInfro.AtkLv+1)+"/3";
			NowLv=MainInfro.AtkLv;
		}
		else if (wich==Wich.Def)
		{
			Lv.text=""+(MainInfro.DefLv+1)+"/12";
			NowLv=MainInfro.DefLv;
		}
		else if (wich==Wich.MaxHp)
		{
			Lv.text=""+((int)((MainInfro.HPMAX-10)/2)+1)+"/12";
			NowLv=(int)((MainInfro.HPMAX-10)/2);
		}
		else if (wich==Wich.MpAdd)
		{
			Lv.text=""+(MainInfro.MpAddLv+1f)+"/12";
			NowLv=(int)MainInfro.MpAddLv;
		}
		else if (wich==Wich.Item)
		{
			Lv.text=""+(MainInfro.ItemLv+1)+"/12";
			NowLv=MainInfro.ItemLv;
		}
		// Attack cost grows linearly, so level 1 costs 3000. The other costs grow with the square,
		// so level 3 costs 100+9*30=370.
		if (wich==Wich.Act)
		{
			UpGold=1500+NowLv*1500;
			Gold.text=""+UpGold;
		}
		else
		{
			UpGold=100+NowLv*NowLv*30;
			Gold.text=""+UpGold;
		}
		int maxLv;
		if (wich==Wich.Act)
		{
			maxLv=2;
		}
		else
		{
			maxLv=11;
		}
		if (MainInfro.GoldNumber>=UpGold&&NowLv<maxLv)
		{
			// isAdle tracks the current tint, so the sprite color changes only when affordability
			// flips.
			if (!isAdle)
			{
				isAdle=true;
				up.color=new Color(1f,1f,1f,1f);
			}
		}
		else if (isAdle)
		{
			isAdle=false;
			up.color=new Color(0.4392157f,0.42352942f,0.42352942f,1f);
		}
	}
}
