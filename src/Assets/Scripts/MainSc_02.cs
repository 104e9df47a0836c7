/*
 * Builds an endless side-scrolling level one ground tile per frame, placing gaps, obstacles,
 * monsters, flyers, item carriers and gold as it goes. The per-level settings come from the
 * "custom" and "monster" text assets. Start loads that text, parses the current level row, finds
 * the background objects, loads the scene prefabs and boss, and builds shuffled 1..10 tables. Each
 * Update runs GreatMap, which places the tile at MainUi.P_x while MainUi.G_count is below
 * LoclCount and then advances P_x, and then NextSence, which moves the boss away and fades the
 * background. FarAway is the tile state that GreatMap and CreatMonster share; isUp and
 * isChangeLoad hold level and scene reloads until the next platform or gap boundary.
 */
using System;
using UnityEngine;
public class MainSc_02 : MonoBehaviour {
	/// <summary>
	/// Number of tiles in the current platform, rerolled from MainLo[4] inclusive to MainLo[5]
	/// exclusive, because the int overload of Random.Range excludes its maximum.
	/// </summary>
	private int Micount;
    private int GroundCC;
	/// <summary>
	/// Ground height offset for each scene, indexed by SenceNumber-1, which runs from 1 to 4.
	/// </summary>
	private float[] GroundC = new float[]{-0.43f,-0.43f,-0.43f,-0.2f};
    /// <summary>
    /// Extra height for each scene's obstacle types 1 and 2; CreatLuzClass indexes it with u-1.
    /// </summary>
    private float[][] LuZhang_Y = new float[][] { new float[]{ 0.05f,0.1f}, new float[] { -0.1f,0.1f}, new float[] { 0f, 0f }, new float[]{ 0.075f, 0.055f} };
    /// <summary>
    /// Tile advance widths for each scene: [0] after a middle tile, [1] after G_L, [2] after G_R
    /// when no gap is cut. [2] also feeds the gap width Sp.
    /// </summary>
    private float[][] GroundLong = new float[][] { new float[] { 2.05f, 1.2f, 1.3f }, new float[] { 2.1f, 1f, 1.2f }, new float[] { 1.8f, 0.85f, 1.13f }, new float[] { 3.85f, 2.1f, 2.1f } };
    private GameObject G_Mi;
	private GameObject G_L;
	private GameObject G_R;
    private GameObject Boss;
    public static float miter = 0f;
    public static float hurtime = -1f;
    private GameObject gold;
 	private tk2dSprite BossTou;
    public GameObject power;
    private string[][] CustomData;
    private string[][] MonsterData;  
    private float powercount = 0f;
    private float ENcount;
    private GameObject[] zhangai;
    private GameObject[] monsters;
	private GameObject[] flyers;
    private float qianTime = 0f;

    private GameObject BossObject;
    /// <summary>
    /// Tile state: -1 places a middle tile, 0 places G_R, 1 places G_L, and 2 marks that G_L was
    /// just placed. Starting at -1 means the level opens with middle tiles.
    /// </summary>
    private float FarAway = -1;

    /// <summary>
    /// The More* fields hold the fractional part of a density-per-ten value, and the *add fields
    /// collect it until a whole extra spawn is due.
    /// </summary>
    private float MoreMon;
    private float Monadd;

    private float MoreItem;
    private float MoreLuz;
    private float ItemAdd;
    private float LuzAdd;
    private float MoreFly;
    private float Flyadd;

    /// <summary>
    /// Shuffled permutations of 1..10, built by MonNum. StageCount indexes Monster, Luzhang,
    /// ItemNumber and Flyer; GroundCC indexes Luocha; MonCount and FlyCount index the *ClassPa
    /// tables.
    /// </summary>
    private int[] Monster;
    private int[] Luzhang;
    private int[] ItemNumber;
    private int[] Luocha;
    private int[] Flyer;
    private int[] MonClassPa;
    private int[] FlyClassPa;


    private int MonCount;
    private int StageCount;
    private int GrandFar;
    private int LoclCount;
    /// <summary>
    /// Counts tiles since the current platform began, and also counts warm-up tiles before the game
    /// starts.
    /// </summary>
    private int MiG;

    private int MonMax;
    private int ItemMax;
    private int LuZhMax;
    private int LuzCount;
    private int FlyMax;
    private int FlyCount;

