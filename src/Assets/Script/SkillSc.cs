/*
 * Shows the player's stats and currencies from MainInfro on each FixedUpdate. Once isStart is set,
 * it slides down in 0.05 steps until y is at most 0.025.
 */
using UnityEngine;

public class SkillSc : MonoBehaviour {
	public UILabel atk;
	public UILabel def;
	public UILabel hp;
	public UILabel mg;
	public UILabel gb;
	public UILabel yb;
	public bool isStart=false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isStart)
		{
			if (this.transform .position.y>0.025f)
			{
				this.transform.Translate(0,-0.05f,0);
			}
			else if(this.transform.position.y<-0.1f)
			{
				this.transform.position=new Vector3(0,0,-1);
			}
		}
	}


	void FixedUpdate()
	{

		// Displayed attack is AtkLv*3+1, so level 2 shows 7.
		atk.text=""+(MainInfro.AtkLv*3+1);
		def.text=""+(MainInfro.DefLv+1);
		hp.text=""+MainInfro.HPMAX;
		mg.text=""+MainInfro.MPMAX;
		gb.text=""+MainInfro.GoldNumber;
		yb.text=""+MainInfro.YBNumber;
	
	}

}
