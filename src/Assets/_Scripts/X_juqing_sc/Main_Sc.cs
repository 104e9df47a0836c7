/*
 * Generates the level ahead of the player. Each frame GreatMap tops MainUi.G_count up to two
 * platforms, building each one from a running x cursor P_x: a left edge, 6 to 15 middle tiles, a
 * right edge, then a random gap. While stepping over the tiles it places enemies, obstacles and
 * coin or power rows, spacing each kind from the x where that kind was last placed. Enemy types
 * come from a shuffled array of 1 to 10 that is refilled after every ten enemies. Separately,
 * every 5 seconds Update spawns 0 to 3 coins 8 units ahead of this object.
 */
using UnityEngine;

public class Main_Sc : MonoBehaviour {
	/// <summary>
	/// P_x is the build cursor; it moves 1.36 (one tile width) per tile and also across each gap.
	/// </summary>
	private float P_x = -5,P_y;
	public static float miter;
	/// <summary>
	/// Last x where an enemy, obstacle or coin row was placed; the starting values put the first
	/// enemy at P_x ≥ 21, the first obstacle at P_x ≥ 60 and the first coin row at P_x ≥ 65.
	/// </summary>
	private float isLR = 5;
	private float isLu = 30;
	private float isGold = 40;
	private int Micount;
	public GameObject G_Mi,G_R,G_L,en_ty,en_lr,en_yz,qianj,qianj_m;
	public float FarAway;
	public GameObject gold;
	public GameObject power;
	public GameObject[] zhangai;
	public float[] zhangaiW;
	private float powercount;
	private float ENcount;
	public static float hurtime = -1;

	private float qianTime;
	// Use this for initialization
	void Start () {
		// Monster must be filled before the first GreatMap call, because tile placement indexes
		// it.
		Monster = MonNum (10);
	}
	