    private float cx, cy;
    private float Ccount;
    private float sx, sy;
    private float M_x;
    private int ItemCount;
    private int isItem;

    private int[] MainLo;
    private int[] MonClass;
    private int[] MonQQ;
    private int[] FlyClass;
    private int[] FlyQQ;
    /// <summary>
    /// Survival mode only: a shuffled 1..4 scene order, so each run visits the scenes in a random
    /// order.
    /// </summary>
    private int[] SenceMode;

    private bool isNextSence = false;
    private bool isChangeLoad = false;
    private int SenceNumber = 1;
    private float BossDeadTime = 0f;
    private CoineDate coinedate;
    private GameObject sky;
    private GameObject Mid1;
    private GameObject Mid2;
    private GameObject Mid3;
    private tk2dSprite skys;
    private MidSence_SC Mid1s;
    private MidSence_SC Mid2s;
    private MidSence_SC Mid3s;
    private tk2dSpriteCollectionData cdate;
    private Vector3 screenPos;
    private bool isUp = false;
    /// <summary>
    /// The order of calls matters. SenceMode must exist before LoadRes reads it. TextLoad must fill
    /// CustomData before DateBase parses it. LoadSenceObject must find skys and the Mid sprites
    /// before LoadRes configures them.
    /// </summary>
    void Start () {
        if (MainInfro.GameModel == MainValue.MODE_SHENGCUN)
        {
            SenceMode = MonNum(4);
        }
        screenPos = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
		TextLoad ();
		DateBase ();
        LoadSenceObject();
        LoadRes ();
        gold = (GameObject)Resources.Load("gold");
        Monster = MonNum (10);
		Luzhang = MonNum (10);
		ItemNumber = MonNum (10);
		Flyer = MonNum (10);
        Luocha = MonNum(10);
        MonClassPa = MonNum(10);
        FlyClassPa = MonNum(10);
		// The cast binds before the multiplication, so a screen edge at x 4.7 gives 4*2 = 8 tiles.
		LoclCount = (int)screenPos.x*2;
		Micount = UnityEngine.Random.Range(MainLo[4],MainLo[5]);
        LoadMonster();
        coinedate = new CoineDate();
        Debug.Log("MonMax||"+MonMax+"||MoreMon||"+MoreMon+"||ItemMax||"+ItemMax+ "||Moreitem||" + MoreItem + "||LuzMax||" + LuZhMax+ "||MoreLuz||"+MoreLuz);
	}



