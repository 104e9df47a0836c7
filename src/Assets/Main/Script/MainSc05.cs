/*
 * Builds an endless side-scrolling level, placing at most one ground segment per frame and filling
 * it with enemies, obstacles, items and coins. GreatMap runs from Update while MainUi.G_count is
 * below LoclCount. It places a piece at the shared cursor MainUi.P_x/P_y, calls CreatMonster for
 * that spot and then advances the cursor. The FarAway field is a small state machine that turns a
 * run of plain segments into an edge, a gap and a landing, and CreatMonster and CreatGold read it
 * to decide what to place. Spawn choices follow shuffled 1..10 sequences from MonNum rather than
 * fresh rolls.
 */
using UnityEngine;
public class MainSc05 : MonoBehaviour {
    /// <summary>
    /// Number of counted segments before the next gap, 5 or 6, because the integer Random.Range
    /// excludes its upper bound.
    /// </summary>
    private int Micount;
    public GameObject G_Mi;
    public GameObject G_R;
    public GameObject G_L;
    public GameObject en_ty;
    public GameObject en_lr;
    public GameObject en_yz;
    public GameObject qianj;
    public GameObject qianj_m;
     public GameObject qianj1;
    public GameObject qianj_m1;
    public GameObject Boss;
    /// <summary>
    /// Ground state: -1 is plain ground, 0 means the next segment is the edge G_R, 1 means the edge
    /// is placed and the gap and landing G_L come next, and 2 means the landing is placed. Only -1
    /// allows the non-fire-run spawns in CreatMonster.
    /// </summary>
    private float FarAway = -1f;

