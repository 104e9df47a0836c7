/*
 * Keeps game-wide state in static fields shared by every scene's scripts. Awake loads the saved
 * values from PlayerPrefs, with defaults for a first run. Start builds a shuffled order of scenes
 * 1 to 4. NextSence walks that order and reshuffles after each full cycle.
 */
using System;
using UnityEngine;

public class MainInfro : MonoBehaviour {

	public static int Boom = 0;
	public static int GoldNumber = 0;
	public	static int CryNumber = 0 ;
	public static int AtkLv = 0;
	public static int DefLv = 0;
	public static int YBNumber =0;
	public static int SpeedLv = 0;
	public static int ItemLv = 0;	
	public static int Sence=0;
	public static int isPay = 0;
	public static int Custom=1;
	public static int LV_MAGIC = 0;
	public static int LV_WARRIOR = 0;
	public static int LV_ACHER = 0;
	public	static float HPMAX=10f;
	public static float SuperLv=0f;
	public static int[] SenceEm;
	/// <summary>
	/// Index into SenceEm, kept in 0..3. It starts at 0, so the first NextSence returns SenceEm[1].
	/// </summary>
	private static int SenceCount;
	public static float MPMAX=30f;
	public static float MpAddLv=0;
	public static float PowerAddLv=0;
	public static string whatPlayer;
	public static int GameModel = MainValue.MODE_SHENGCUN;
	public static int BackSence=0;
	public static int GoldAdd=5000;
	public static int CrySub=10;
	
	public static int   Rank_Scour;
	public static int 	Start_Number;
	public static int   Rank;
	public static int RenWu_Scour;
	public static int ShengCun_OldScour;
	public static int GoldAdd_Scour;
	public static int CryAdd_Scour;
	public static int RenWu_OldStar;
	public static int ShengCun_Scour;
	public static int Mounster_Des;
	public static int defen_number=0;
	public static int skillban_number = 0;
	public static int dargon_number = 0;
	public static int hpadd_number = 0;
	public static int defen_pay=10;
	public static int skillban_pay=1200;
	public static int dargon_pay=1200;
	public static int hpadd_pay=10;
	/// <summary>
	/// Holds 13 entries, all 0 until set.
	/// </summary>
	public	static int[] Chengjiu = new int[13];
	public static bool isMusic = true;
	public static bool isYinxiao = true;
	public static bool isFailed = false;
	public static int Old_Rank = 0;
	public static bool is_GameOver = false;
	public static bool is_ShengCun_Cry = false;
	public static int Heart_Number=0;
	public static int Old_GameMode = 0;
	public static int Shengcun_SaveTime = 0;
	public static int Heart_SaveTime = 0;
	public static int is_Heart_infinite = 0;
	public static int is_New_Player = 0;
	public static int isFirst=0;
	public static int GoldAdd_lV =0;
	public static int is_shengcun_Unock=0;
	

	/// <summary>
	/// Defaults give warrior level 1, five hearts and two of each item. Missing times default to
	/// the current time in seconds.
	/// </summary>
	void Awake () {
		Application.targetFrameRate = 60;
		LV_MAGIC = PlayerPrefs.GetInt("magic",0);
		LV_WARRIOR = PlayerPrefs.GetInt("warrior",1);
		LV_ACHER = PlayerPrefs.GetInt("acher",0);
		GoldNumber = PlayerPrefs.GetInt(MainValue.PREGOLD,0);
		AtkLv = PlayerPrefs.GetInt(MainValue.PREATK,0);
		DefLv = PlayerPrefs.GetInt(MainValue.PREDEF,0);
		SpeedLv = PlayerPrefs.GetInt(MainValue.PRESPEED,0);
		Boom = PlayerPrefs.GetInt(MainValue.PREBOOM,0);
		ItemLv = PlayerPrefs.GetInt(MainValue.PREITEM,0);
		HPMAX = PlayerPrefs.GetFloat(MainValue.PREHP,10f);
		MpAddLv = PlayerPrefs.GetFloat(MainValue.PREMPADD,0);
		defen_number = PlayerPrefs.GetInt(MainValue.PREDEFEN,2);
		skillban_number = PlayerPrefs.GetInt(MainValue.PRESKILLBAN,2);
		dargon_number= PlayerPrefs.GetInt(MainValue.PREDARGON,2);
		hpadd_number = PlayerPrefs.GetInt(MainValue.PREHPADD,2);
		Rank = PlayerPrefs.GetInt(MainValue.PRERANK,0);
		Rank_Scour = PlayerPrefs.GetInt(MainValue.PRESCOUR,0);
		Start_Number = PlayerPrefs.GetInt(MainValue.STARTNUMBER,0);
		is_shengcun_Unock = PlayerPrefs.GetInt(MainValue.SHENGCUNLOCK,0);
		CryNumber = PlayerPrefs.GetInt(MainValue.PRECRY,0);
		whatPlayer = PlayerPrefs.GetString (MainValue.PREPLAY, "warrior");
		// Times are stored as whole seconds (Ticks / 10,000,000) cast to int, the same form
		// GameOverButton writes.
		Shengcun_SaveTime = PlayerPrefs.GetInt(MainValue.TIME_SHENGCUN,(int)(DateTime.Now.Ticks/10000000));
		Heart_Number = PlayerPrefs.GetInt (MainValue.HEART_NUMBER, 5);
		Heart_SaveTime = PlayerPrefs.GetInt(MainValue.TIME_HEART,(int)(DateTime.Now.Ticks/10000000));
		is_Heart_infinite = PlayerPrefs.GetInt(MainValue.HEART_INFINITE,0);
		is_New_Player = PlayerPrefs.GetInt(MainValue.NEW_PLAYER,0);
		isFirst = PlayerPrefs.GetInt(MainValue.ISFIRST,0);
		
	}
	void Start () {
			SenceEm = MonNum (4);
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	/// <summary>
	/// Moves to the next slot and wraps from 3 to 0. On the wrap it reshuffles and returns the new
	/// SenceEm[0]. SenceEm must already be built by Start.
	/// </summary>
	public static int NextSence(){
		if(SenceCount >= 3){
						SenceCount =0;
				}else{
						SenceCount ++;
				}
		if(SenceCount == 0){
			SenceEm = MonNum (4);
		}
		return SenceEm[SenceCount];
		}
	
	
	/// <summary>
	/// Returns a random order of 1..n. Each pass picks one of the n values not yet taken, moves the
	/// last of them into the emptied slot and shrinks n. The loop bound uses RandomNum.Length, so
	/// shrinking n does not end it early.
	/// </summary>
	public  static int[] MonNum (int n)
	{
			int[] Nums = new int[n];
			for (int i=0; i<Nums.Length; i++) {
					Nums [i] = i + 1;
					
			}
			int[] RandomNum = new int[n];
			for (int i=0; i<RandomNum.Length; i++) {
					// With an int range the upper bound is excluded, so the index stays inside the
					// values not yet taken.
					int a = UnityEngine.Random.Range (0, n);
					RandomNum [i] = Nums [a];
					Nums [a] = Nums [n - 1];
					n--;
			}
			return RandomNum;
	}
}