    void GreatMap()
    {
        if (MainUi.G_count < 2)
        {
            int i;
            // Builds only as many platforms as needed to reach two; each finished platform
            // increments G_count.
            int lack = 2 - MainUi.G_count;
            for (i = 0; i < lack; i++)
            {
                // The integer range excludes its upper bound, so a platform has 6 to 15 middle
                // tiles; the gap after it is 1.9 to 3.5 units.
                Micount = UnityEngine.Random.Range(6, 16);
                FarAway = UnityEngine.Random.Range(1.9f, 3.5f);
                P_y = UnityEngine.Random.Range(-2.5f, -1.8f);
                Instantiate(G_L, new Vector3(P_x, P_y, G_L.transform.position.z), G_L.transform.rotation);
                P_x += 1.36f;
                int j;
                int qianRan;
                for (j = 0; j < Micount; j++)
                {
                    qianRan = UnityEngine.Random.Range(0, 10);
                    // 地面中间地砖
                    Instantiate(G_Mi, new Vector3(P_x, P_y, G_L.transform.position.z), G_L.transform.rotation);
                    // 设置钱币类型 1 设置为大圈金币 2 对成的金币房
                    if (qianRan < 2)
                    {
                        // qianRan < 2 gives each tile a 2 in 10 chance of a coin group 0.8 to 1.6
                        // above it.
                        Instantiate(qianj_m, new Vector3(P_x, P_y + UnityEngine.Random.Range(0.8f, 1.6f), qianj_m.transform.position.z), qianj_m.transform.rotation);
                    }
                    // 怪物部分
                    if (P_x - isLR >= 16)
                    {
                        int Rwant = Monster[MonCount];
                        // Monster holds 1 to 10 shuffled, so out of each ten enemies two are en_ty
                        // (1–2), two are en_lr (3–4) and six are en_yz (5–10).
                        if (Rwant < 3)
                        {
                            Instantiate(en_ty, new Vector3(P_x + UnityEngine.Random.Range(-1f, 1f), P_y + UnityEngine.Random.Range(0.5f, 2f), en_ty.transform.position.z), en_ty.transform.rotation);
                        }
                        else if (Rwant >= 3 && Rwant < 5)
                        {
                            Instantiate(en_lr, new Vector3(P_x, P_y + 1.3f, en_lr.transform.position.z), en_lr.transform.rotation);
                        }
                        else if (Rwant >= 5)
                        {
                            Instantiate(en_yz, new Vector3(P_x, P_y + 0.6f, en_yz.transform.position.z), en_yz.transform.rotation);
                        }
                        MonCount++;
                        // MonCount runs 0 to 9; after the tenth enemy a new shuffle is drawn and
                        // the index starts over.
                        if (MonCount > 9)
                        {
                            Monster = MonNum(10);
                            MonCount = 0;
                        }
                        isLR = P_x;
                    }
                    // 障碍物
                    else if (P_x - isLu >= 30)
                    {
                        // Obstacles appear half the time, but isLu moves on either way, so a
                        // skipped obstacle still waits another 30 units.
                        int zhangRan = UnityEngine.Random.Range(0, 10);
                        if (zhangRan < 5)
                        {
                            // Picks index 1 to 4, leaving zhangai[0] for gap obstacles, so the
                            // array needs at least five entries.
                            int zhangNum = UnityEngine.Random.Range(1, 5);
                            Instantiate(zhangai[zhangNum], new Vector3(P_x, P_y + zhangai[zhangNum].transform.localScale.y / 2f,
                                             zhangai[zhangNum].transform.position.z), zhangai[zhangNum].transform.rotation);
                        }
                        isLu = P_x;
                    }
                    // 金币
                    if (P_x - isGold >= 25)
                    {
                        // A row holds 1 to 6 items, starts 0.01 to 5 units ahead of the tile and
                        // spaces items 0.3 apart.
                        int wantNum = UnityEngine.Random.Range(1, 7);
                        float xx = UnityEngine.Random.Range(0.01f, 5);
                        float yy = UnityEngine.Random.Range(1f, 2f);
                        // goldRan ≤ 5 (6 in 10) gives coins at height yy; otherwise power items
                        // sit at a fixed 0.5 above the tile.
                        int goldRan = UnityEngine.Random.Range(0, 10);
                        int k;
                        for (k = 0; k < wantNum; k++)
                        {
                            if (goldRan <= 5)
                            {
                                Instantiate(gold, new Vector3(P_x + xx + k * 0.3f, P_y + yy, gold.transform.position.z), gold.transform.rotation);
                            }
                            else
                            {
                                Instantiate(power, new Vector3(P_x + xx + k * 0.3f, P_y + 0.5f, power.transform.position.z), power.transform.rotation);
                            }
                        }
                        isGold = P_x;
                    }
                    P_x += 1.36f;
                }
                Instantiate(G_R, new Vector3(P_x, P_y, G_L.transform.position.z), G_L.transform.rotation);
                int gapRan = UnityEngine.Random.Range(0, 10);
                if (gapRan <= 3)
                {
                    // gapRan ≤ 3 gives a 4 in 10 chance of zhangai[0] at the gap's midpoint: the
                    // right edge is at P_x and the next left edge at P_x + 1.36 + FarAway, so the
                    // centre is P_x + (FarAway + 1.36)/2.
                    float zhangY = UnityEngine.Random.Range(P_y, P_y + 2 * zhangai[0].transform.localScale.y);
                    Instantiate(zhangai[0], new Vector3(P_x + (FarAway + 1.36f) / 2f, zhangY,
                                        G_L.transform.position.z), G_L.transform.rotation);
                }
                // Moves the cursor past the right edge and the gap, so the next platform's left
                // edge starts there.
                P_x += 1.36f;
                P_x += FarAway;
                MainUi.G_count++;
            }
        }
    }
	// Update is called once per frame
	void Update () {
		GreatMap ();
		// qianTime counts up to 5 s, then restarts at 0; coins go at this object's x + 8 +
		// i*jiange with a random y each.
		if (qianTime >= 5) {
						qianTime = 0;
						int qianCount = UnityEngine.Random.Range (0, 4);
						float jiange = UnityEngine.Random.Range (2f, 3f);
						for (int i = 0; i < qianCount; i++) {
								float qianY = UnityEngine.Random.Range (-2.6f, -1.16f);
								Instantiate (qianj, new Vector3 (transform.position.x + 8 + i * jiange, qianY, qianj.transform.position.z), qianj.transform.rotation);
						}
				} else {
						qianTime = qianTime + Time.deltaTime;
				}
	}

	// 随机数组怪物
	private int[] Monster;
	private int MonCount = 0;
	/// <summary>
	/// Returns a random ordering of 1..n: each pass picks a random slot among the n still unused,
	/// takes its value, moves the last unused value into that slot and shrinks n. For n = 3,
	/// picking 1, 0, 0 gives [2, 1, 3].
	/// </summary>
	public int[] MonNum(int n)
	{
		int[] num = new int[n];
		
		for(int i = 0; i < num.Length; i++)
		{
			num[i] = i+1;
		}
		
		int[] renum = new int[n];
		for(int i = 0; i < renum.Length; i++)
		{
			int index = UnityEngine.Random.Range(0,n);
			renum[i] = num[index];
			num[index] = num[n-1];
			n--;
		}
		return renum;
	}
}
