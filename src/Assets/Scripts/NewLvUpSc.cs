/*
 * Fills the info panel for the hero named in MainInfro.whatPlayer: a display name and star level,
 * a skill icon and four fill bars. Awake finds every widget by name once. FlashPlayInfo and
 * FlashSkill read that hero's level and MainValue thresholds, and ReceivePay raises the level and
 * redraws both. A whatPlayer other than warrior, acher or magic changes nothing.
 */
using UnityEngine;

public class NewLvUpSc : MonoBehaviour {

	UILabel Play_name;
	LvStarSc lvstar;
	UISprite Info_Skill_Image,Info_Skill_pross,Info_Act_Pross,Info_Mgadd_Pross,Info_Super_Pross;

	void Awake () {
		InitObject ();
	}

	void InitObject () {
		// GameObject.Find returns only active objects, so InfoPanel and these children must be
		// active at Awake; otherwise GetComponent is called on null and throws.
		Play_name = GameObject.Find ("Info_Play_name").GetComponent<UILabel> ();
		lvstar = GameObject.Find ("Info_Lv").GetComponent<LvStarSc> ();
		Info_Skill_Image = GameObject.Find ("Info_Skill_Image").GetComponent<UISprite> ();
		Info_Skill_pross = GameObject.Find ("Info_Skill_pross").GetComponent<UISprite> ();
		Info_Act_Pross = GameObject.Find ("Info_Act_Pross").GetComponent<UISprite> ();
		Info_Mgadd_Pross = GameObject.Find ("Info_Mgadd_Pross").GetComponent<UISprite> ();
		Info_Super_Pross = GameObject.Find ("Info_Super_Pross").GetComponent<UISprite> ();
	}

	public void FlashPlayInfo () {
		if (MainInfro.whatPlayer.Equals ("warrior")) {
			Play_name.text = "Warrior";
			lvstar.setLv (MainInfro.LV_WARRIOR);
		} else if (MainInfro.whatPlayer.Equals ("acher")) {
			Play_name.text = "Archer";
			lvstar.setLv (MainInfro.LV_ACHER);
		} else if (MainInfro.whatPlayer.Equals ("magic")) {
			Play_name.text = "Wizard";
			lvstar.setLv (MainInfro.LV_MAGIC);
		}
	}

	public void FlashSkill () {
		if (MainInfro.whatPlayer.Equals ("warrior")) {
			SetSkill ("jianqi", MainInfro.LV_WARRIOR, MainValue.INFO_WARRIOR_SKILLLV1, MainValue.INFO_WARRIOR_SKILLLV2,
				MainValue.INFO_WARRIOR_ACTLV1, MainValue.INFO_WARRIOR_ACTLV2, MainValue.INFO_WARRIOR_MGMAX, MainValue.INFO_WARRIOR_SUPERMAX);
		} else if (MainInfro.whatPlayer.Equals ("acher")) {
			SetSkill ("Sjian", MainInfro.LV_ACHER, MainValue.INFO_ACHER_SKILLLV1, MainValue.INFO_ACHER_SKILLLV2,
				MainValue.INFO_ACHER_ACTLV1, MainValue.INFO_ACHER_ACTLV2, MainValue.INFO_ACHER_MGMAX, MainValue.INFO_ACHER_SUPERMAX);
		} else if (MainInfro.whatPlayer.Equals ("magic")) {
			SetSkill ("MgFireEx", MainInfro.LV_MAGIC, MainValue.INFO_MAGIC_SKILLLV1, MainValue.INFO_MAGIC_SKILLLV2,
				MainValue.INFO_MAGIC_ACTLV1, MainValue.INFO_MAGIC_ACTLV2, MainValue.INFO_MAGIC_MGMAX, MainValue.INFO_MAGIC_SUPERMAX);
		}
	}

	void SetSkill (string image, int lv, int skill1, int skill2, int act1, int act2, int mgmax, int supermax) {
		Info_Skill_Image.spriteName = image;
		Info_Skill_pross.fillAmount = Step (lv, skill1, skill2);
		Info_Act_Pross.fillAmount = Step (lv, act1, act2);
		// Both bars divide by the magic hero's maxima for every hero, so magic's bars read full
		// and the other heroes' bars show their share of it.
		Info_Mgadd_Pross.fillAmount = (float)mgmax / MainValue.INFO_MAGIC_MGMAX;
		Info_Super_Pross.fillAmount = (float)supermax / MainValue.INFO_MAGIC_SUPERMAX;
	}

	/// <summary>
	/// Maps a level to a third, two thirds or full. With lv1 2 and lv2 4, levels 0-1 give 1/3, 2-3
	/// give 2/3, and 4 or more give 1.
	/// </summary>
	float Step (int lv, int lv1, int lv2) {
		if (lv >= lv2) {
			return 1f;
		} else if (lv >= lv1) {
			return 2f / 3f;
		}
		return 1f / 3f;
	}

	/// <summary>
	/// A lvup payment raises the current hero's level by one, up to 5, and saves it under the
	/// hero's name even when already capped; then it redraws both views.
	/// </summary>
	void ReceivePay (string money) {
		if (money.Equals ("lvup")) {
			if (MainInfro.whatPlayer.Equals ("warrior")) {
				if (MainInfro.LV_WARRIOR < 5) {
					MainInfro.LV_WARRIOR ++;
				}
				PlayerPrefs.SetInt ("warrior", MainInfro.LV_WARRIOR);
			} else if (MainInfro.whatPlayer.Equals ("acher")) {
				if (MainInfro.LV_ACHER < 5) {
					MainInfro.LV_ACHER ++;
				}
				PlayerPrefs.SetInt ("acher", MainInfro.LV_ACHER);
			} else if (MainInfro.whatPlayer.Equals ("magic")) {
				if (MainInfro.LV_MAGIC < 5) {
					MainInfro.LV_MAGIC ++;
				}
				PlayerPrefs.SetInt ("magic", MainInfro.LV_MAGIC);
			}
			FlashPlayInfo ();
			FlashSkill ();
		}
	}
}
