/*
 * Holds per-run counters as statics so any script can read or add to them. Start resets them to
 * their starting values when the object loads.
 */
using UnityEngine;

public class GameStatic : MonoBehaviour
{
	public	static int R_gold;
	public	static int R_power;
	public	static int R_Lr ;
	public	static int R_Yz ;
	public	static int R_Ty ;
	public	static int R_superhit ;
	public	static int R_DesZh ;
	public	static int R_addItem ;
	public	static int R_Nodem ;
	public	static int R_fan ;
	public	static int R_combo ;
	public	static int R_Dragon ;
	public	static int R_Hpup;
	public	static int R_Dart ;
	public	static int D_YuanCheng ;
	public static int C_Ferve;
	public static int R_boss;
	public	static int R_Jy ;
	// Use this for initialization
	void Start ()
	{
			init ();
	}
	private void init ()
	{
			R_gold = 0;
			R_power = 0;
			 R_Lr = 0;
			 R_Yz = 0;
			 R_Ty = 0;
			R_superhit = 0;
			R_DesZh = 0;
			R_addItem = 0;
			// R_Nodem starts at 1, unlike the other counters reset here.
			R_Nodem = 1;
			R_boss = 0;
			C_Ferve = 0;
			D_YuanCheng = 0;
			R_Jy = 0;
			R_Dragon = 0;
	}
}