    /// <summary>
    /// Loads one prefab per configured class id, named "mons"+id. The array indexes therefore line
    /// up with MonClass/MonQQ and FlyClass/FlyQQ.
    /// </summary>
    private void LoadMonster()
    {
        monsters = new GameObject[MonClass.Length];
        for (int i = 0; i < monsters.Length; i++)
        {
            monsters[i] = (GameObject)Resources.Load("mons" + MonClass[i].ToString());
        }
        flyers = new GameObject[FlyClass.Length];
        for (int i = 0; i < FlyClass.Length; i++)
        {
            flyers[i] = (GameObject)Resources.Load("mons" + FlyClass[i].ToString());
        }
    }
    /// <summary>
    /// Spawn height above the ground for a monster class id. Ids 5 to 8 get a random height; an
    /// unlisted id gets 1.
    /// </summary>
    private float GeyMonY(int id)
    {
        float y = 1f;
        switch (id)
        {
            case 5:
                // Only id 5 also adds the scene ground offset.
                y = UnityEngine.Random.Range(1f, 2f) + GroundC[SenceNumber - 1] + 0.8f;
                break;
            case 0:
                y = 0.6f;
                break;
            case 1:
                y = 0.5f;
                break;
            case 2:
                y = 0.45000002f;
                break;
            case 3:
                y = 0.45000002f;
                break;
            case 4:
                y = 0.8f;
                break;
            case 6:
                y = UnityEngine.Random.Range(0.5f, 1.5f) + 0.8f;
                break;
            case 7:
                y = UnityEngine.Random.Range(1f, 1.5f) + 0.8f;
                break;
            case 8:
                y = UnityEngine.Random.Range(0.5f, 1.5f) + 0.8f;
                break;
            case 9:
                y = 0.45000002f;
                break;
            case 10:
                y = 0.5f;
                break;
        }
        return y;
    }
    /// <summary>
    /// Accepts only levels up to Sence*10. It sets isUp so GreatMap reloads the level data at the
    /// next platform boundary, and every tenth level raises MainUi.SpeedLv.
    /// </summary>
    public void LevelUp(int level)
    {
        if (level <= (MainInfro.Sence*10))
        {
            isUp = true;
            MainInfro.Custom = level;
            if (level%10 == 0)
            {
                MainUi.SpeedLv++;
            }
        }
    }
    /// <summary>
    /// In survival mode, once SetNextSence is called, the boss sinks at 10 units per second while
    /// the sky and middle layers fade over one second. Otherwise the layers fade back in at the
    /// same rate.
    /// </summary>
    private void NextSence()
    {
        if (MainInfro.GameModel == MainValue.MODE_SHENGCUN && isNextSence)
        {
                // After more than 3 seconds the boss is destroyed and isChangeLoad is set, so
                // GreatMap loads the new scene's resources when it next places G_R.
                if (BossDeadTime> 3f)
                {
                    Destroy(BossObject);
                    isNextSence = false;
                    isChangeLoad = true;
                    BossDeadTime = 0;
                    MainUi.isNoEnmy = false;
                    MainUi.isNoFall = false;
                    MainInfro.Custom = (MainInfro.Sence-1)*10;
                }
                else
                {
                    BossDeadTime += Time.deltaTime;
                    if (skys.color.a > 0 && !Player_Sc.isFireRun)
                    {
                        // Alpha is 1-BossDeadTime, so it reaches 0 after one second; the guard
                        // above stops further updates once alpha is no longer positive.
                        skys.color = new Color(1f, 1f, 1f, 1f - BossDeadTime);
                        Mid1s.SetAph(skys.color.a);
                        Mid2s.SetAph(skys.color.a);
                        Mid3s.SetAph(skys.color.a);
                    }
                    if (Player_Sc.isFireRun)
                    {
                        MainUi.PowerP = 0;
                    }
                    BossObject.transform.Translate(0, -10f * Time.deltaTime,0);
                }
        }
        else
        {
            // Fade-in waits until the scene change is done, so the new background appears only
            // after LoadRes has run.
            if (skys.color.a < 1 && !Player_Sc.isFireRun&&!isChangeLoad)
            {
                skys.color = new Color(1f, 1f, 1f, skys.color.a + Time.deltaTime);
                Mid1s.SetAph(skys.color.a); 
                Mid2s.SetAph(skys.color.a);
                Mid3s.SetAph(skys.color.a);
            }
        }
     }
    public void SetNextSence()
    {
        isNextSence = true;
    }
    public bool IsNextSence()
    {
        return isNextSence;
    }
	/// <summary>
	/// Does nothing once MainUi.G_count reaches LoclCount. Otherwise it places one tile for the
	/// current FarAway state, updates the platform counters, spawns enemies, and advances
	/// MainUi.P_x by the width or gap that fits what was just placed.
	/// </summary>
	private void GreatMap()
	{
		if (MainUi.G_count < LoclCount) {
			// Placing G_R moves the state to 1. A pending scene change is loaded here, so the next
			// G_L and the tiles after it come from the new scene.
			if (FarAway == 0) {
				Instantiate (G_R, new Vector3 (MainUi.P_x, MainUi.P_y+GroundC[SenceNumber-1]+0.8f, G_R.transform.position.z), G_R.transform.rotation);
				FarAway++;
                if (isChangeLoad)
                {
                    LoadRes();
                    isChangeLoad = false;
                }
			} else if (FarAway == 1) {
				// When this platform's Luocha value is below MainLo[6], the next platform changes
				// height among -0.8, -1.3 and -1.8. From -1.3 it goes randomly up or down; from
				// either end it steps back to -1.3.
				if(Luocha[GroundCC]<MainLo[6]){
					if(MainUi.P_y==-1.3f){
						if(UnityEngine.Random.Range(0,2)>0){
						MainUi.P_y=-0.8f;
						}else{
						MainUi.P_y=MainUi.P_y-0.5f;
						}
					}else if(MainUi.P_y==-1.8f){
						MainUi.P_y=MainUi.P_y+0.5f;
					}else if(MainUi.P_y==-0.8f){
						MainUi.P_y=MainUi.P_y-0.5f;
					}
				}
				Instantiate (G_L, new Vector3 (MainUi.P_x, MainUi.P_y+GroundC[SenceNumber-1]+0.8f, G_R.transform.position.z), G_R.transform.rotation);
				FarAway = 2;
				// Records where the new platform starts in MainUi.NearLand.
				MainUi.NearLand = MainUi.P_x;
			} else {
				Instantiate (G_Mi, new Vector3 (MainUi.P_x, MainUi.P_y+GroundC[SenceNumber-1]+0.8f, G_Mi.transform.position.z), G_Mi.transform.rotation);
				// Both -1 and 2 place a middle tile, and 2 is reset to -1 afterwards.
				if(FarAway>=0){
				FarAway=-1;
				}
			}
		// Before the game starts, enemies and falls are turned on after more than 10 warm-up
		// tiles, but only when MainInfro.is_New_Player is at least 6.
		if(!MainUi.isGameStar){
				MiG++;
				if(MainInfro.is_New_Player>=6){
				if(MiG>10){
					MiG=0;
					MainUi.isNoEnmy=false;
					MainUi.isNoFall=false;
						MainUi.isGameStar=true;
					}
				}
		}else if(MainUi.isGameStar){
				MiG++;
				// When a platform is complete, GroundCC moves to the next Luocha slot, wrapping
				// after 9, and a new length is rolled.
				if(MiG>=Micount){
				GroundCC++;
				MiG=0;
                    // A gap is cut only when MainInfro.Custom is above 5; lower levels keep one
                    // continuous floor.
                    if (MainInfro.Custom > 5)
                    {
                        FarAway = 0;
                    }
					if(GroundCC>9){
					GroundCC=0;
					}
				Micount = UnityEngine.Random.Range(MainLo[4],MainLo[5]);
                        // Level data that LevelUp has set aside is parsed here, so the densities
                        // change only between platforms.
                        if (MainInfro.GameModel == MainValue.MODE_SHENGCUN && isUp)
                        {
                            DateBase();
                            isUp = false;
                        }
                }

		}else if(!MainUi.isGameStar){
			FarAway=-1;
		}
				CreatMonster();
				// With falls off, or before the start, no gap is cut. The state is forced back to
				// -1, so G_R is followed by a middle tile and not by G_L.
				if(MainUi.isNoFall||!MainUi.isGameStar){
					if(FarAway==2){
						MainUi.P_x+=GroundLong[SenceNumber-1][1];
				}else if(FarAway==1){
						MainUi.P_x+=GroundLong[SenceNumber-1][2];
				}else{
						MainUi.P_x+=GroundLong[SenceNumber-1][0];
				}
						FarAway=-1;
				}else{
					// Just after G_R, the gap width is Sp. At SpeedLv 0 in scene 1, it is
					// 3.5*1+0.3 = 3.8 or 3.5*1.5+0.3 = 5.55, chosen at random.
					if(FarAway==1 && MainUi.isNoFall==false){
							int zhangRan = UnityEngine.Random.Range(0,10);
						float Sp=0;
						if(MainUi.isNoFall){
							Sp=0;
						}else if(zhangRan<(8-(MainUi.HardLv/2))){
							Sp = ((3.5f+(MainUi.SpeedLv*0.15f))*(UnityEngine.Random.Range(0,2)*0.5f+1)+(GroundLong[SenceNumber-1][2]-1));
								}else{
							Sp = ((3.5f+(MainUi.SpeedLv*0.15f))*(UnityEngine.Random.Range(0,2)*0.5f+1)+(GroundLong[SenceNumber-1][2]-1));
							Instantiate(zhangai[0], new Vector3(MainUi.P_x+1+Sp/2f, MainUi.P_y+1.5f, zhangai[0].transform.position.z), zhangai[0].transform.rotation);
								}
						MainUi.P_x+=Sp;
					}else if(FarAway==2 ){
						MainUi.P_x+=GroundLong[SenceNumber-1][1];
					}else{
						MainUi.P_x+=GroundLong[SenceNumber-1][0];

					}
				}
				MainUi.G_count++;
				if(MainUi.isGameStar){
						// Every fifth tile after the start gets a gold pattern above the ground at
						// the new P_x.
						if(MainUi.CoundAdd%5==0){
								CreatGold1(MainUi.P_x,MainUi.P_y+GroundC[SenceNumber-1]+0.3f);
						}
						MainUi.CoundAdd++;
				}
		}
	}
    /// <summary>
    /// Weighted pick: returns the index i whose cumulative range (low, sum] holds num. With mp
    /// {3,5,2} and num 4, index 0 covers 1..3 and index 1 covers 4..8, so the result is 1. A num
    /// outside every range returns 0.
    /// </summary>
    private int GetNum(int num, int[] mp)
    {
        int u = 0;
        int low = 0;
        int sum = 0;
        for (int i = 0; i < mp.Length; i++)
        {
            sum += mp[i];
            if (num > low && num <= sum)
            {
                u = i;
            }
            low += mp[i];
        }
        Debug.Log("U=" + u + "||NUM=" + num);
        return u;
    }