    public static float miter;
    public static float hurtime = -1f;
    public GameObject gold;
    public GameObject power;
    private float powercount;
    private float ENcount;
    public GameObject[] zhangai;
    public GameObject[] Item;
    /// <summary>
    /// Seconds since the last qianj spawn; reset once it reaches 5.
    /// </summary>
    private float qianTime;
    /// <summary>
    /// Shuffled permutations of 1..10. Monster is read through MonCount, and Stage and Tycount
    /// through StageCount. Both indices wrap after 9, and Monster or Stage is reshuffled when they
    /// do. Tycount is filled only in Start.
    /// </summary>
    private int[] Monster;
    private int[] Stage;
    private int[] Tycount;
    private int MonCount;
    private int StageCount;
    private int GrandFar;
    private int LoclCount;
    /// <summary>
    /// Counts segments since the last gap was scheduled and is reset to 0 when FarAway is set to 0.
    /// </summary>
    private int MiG;
    private float cx;
    private float cy;
    private float Ccount;
    private float sx;
    private float sy;
    private float M_x;
    /// <summary>
    /// ItemCount counts finished passes through Stage since the last item, and isItem is how many
    /// passes the next item needs.
    /// </summary>
    private int ItemCount;
    private int isItem;
	void Start () {
        Monster = MonNum(10);
        Stage = MonNum(10);
        Tycount = MonNum(10);
        // World position of the bottom-right screen corner; its x sets how far ahead the ground is
        // kept built.
        Vector3 p = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f));
        if (MainInfro.GameModel == MainValue.MODE_SHENGCUN)
        {
            Instantiate(Boss, new Vector3(p.x - 3.5f, 0f, Boss.transform.position.z), Boss.transform.rotation);
        }
        // Ground keeps being built while G_count is below this value; for example, a screen edge
        // at x 8.7 gives 9.
        LoclCount = (int)p.x + 1;       
        Micount = Random.Range(5, 7);
        
	}

    
    private void GreatMap()
    {
        if (MainUi.G_count < LoclCount)
        {
            if (FarAway == 0f)
            {
                Instantiate(G_R, new Vector3(MainUi.P_x, MainUi.P_y, G_R.transform.position.z), G_R.transform.rotation);
                FarAway++;
            }
            else if (FarAway == 1f)
            {
                // Random.Range(-4, -2) yields -4 or -3, so the landing sits at y -2 or -1.5.
                MainUi.P_y = Random.Range(-4, -2) / 2f;//地表平缓低于陷阱地面
                Instantiate(G_L,new Vector3(MainUi.P_x,MainUi.P_y,G_R.transform.position.z),G_R.transform.rotation);
                FarAway = 2f;
                MainUi.NearLand = MainUi.P_x;
            }
            else
            {
                Instantiate(G_Mi, new Vector3(MainUi.P_x, MainUi.P_y, G_Mi.transform.position.z), G_Mi.transform.rotation);
                // Reached only with FarAway -1 or 2, so this returns to plain ground after the
                // landing has been followed by a plain piece.
                if (FarAway >= 0f)
                {
                    FarAway = -1f;
                }               
            }

            // Gaps are scheduled only while falling is allowed and the game has started; otherwise
            // any pending gap state is dropped.
            if (!MainUi.isNoFall && MainUi.isGameStar)
            {
                MiG++;
                if (MiG >= Micount)
                {
                    MiG = 0;
                    FarAway = 0f;
                    Micount = Random.Range(5, 7);
                }
            }
            else
            {
                FarAway = -1f;
            }
            // Runs before the cursor moves, so spawns are placed relative to the current segment.
            CreatMonster();
            if (MainUi.isNoFall || !MainUi.isGameStar)
            {
                MainUi.P_x += 3f;
                FarAway = -1f;
            }
            else if (FarAway == 1f)
            {
                // Picks the gap width. With HardLv 4 the threshold is 9 - 2 = 7, so rolls 7 to 9
                // (30%) give a double-width gap with a zhangai[0] hazard in its middle. With
                // Pspeed 0.1 a normal gap is 7 and a wide one is 13. The cursor jumps over the
                // gap, so the next call places G_L on the far side.
                int rnd = Random.Range(0, 10);
                float s_x;
                if (rnd < (9 - MainUi.HardLv/2))
                {
                    s_x = Player_Sc.Pspeed * 50f + 2f;
                }
                else
                {
                    s_x = (Player_Sc.Pspeed * 50f+1.5f) * 2f;
                    Instantiate(zhangai[0], new Vector3(MainUi.P_x + 0.5f + s_x / 2f, Random.Range(-2.256222f, -1f), zhangai[0].transform.position.z), zhangai[0].transform.rotation);
                }
                MainUi.P_x += s_x;//*50在地面移动
            }
            else
            {
                MainUi.P_x += 3f;
            }       
            MainUi.G_count++;
        }
    }

    /// <summary>
    /// Keeps StageCount within 0..9. Past index 9 it reshuffles Stage and counts one finished pass
    /// in ItemCount.
    /// </summary>
    private void StageAdd()
    {
        StageCount++;
        if (StageCount > 9)
        {
            Stage = MonNum(10);
            StageCount = 0;
            ItemCount++;
        }
    }

	void Update () {
        GreatMap();
        // Every 5 seconds of frame time, spawns qianj (rolls 0..5, 60%) or qianj1, 10 to 11 units
        // ahead of this object at z -5.
        if (qianTime >= 5f)
        {
            qianTime = 0;
            float px = Random.Range(2f, 3f);
            float py = Random.Range(-2.6f, -1.16f);            
            int rnd1 = Random.Range(0, 10);
            if (rnd1 <= 5)
            {
                Instantiate(qianj, new Vector3(transform.position.x + 8f + px, py, -5f), qianj.transform.rotation);
            }
            else
            {
                Instantiate(qianj1, new Vector3(transform.position.x + 8f + px, py, -5f), qianj.transform.rotation);
            }
        }
        else
        {
            qianTime += Time.deltaTime;
        }
	}

    /// <summary>
    /// Lays a coin arc at a spacing of sy = Pspeed*5. Indices 0..3 climb 0.3 each, 4..6 stay flat
    /// and 7..9 drop, with an extra offset coin at indices 3, 4 and 5, giving 13 coins in all. In
    /// the gap state only indices 0..5 are laid (9 coins); when MiG is 0 the arc starts at index 3,
    /// raised by 0.9 (10 coins). With Pspeed 0.1 the first coin of the full arc lands at px - 2.25,
    /// py + 0.8.
    /// </summary>
    public void CreatGold(float px, float py)
    {
        int count = 10;
        int id = 0;
        sy = Player_Sc.Pspeed * 5f;
        float x = px - sy * 5.5f;
        cy = py + 0.5f;
        if (FarAway == 1f)
        {
            count = 6;
            id = 0;
        }
        else if (MiG == 0)
        {
            count = 10;
            id = 3;
            cy += 0.9f;//避免玩家被困              
            x = px - sy * 3f;
        }
        for (int i = id; i < count; i++)
        {
            if (i <= 3)
            {
                Instantiate(gold, new Vector3(x += sy, cy += 0.3f, gold.transform.position.z), gold.transform.rotation);
                if (i == 3)
                {
                    Instantiate(gold, new Vector3(x + 0.15f, cy + 0.15f, gold.transform.position.z), gold.transform.rotation);
                }
            }
            else if (i <= 6)
            {
                Instantiate(gold, new Vector3(x += sy, cy, gold.transform.position.z), gold.transform.rotation);
                if (i < 6)
                {
                    Instantiate(gold, new Vector3(x + 0.15f, cy + 0.15f, gold.transform.position.z), gold.transform.rotation);
                }
            }
            else if (i <= 9)
            {
                Instantiate(gold, new Vector3(x += sy, cy -= 0.3f, gold.transform.position.z), gold.transform.rotation);
            }
        }
    }
    /// <summary>
    /// Places coins only while Player_Sc.isFireRun holds, and then always 4 whatever count says,
    /// 0.4 apart and 2 above py. For px 0 they land at -0.4, 0, 0.4 and 0.8.
    /// </summary>
    public void CreatGold1(float px, float py, int count)
    {
        if (Player_Sc.isFireRun)
        {
            count = 4;
        }       
        float x = px - count/2f*0.4f;        
        cy = py + 2f;
        for (int i = 0; i < count; i++)
        {
            if (Player_Sc.isFireRun)
            {
                Instantiate(gold, new Vector3(x += 0.4f, cy, gold.transform.position.z), gold.transform.rotation);
            }
        }
    }

    //生成怪物
    private void CreatMonster()
    {
        // Normal spawns happen only on plain ground outside fire run. The three slots start 1 unit
        // behind the cursor and step 1 unit right.
        if (FarAway == -1f && !Player_Sc.isFireRun)
        {
            M_x = MainUi.P_x - 1f;
            // Stage value 5 at the current index adds qianj_m or qianj_m1 (50/50) once per call.
            if (Stage[StageCount] == 5)
            {
                float rnd = Random.Range(0, 10);
                if (rnd < 5)
                {
                    Instantiate(qianj_m, new Vector3(M_x, MainUi.P_y + Random.Range(0.8f, 1.6f), 1f), qianj_m.transform.rotation);
                }
                else
                {
                    Instantiate(qianj_m1, new Vector3(M_x, MainUi.P_y + Random.Range(0.8f, 1.6f), 1f), qianj_m.transform.rotation);
                }
            }

            for (int i = 0; i < 3; i++)
            {
                // Each slot compares the current Stage value with HardLv h. Values up to 2 + h/2
                // spawn an enemy, the next value a possible obstacle, a value above 9 a possible
                // item, and anything else nothing. With h 0 that makes 1-2 enemy, 3 obstacle and
                // 10 item. Every branch advances StageCount once.
                if ((Stage[StageCount] <= (2 + MainUi.HardLv/2)) && !MainUi.isNoEnmy && MainUi.isGameStar)
                {
                    int rnd = Monster[MonCount];
                    // Monster values below 7 - h/3 give en_lr and the rest give en_yz; with h 0,
                    // values 1..6 (60%) give en_lr.
                    if (rnd < (7 - MainUi.HardLv / 3))
                    {
                        Instantiate(en_lr, new Vector3(M_x, MainUi.P_y + 1.3f, en_lr.transform.position.z), en_lr.transform.rotation);
                    }
                    else
                    {
                        Instantiate(en_yz, new Vector3(M_x, MainUi.P_y + 0.6f, en_yz.transform.position.z), en_yz.transform.rotation);
                    }

                    MonCount++;
                    if (MonCount > 9)
                    {
                        Monster = MonNum(10);
                        MonCount = 0;
                    }

                    StageAdd();
                }
                else if ((Stage[StageCount] > (2 + MainUi.HardLv / 2)) && (Stage[StageCount] <= (3 + MainUi.HardLv / 2)) && !MainUi.isNoEnmy && MainUi.isGameStar)
                {
                    // With h 0, three eligible slots pass before each obstacle. Random.Range(1,
                    // Length) never draws index 0, which GreatMap places in wide gaps.
                    if (GrandFar >= (3 - MainUi.HardLv/5))
                    {
                        int rnd = Random.Range(1, zhangai.Length);
                        Instantiate(zhangai[rnd], new Vector3(M_x, MainUi.P_y + 0.6f, zhangai[rnd].transform.position.z), zhangai[rnd].transform.rotation);
                        GrandFar = 0;
                    }
                    else
                    {
                        GrandFar++;
                    }
                    StageAdd();
                }
                else if ((Stage[StageCount] >9) && !MainUi.isNoEnmy && MainUi.isGameStar)
                {
                    // isItem starts at 0, so the first value-10 slot places an item. Later items
                    // need isItem finished passes, for example 4 to 7 with HardLv and ItemLv at 0.
                    if (ItemCount >= isItem)
                    {
                        int rnd = Random.Range(0, Item.Length);
                        Instantiate(Item[rnd], new Vector3(M_x, MainUi.P_y + 2f, Item[rnd].transform.position.z), Item[rnd].transform.rotation);
                        ItemCount = 0;
                        isItem = 4 - MainUi.HardLv/5 + Random.Range(0,4-MainInfro.ItemLv/3);
                    }
                    StageAdd();
                }
                else
                {
                    StageAdd();
                }

                // Checked after StageAdd, so it reads the next index. Tycount values up to 1 + h/3
                // add en_ty 1 to 2.5 above the ground, independent of the branch above.
                if ((Tycount[StageCount] <= (1 + MainUi.HardLv / 3)) && !MainUi.isNoEnmy && MainUi.isGameStar)
                {
                    Instantiate(en_ty, new Vector3(M_x, MainUi.P_y + Random.Range(1f, 2.5f), en_ty.transform.position.z), en_ty.transform.rotation);
                }
                M_x += 1f;
            }
        }
        else if (Player_Sc.isFireRun)
        {
            // Fire-run spawns ignore FarAway, isGameStar and isNoEnmy. Stage values up to 3 spawn
            // from Monster: 1..3 en_lr, 4..7 en_yz and 8..10 en_ty. Each slot still advances
            // StageCount.
            M_x = MainUi.P_x - 1f;
            for (int i = 0; i < 3; i++)
            {
                if (Stage[StageCount] <= 3)
                {
                    int rnd = Monster[MonCount];
                    if (rnd < 4)
                    {
                        Instantiate(en_lr, new Vector3(M_x, MainUi.P_y + 1.3f, en_lr.transform.position.z), en_lr.transform.rotation);
                    }
                    else if (rnd >= 3 && rnd < 8)
                    {
                        Instantiate(en_yz, new Vector3(M_x, MainUi.P_y + 0.6f, en_yz.transform.position.z), en_yz.transform.rotation);
                    }
                    else
                    {
                        Instantiate(en_ty, new Vector3(M_x, MainUi.P_y + Random.Range(1f, 2.5f), en_ty.transform.position.z), en_ty.transform.rotation);
                    }

                    MonCount++;
                    if (MonCount > 9)
                    {
                        Monster = MonNum(10);
                        MonCount = 0;
                    }
                }
                StageAdd();
                M_x += 1f;
            }
        }
    }

    /// <summary>
    /// Returns a random permutation of 1..n. Each step draws one of the n values still in arr, then
    /// moves the last remaining value into its place and shrinks n. For n 3, drawing index 1 takes
    /// 2 and leaves [1,3]. The loop bound uses newarr.Length because n itself shrinks.
    /// </summary>
    public int[] MonNum(int n)
    {
        int[] arr = new int[n];
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = i + 1;
        }
        int[] newarr = new int[n];
        for (int i = 0; i < newarr.Length; i++)
        {
            int b = Random.Range(0, (n));
            newarr[i] = arr[b];
            arr[b] = arr[n - 1];
            n--;
        }
        return newarr;
    }
}
