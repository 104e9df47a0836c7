using UnityEngine;

/// <summary>
/// Writes the stock count for each skill button's SkillWhat; values outside 1 to 4 leave that label
/// untouched.
/// </summary>
public class NewskillButton : MonoBehaviour
{
	public SkillButton[] skills;
	UILabel[] La_number;
	
	void Start()
	{
		InitState();
	}
	
	void Update()
	{
		InitState();
	}
	
	public void InitState()
	{
		// Labels are cached on the first call only, so skills must keep its length and order
		// afterwards.
		if(La_number == null)
		{
			La_number = new UILabel[skills.Length];
			for(int i = 0; i < skills.Length; i++)
			{
				La_number[i] = skills[i].GetComponentInChildren<UILabel>();
			}
		}
		for(int i = 0; i < skills.Length; i++)
		{
			if(skills[i].SkillWhat == 1)
			{
				La_number[i].text = MainInfro.dargon_number + "";
			}
			else if(skills[i].SkillWhat == 2)
			{
				La_number[i].text = MainInfro.defen_number + "";
			}
			else if(skills[i].SkillWhat == 3)
			{
				La_number[i].text = MainInfro.skillban_number + "";
			}
			else if(skills[i].SkillWhat == 4)
			{
				La_number[i].text = MainInfro.hpadd_number + "";
			}
		}
	}
}