    /// <summary>
    /// Moves to the next of 10 spawn rounds. After the tenth round it reshuffles the four density
    /// tables, but not Luocha or the class tables.
    /// </summary>
    private void StageAdd()
    {
        StageCount++;
        if (StageCount > 9)
        {
            StageCount = 0;
            Monster = MonNum(10);
            Luzhang = MonNum(10);
            ItemNumber = MonNum(10);
            Flyer = MonNum(10);
        }
    }
	// Update is called once per frame
	void Update (){
        GreatMap();
        NextSence();
    }
    /// <summary>
    /// Picks a random coin pattern and places a gold object for each cell equal to 1, 0.3 apart.
    /// Row 0 is the highest, so rows go downward from iy.
    /// </summary>
    public void CreatGold1(float px, float py)
    {
        int Sb = UnityEngine.Random.Range(0, coinedate.coinlist.Length);
        float ix = px;
        // The base height grows with the number of patterns and gets a random -0.3, 0 or +0.3
        // shift.
        float iy = py + coinedate.coinlist.Length * 0.3f + (UnityEngine.Random.Range(-1, 2) * 0.3f);
        int[][] gd = coinedate.coinlist[Sb];
        for (int i = 0; i < gd.Length; i++)
        {
            for (int j = 0; j < gd[i].Length; j++)
            {
                if (gd[i][j] == 1)
                {
                    Instantiate(gold, new Vector3(ix + 0.3f * j, iy - 0.3f*i, gold.transform.position.z), gold.transform.rotation);
                }
            }
        }

    }
    /// <summary>
    /// The class is picked by weight: the next shuffled 1..10 value is matched against the MonQQ
    /// weights. MonCount cycles 0..9.
    /// </summary>
    private void CreatMonClass()
    {
        int i = GetNum(MonClassPa[MonCount], MonQQ);
        Instantiate(monsters[i], new Vector3(M_x, MainUi.P_y + GeyMonY(MonClass[i]), monsters[i].transform.position.z), monsters[i].transform.rotation);
        MonCount++;
        if (MonCount > 9)
        {
            MonCount = 0;
        }
    }
    /// <summary>
    /// Same weighted scheme as CreatMonClass, using FlyClassPa, FlyQQ and FlyCount.
    /// </summary>
    private void CreatFlyClass()
    {
        int i = GetNum(FlyClassPa[FlyCount], FlyQQ);
        Instantiate(flyers[i], new Vector3(M_x, MainUi.P_y + GeyMonY(FlyClass[i]), flyers[i].transform.position.z), flyers[i].transform.rotation);
        FlyCount++;
        if (FlyCount > 9)
        {
            FlyCount = 0;
        }
    }
    private void CreatLuzClass()
    {
        // The maximum is exclusive, so only obstacles 1 and 2 are picked here; obstacle 0 appears
        // only over gaps.
        int u = UnityEngine.Random.Range(1,zhangai.Length);
        Instantiate(zhangai[u], new Vector3(M_x, MainUi.P_y + 0.8f +GroundC[SenceNumber-1]+ LuZhang_Y[SenceNumber-1][u-1], zhangai[u-1].transform.position.z - 0.01f), zhangai[u].transform.rotation);
    }
    /// <summary>
    /// Picks a ground monster class uniformly and attaches CreatItem to the instance.
    /// </summary>
    private void CreatItemClass()
    {
        int u = UnityEngine.Random.Range(0, monsters.Length);
        GameObject Obj = (GameObject)Instantiate(monsters[u], new Vector3(M_x, MainUi.P_y + GeyMonY(MonClass[u]), monsters[u].transform.position.z), monsters[u].transform.rotation);
        Obj.AddComponent<CreatItem>();
    }

	/// <summary>
	/// Runs only on middle tiles with enemies allowed after the start. The first two tiles of a
	/// platform are skipped unless the platform is shorter than 3 tiles.
	/// </summary>
	private void CreatMonster(){
            if (FarAway == -1 && !MainUi.isNoEnmy && MainUi.isGameStar)
            {
                if (MiG > 1 || Micount < 3)
                {
                    M_x =  MainUi.P_x;

                    // Each category uses its table value for this round (1..10). Values up to Max
                    // always spawn, and the value Max+1 adds the remainder. With MainLo[2] 35,
                    // MonMax is 3 and MoreMon is 0.5, so each 10 rounds give 3 monsters plus a
                    // fourth every other cycle, 3.5 on average.
                    if (Flyer[StageCount] <= FlyMax)
                    {
                        CreatFlyClass();
                    }
                    else if (Flyer[StageCount] <= FlyMax + 1)
                    {
                        Flyadd += MoreFly;
                        if (Flyadd >= 1)
                        {
                            CreatFlyClass();
                            Flyadd--;
                        }
                    }

                    if (Monster[StageCount] <= MonMax)
                    {
                        CreatMonClass();
                        // Each monster or obstacle shifts the next spawn 0.5 to the right so they
                        // do not overlap. Flyers and items do not shift it.
                        M_x += 0.5f;
                    }
                    else if (Monster[StageCount] <= MonMax + 1)
                    {
                        Monadd += MoreMon;
                        if (Monadd >= 1)
                        {
                            CreatMonClass();
                            M_x += 0.5f;
                            Monadd--;
                        }
                    }

                    if (Luzhang[StageCount] <= LuZhMax)
                    {
                        CreatLuzClass();
                        M_x += 0.5f;
                    }
                    else if (Luzhang[StageCount] <= LuZhMax + 1)
                    {
                        LuzAdd += MoreLuz;
                        if (LuzAdd >= 1)
                        {
                            CreatLuzClass();
                            M_x += 0.5f;
                            LuzAdd--;
                        }
                    }

                    if (ItemNumber[StageCount] <= ItemMax)
                    {
                        CreatItemClass();
                    }
                    else if (ItemNumber[StageCount] <= ItemMax + 1)
                    {
                        ItemAdd += MoreItem;
                        if (ItemAdd >= 1)
                        {
                            CreatItemClass();
                            ItemAdd--;
                        }
                    }

                    StageAdd();
                }
            }
        }
    /// <summary>
    /// 创建随机数排序
    /// </summary>
    public int[] MonNum(int n){

		int[] wait = new int[n];
		for (int i = 0; i < wait.Length; i++)
		{
			wait[i]=i+1;
		}
		int[] outp = new int[n];
		for (int i = 0; i < outp.Length; i++)
		{
			int INdex=UnityEngine.Random.Range(0,n);
			outp[i]=wait[INdex];
			wait[INdex]=wait[n-1];
			n--;
		}
		return outp;
	}

    /// <summary>
    /// In survival mode the boss prefab and head sprite are chosen by MainInfro.Sence 1..4, and the
    /// boss is placed at the right screen edge. Other modes only set the head sprite.
    /// </summary>
    private void LoadBoss()
    {
        BossTou = GameObject.Find("BossTou").GetComponent<tk2dSprite>();
        if (MainInfro.GameModel == MainValue.MODE_SHENGCUN)
        {
            if (MainInfro.Sence == 1)
            {
                BossTou.SetSprite(162);
                Boss = (GameObject)Resources.Load("LangWang");
            }
            else if (MainInfro.Sence == 2)
            {
                BossTou.SetSprite(172);
                Boss = (GameObject)Resources.Load("FengNiu");
            }
            else if (MainInfro.Sence == 3)
            {
                BossTou.SetSprite(164);
                Boss = (GameObject)Resources.Load("XiNiu");
            }
            else if (MainInfro.Sence == 4)
            {
                BossTou.SetSprite(163);
                Boss = (GameObject)Resources.Load("KongQue");
            }
            BossObject = (GameObject)Instantiate(Boss, new Vector3(screenPos.x, 0, Boss.transform.position.z), Boss.transform.rotation);
        }
        else
        {
            BossTou.SetSprite(2);
        }
    }
    private void LoadSenceObject()
    {
        sky = GameObject.Find("SkyBg");
        Mid1 = GameObject.Find("Midsence1");
        Mid2 = GameObject.Find("Midsence2");
        Mid3 = GameObject.Find("Midsence3");
        skys = sky.GetComponent<tk2dSprite>();
        Mid1s = Mid1.GetComponent<MidSence_SC>();
        Mid2s = Mid2.GetComponent<MidSence_SC>();
        Mid3s = Mid3.GetComponent<MidSence_SC>();
    }
	/// <summary>
	/// Picks the scene, loads its ground and obstacle prefabs from folder "sence"+(SenceNumber+1),
	/// and sets up the sky and the three middle layers from G_L's sprite collection. It then loads
	/// the boss, so every scene change in survival spawns a new boss.
	/// </summary>
	private void LoadRes()
	{
        if (MainInfro.GameModel == MainValue.MODE_SHENGCUN)
        {
            // Survival maps the scene counter through the shuffled SenceMode; other modes use the
            // scene counter directly.
            SenceNumber = SenceMode[MainInfro.Sence - 1];
        }
        else
        {
            SenceNumber = MainInfro.Sence;
        }
        int x = SenceNumber+1;
        Debug.Log("SecneNumber||" + x);
        G_L = (GameObject)Resources.Load("sence"+x+"/G_L");

        G_R = (GameObject)Resources.Load("sence" + x + "/G_R");
        G_Mi = (GameObject)Resources.Load("sence" + x + "/G_mi");
        zhangai = new GameObject[3];
        zhangai[0] = (GameObject)Resources.Load("sence" + x + "/luzhang01");
        zhangai[1] = (GameObject)Resources.Load("sence" + x + "/luzhang02");
        zhangai[2] = (GameObject)Resources.Load("sence" + x + "/luzhang03");
        //以上为场景地图的加载.

        cdate = G_L.GetComponent<tk2dSprite>().Collection;
  
        // The layers must use G_L's collection before the sprite ids below are set, because those
        // ids refer to that collection.
        skys.Collection = cdate;
        Mid1s.setCdata(cdate);
        Mid2s.setCdata(cdate);
        Mid3s.setCdata(cdate);
        switch (x)
        {
            case 2:
                skys.SetSprite(3);
                Mid1s.setId(4);
                Mid2s.setId(4);
                Mid3s.setId(4);
                Mid1s.setWidth(8.3f);
                Mid2s.setWidth(8.3f);
                Mid3s.setWidth(8.3f);
                Mid1s.setScal(0.84f,0.84f);
                Mid2s.setScal(0.84f,0.84f);
                Mid3s.setScal(0.84f,0.84f);
                // The three middle layers sit side by side one layer width apart: centred, right
                // and left.
                Mid1s.setPostionX(0);
                Mid2s.setPostionX(8.2f);
                Mid3s.setPostionX(-8.2f);
                break;
            case 3:
                skys.SetSprite(0);
                Mid1s.setId(1);
                Mid2s.setId(5);
                Mid3s.setId(1,5);
                Mid1s.setWidth(10);
                Mid2s.setWidth(10);
                Mid3s.setWidth(10);
                Mid1s.setScal(1.1f, 1.1f);
                Mid2s.setScal(1.1f, 1.1f);
                Mid3s.setScal(1.1f, 1.1f);
                Mid1s.setPostionX(0);
                Mid2s.setPostionX(10);
                Mid3s.setPostionX(-10);
                break;
            case 4:
                skys.SetSprite(8);
                Mid1s.setId(7,6);
                Mid2s.setId(7,6);
                Mid3s.setId(7,6);
                Mid1s.setWidth(8.3f);
                Mid2s.setWidth(8.3f);
                Mid3s.setWidth(8.3f);
                Mid1s.setScal(0.84f, 0.84f);
                Mid2s.setScal(0.84f, 0.84f);
                Mid3s.setScal(0.84f, 0.84f);
                Mid1s.setPostionX(0);
                Mid2s.setPostionX(8.2f);
                Mid3s.setPostionX(-8.2f);
                break;
            case 5:
                skys.SetSprite(4);
                Mid1s.setId(3);
                Mid2s.setId(3);
                Mid3s.setId(3);
                Mid1s.setWidth(13);
                Mid2s.setWidth(13);
                Mid3s.setWidth(13);
                Mid1s.setScal(1.1f, 1.1f);
                Mid2s.setScal(1.1f, 1.1f);
                Mid3s.setScal(1.1f, 1.1f);
                Mid1s.setPostionX(0);
                Mid2s.setPostionX(13);
                Mid3s.setPostionX(-13);
                break;
        }
        LoadBoss();
	}
    /// <summary>
    /// Parses row Custom-1, so levels are 1-based. MainLo holds the numeric settings and
    /// MonsterData gives four comma lists: ground class ids, flyer class ids, and their weights.
    /// LoadMonster then reloads the prefabs for those ids.
    /// </summary>
    private void DateBase()
    {
        MainLo = new int[CustomData[MainInfro.Custom - 1].Length];
        for (int i = 0; i < CustomData[MainInfro.Custom - 1].Length; i++)
        {
            MainLo[i] = int.Parse(CustomData[MainInfro.Custom - 1][i]);
        }
        string[] monClassText = MonsterData[MainInfro.Custom - 1][0].Split(","[0]);
        string[] flyClassText = MonsterData[MainInfro.Custom - 1][1].Split(","[0]);
        string[] monQQText = MonsterData[MainInfro.Custom - 1][2].Split(","[0]);
        string[] flyQQText = MonsterData[MainInfro.Custom - 1][3].Split(","[0]);
        MonClass = new int[monClassText.Length];
        for (int i = 0; i < monClassText.Length; i++)
        {
            MonClass[i] = int.Parse(monClassText[i]);
        }

        FlyClass = new int[flyClassText.Length];
        for (int i = 0; i < flyClassText.Length; i++)
        {
            FlyClass[i] = int.Parse(flyClassText[i]);
        }

        MonQQ = new int[monQQText.Length];
        for (int i = 0; i < monQQText.Length; i++)
        {
            MonQQ[i] = int.Parse(monQQText[i]);
        }

        FlyQQ = new int[flyQQText.Length];
        for (int i = 0; i < flyQQText.Length; i++)
        {
            FlyQQ[i] = int.Parse(flyQQText[i]);
        }
        // Index meanings are fixed by use: 0 HardLv, 1 flyers, 2 monsters, 3 obstacles, 4 and 5
        // platform length, 6 height-change threshold, 8 items, 10 MaxCount.
        MainUi.MaxCount = MainLo[10];
        MainUi.HardLv = MainLo[0];
        // The densities are spawns per 10 rounds. Integer division gives the whole part, and the
        // float lines below keep the remainder, so 35 gives 3 and 0.5.
        MonMax = MainLo[2] / 10;
        ItemMax = MainLo[8] / 10;
        LuZhMax = MainLo[3] / 10;
        FlyMax = MainLo[1] / 10;

        MoreFly = (float)MainLo[1] / 10 - FlyMax;
        MoreMon = (float)MainLo[2] / 10 - MonMax;
        MoreItem = (float)MainLo[8] / 10 - ItemMax;
        MoreLuz = (float)MainLo[3] / 10 - LuZhMax;

        LoadMonster();
    }
    private void TextLoad()
	{
		TextAsset dataText = (TextAsset)Resources.Load("custom", typeof(TextAsset));
		// Rows are split on carriage return and fields on ',' (or '|' below). int.Parse's default
		// style accepts leading white space, so a line feed left at the start of a row does not
		// break numeric parsing.
		string[] rows = dataText.text.Split("\r"[0]);
		CustomData = new string[rows.Length][];
		for (int i = 0; i < rows.Length; i++)
		{
			CustomData[i] = rows[i].Split(","[0]);
		}
        TextAsset monsterText = (TextAsset)Resources.Load("monster", typeof(TextAsset));
        string[] monsterRows = monsterText.text.Split("\r"[0]);
        MonsterData = new string[monsterRows.Length][];
        for (int i = 0; i < monsterRows.Length; i++)
        {
            MonsterData[i] = monsterRows[i].Split("|"[0]);
        }
    }

}
