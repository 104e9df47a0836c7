/*
 * Builds the level ahead of the player. Each frame it lays at most one ground tile at the shared
 * cursor MainUi.P_x/P_y while MainUi.G_count is below a screen-width limit, then moves the cursor
 * right. A FarAway state turns the end of every run of 4 to 6 counted tiles into a pit, whose
 * width grows with Player_Sc.Pspeed. CreatMonster fills three slots on plain tiles with enemies,
 * obstacles, items or markers by reading arrays that MonNum shuffles, so every ten slots yield
 * fixed counts of each kind. Update also drops a money basket every five seconds, and
 * CreatGold/CreatGold1 lay coin patterns.
 */
using UnityEngine;

public class MainSc04 : MonoBehaviour {
	/// <summary>
	/// Tile sequence state: -1 plain run, 0 next tile is the edge before a pit, 1 next tile is the
	/// edge after it, 2 that edge was just placed. It starts at -1, so the first tiles are plain.
	/// </summary>
	private float FarAway=-1;
	/// <summary>
	/// 随机草地的数量
	/// </summary>
	private int Micount;
	/// <summary>
	/// 随机草地GO
	/// </summary>
	public GameObject G_Mi;
	/// <summary>
	/// 大草地右方GO
	/// </summary>
	public GameObject G_R;
	/// <summary>
	/// 大草地左方GO
	/// </summary>
	public GameObject G_L;
	/// <summary>
	/// 地面上的敌人
	/// </summary>
	public GameObject en_ty;
	/// <summary>
	/// 左右移动的敌人
	/// </summary>
	public GameObject en_lr;
	/// <summary>
	/// 原地踏步的敌人
	/// </summary>
	public GameObject en_yz;
	/// <summary>
	/// 从天而降的钱筐
	/// </summary>
	public GameObject qianj;
	/// <summary>
	/// 钱筐降落在地面上后的标识
	/// </summary>
	public GameObject qianj_m;
	/// <summary>
	/// 另一种样式的钱筐
	/// </summary>
	public GameObject qianj1;
	/// <summary>
	/// 另一种钱筐降落的标识
	/// </summary>
	public  GameObject qianj_m1;
	/// <summary>
	/// 生存memo
	/// </summary>
	public GameObject Boss ;
	/// <summary>
	/// 敌人移动的速度
	/// </summary>
	public static float miter;
	/// <summary>
	/// 金币
	/// </summary>
	public GameObject gold;
	/// <summary>
	/// 体力
	/// </summary>
	public GameObject power;
	private float powercount;
	private float ENcount;
	/// <summary>
	/// 障碍
	/// </summary>
	public GameObject[] zhangai;
	/// <summary>
	/// 道具
	/// </summary>
	public GameObject[] Item;
	/// <summary>
	/// 钱筐的时间
	/// </summary>
	private float qianTime=0;
	/// <summary>
	/// 随机敌人的数组
	/// </summary>
	private int[] Monster;
	/// <summary>
	/// 判断产生和间隔小太阳的数组
	/// </summary>
	private int[] Stage;
	/// <summary>
	/// 随机甜甜圈的数组
	/// </summary>
	private int[] Tycount;
	/// <summary>
	/// 随机敌人数组的计数
	/// </summary>
	private int MonCount=0;
	/// <summary>
	/// 判断数组分配的计数
	/// </summary>
	private int StageCount=0;
	/// <summary>
	/// 计数距离，判断分配障碍物
	/// </summary>
	private int GrandFar=0;
	/// <summary>
	/// Upper bound for MainUi.G_count, about the world x of the screen's right edge plus one.
	/// </summary>
	private int LoclCount;
	/// <summary>
	/// 判断随机产生的草地
	/// </summary>
	private int MiG=0;
	/// <summary>
	/// 生成出现的X位置
	/// </summary>
	private float cx;
	/// <summary>
	/// 生成出现Y位置
	/// </summary>
	private float cy;
	private float Ccount=0;
	/// <summary>
	/// 钱币生成的距离
	/// </summary>
	private float sx;
	/// <summary>
	/// 钱币生存之间的距离，道具和障碍的距离
	/// </summary>
	private float sy;
	/// <summary>
	/// Cursor x for CreatMonster's three slots; CreatGold and CreatGold1 declare locals of the same
	/// name and leave it alone.
	/// </summary>
	private float M_x=0;
	public static float hurtime=-1;
	/// <summary>
	/// Counts finished passes through Stage; an item spawns once it reaches isItem, which starts at
	/// 0, so the first item slot reached with enemies enabled always spawns one.
	/// </summary>
	private int ItemCount=0;
	private int isItem=0;
	// Use this for initialization
	void Start () {
		Monster=MonNum(10);
		Stage=MonNum(10);
		Tycount=MonNum(10);
		// Bottom-right screen corner in world space; its x places the survival-mode Boss 3.5 units
		// in from the edge and sizes LoclCount.
		Vector3 screenPos=Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0));
		if(MainInfro.GameModel==MainValue.MODE_SHENGCUN)
		Instantiate(Boss,new Vector3(screenPos.x-3.5f,0,Boss.transform.position.z),Boss.transform.rotation);
		LoclCount=(int)(screenPos.x+1);
		// Integer Random.Range excludes the upper bound, so a pit follows 4 to 6 counted tiles.
		Micount=Random.Range(4,7);
		M_x=MainUi.P_x;
	}
	void GreatMap(){
		//游戏开始的时候，一次性生成草地
		if(MainUi.G_count<LoclCount)
		{
			//落在草地上，并且落得位置不规则
			if(FarAway==0)
			{
				// Edge tile before the pit, at the current height.
				Instantiate(G_R,new Vector3(MainUi.P_x,MainUi.P_y+0.5f,G_R.transform.position.z),G_R.transform.rotation);
				FarAway++;
			}
			//落在草地上了，并且是第二次落的
			else if(FarAway==1)
			{
				// Random.Range(-4,-2) yields -4 or -3, so the far side of the pit sits at y -2 or
				// -1.5.
				MainUi.P_y=Random.Range(-4,-2)/2f;
				Instantiate(G_L,new Vector3(MainUi.P_x,MainUi.P_y+0.5f,G_R.transform.position.z),G_R.transform.rotation);
				FarAway=2;
				MainUi.NearLand=MainUi.P_x;
			}
			//正常的草地产生
			else
			{
				// Plain tile; reaching here in state 2 ends the pit sequence.
				Instantiate(G_Mi,new Vector3(MainUi.P_x,MainUi.P_y+0.5f,G_Mi.transform.position.z),G_Mi.transform.rotation);
				if(FarAway>=0)
				{
					FarAway=-1;
				}
			}
			//判断8s风会飞草地和道具障碍物
			if(!MainUi.isNoFall&&MainUi.isGameStar)
			{MiG++;
				// Counted only while falling is possible and the game has started; reaching
				// Micount arms the pit for the next call.
				if(MiG>=Micount)
				{
					MiG=0;
					FarAway=0;
					Micount=Random.Range(4,7);
				}
			}
			else
			{
				// Otherwise any pending pit is cancelled and the ground stays unbroken.
				FarAway=-1;
			}
			//产生地面的敌人
			CreatMonster();
			//判断钱币产生是否规则
			if(MainUi.isNoFall||!MainUi.isGameStar)
			{
				if(FarAway==2)
				{
					MainUi.P_x+=2f;
				}else if(FarAway==1)
				{
					MainUi.P_x+=2f;
				}else
				{
					MainUi.P_x+=2.6f;
				}
				
				FarAway=-1;
			}
			else if(FarAway==1)
			{
				// The chance of the normal gap falls as HardLv rises. Example: HardLv 4 gives
				// LK<6, 6 in 10; Pspeed 0.1 gives a gap of 5.8, or 8.3 when wide.
				int LK=Random.Range(0,10);
				float A=0;
				if(LK<8-MainUi.HardLv/2)
				{
					A=Player_Sc.Pspeed*50*1f+0.8f;
				}
				else
				{
					A=Player_Sc.Pspeed*50*1.5f+0.8f;
					// Wide gaps get obstacle zhangai[0] halfway across, at P_x+1+A/2.
					Instantiate(zhangai[0],new Vector3(MainUi.P_x+1f+A/2,Random.Range(-2.256222f,-1.576728f),zhangai[0].transform.position.z),zhangai[0].transform.rotation);
				}
				MainUi.P_x+=A;
			}
			else if(FarAway==2)
			{
				MainUi.P_x+=2f;
			}
			else
			{
				MainUi.P_x+=2.6f;
			}
			//每次产生一块草地(3*3)
			MainUi.G_count++;
		}
		
	}
	//储存产生SUN间隔的数值
	private void StageAdd(){
		// Each call uses up one Stage slot; after ten, Stage is reshuffled and ItemCount records
		// the finished pass.
		StageCount++;
		if(StageCount>9)
		{
			Stage=MonNum(10);
			StageCount=0;		
			ItemCount++;
		}			
	}
	// Update is called once per frame
	void Update () {
		//开始生成后陆续生成草地
		GreatMap();
		//产生从天而降的钱筐
		if(qianTime>=5)
		{
			// Every 5 seconds a basket falls 10 to 11 units right of this object; lk 0..5 picks
			// qianj, 6 chances in 10.
			qianTime=0;
			float q_x=Random.Range(2,3f);
			float q_y=Random.Range(-2.6f,-1.16f);
			int lk=Random.Range(0,10);
			if(lk<=5)
			{
				Instantiate(qianj,new Vector3(transform.position.x+8+q_x,q_y,-5),qianj.transform.rotation);
			}else
			{
				Instantiate(qianj1,new Vector3(transform.position.x+8+q_x,q_y,-5),qianj.transform.rotation);
			}
		}
		else
		{
			qianTime+=Time.deltaTime;
		}
		
	}
	/// <summary>
	/// Lays a coin arc: slots 0-3 climb 0.3 each, 4-6 stay level, 7-9 fall, sy apart, with extra
	/// offset coins at slots 3-5. Example: Pspeed 0.1 gives sy 0.5, and the full arc runs from
	/// px-2.25 to px+2.25, peaks 1.7 above py and has 13 coins.
	/// </summary>
	public void CreatGold(float px,float py){
		cy=py;
		int J1=10;
		int J2=0;
		sy=Player_Sc.Pspeed*5;
		float M_x=px-sy*5.5f;
		cy+=0.5f;
		// In state 1 only slots 0-5 are laid (9 coins); otherwise, when MiG is 0, the arc starts
		// at slot 3, 0.9 higher, from px-3*sy (10 coins).
		if(FarAway==1)
		{
			J1=6;
			J2=0;
		}
		else if(MiG==0)
		{
			J1=10;
			J2=3;
			cy+=0.9f;
			M_x=px-sy*3;
		}
		for(int i=J2;i<J1;i++)
		{
			if(i<=3)
			{
				Instantiate(gold,new Vector3(	M_x+=sy,cy+=0.3f,gold.transform.position.z),gold.transform.rotation);
				if(i==3)
				{
					Instantiate(gold,new Vector3(	M_x+0.15f,cy+0.15f,gold.transform.position.z),gold.transform.rotation);
					
				}
			}
			else if(i<=6)
			{
				Instantiate(gold,new Vector3(M_x+=sy,cy,gold.transform.position.z),gold.transform.rotation);
				if(i<6)
				{
					Instantiate(gold,new Vector3(	M_x+0.15f,cy+0.15f,gold.transform.position.z),gold.transform.rotation);
				}
			}else if(i<=9)
			{
				Instantiate(gold,new Vector3(	M_x+=sy,cy-=0.3f,gold.transform.position.z),gold.transform.rotation);
			}
		}
		
	}
	/// <summary>
	/// Places coins only while Player_Sc.isFireRun. Count is then 4, 0.4 apart and 2 above py:
	/// px-0.4, px, px+0.4, px+0.8.
	/// </summary>
	public void CreatGold1(float px,float py,int count){
		cy=py;
		if(Player_Sc.isFireRun)
			count=4;
		float M_x=px-count/2f*0.4f;
		cy+=2;
		for(int i=0;i<count;i++)
		{
			if(Player_Sc.isFireRun)
				Instantiate(gold,new Vector3(	M_x+=0.4f,cy,gold.transform.position.z),gold.transform.rotation);
			else
			{
			}
		}
	}
	//产生敌人
	private void CreatMonster()
	{
		//游戏开始草地生成就与UI草地生成位置一致，形成地面。然后再产生地面上的敌人
		if(FarAway==-1&&!Player_Sc.isFireRun)
		{
			// Only plain tiles that did not just arm a pit get content; the three slots sit 1 unit
			// apart.
			M_x=MainUi.P_x;
			//产生钱筐降落的标识
			if(Stage[StageCount]==5)
			{
				// A Stage value of 5 at the first slot adds a basket landing marker, either style
				// with even odds.
				float LK=Random.Range(0,10);
				if(LK<5)
					Instantiate(qianj_m,new Vector3(M_x,MainUi.P_y+Random.Range(0.8f,1.6f),1),qianj_m.transform.rotation);
				else
					Instantiate(qianj_m1,new Vector3(M_x,MainUi.P_y+Random.Range(0.8f,1.6f),1),qianj_m.transform.rotation);
			}
			//每次生成3（2*3）草地上的产生
			for(int i=0;i<3;i++)
			{
				
				//判断产生敌人,和太阳之间的相间距离
				if(Stage[StageCount]<=2+MainUi.HardLv/2&&!MainUi.isNoEnmy&&MainUi.isGameStar)
				{
					// Stage values up to 2+HardLv/2 mean an enemy; a Monster value below
					// 7-HardLv/3 picks en_lr, otherwise en_yz. Example: at HardLv 0, each ten
					// slots hold 2 enemy values, 1 obstacle value (3), 1 item value (10) and 6
					// empty ones.
					int RE=	Monster[MonCount];
					
					//产生左右移动的敌人
					if(RE<7-MainUi.HardLv/3)
						Instantiate(en_lr,new Vector3(	M_x,MainUi.P_y+1.3f,en_lr.transform.position.z),en_lr.transform.rotation);
					else
						Instantiate(en_yz,new Vector3(	M_x,MainUi.P_y+0.6f,en_yz.transform.position.z),en_yz.transform.rotation);
					//把随机数组向后移动，随机一个敌人类型数组下标
					MonCount++;
					if(MonCount>9)//如果移动了10个，那么重新建立数组移动
					{
						Monster=MonNum(10);
						MonCount=0;
					}
					StageAdd();
				}
				
				else if(Stage[StageCount]>2+MainUi.HardLv/2&&Stage[StageCount]<=3+MainUi.HardLv/2&&!MainUi.isNoEnmy&&MainUi.isGameStar)
				{
					// Only every (3-HardLv/5)+1-th hit of the obstacle value places one.
					// zhangai[0] sits 2.6 up, the others 0.6.
					if(GrandFar>=3-MainUi.HardLv/5)
					{
						int rz=Random.Range(0,zhangai.Length);//产生障碍物随机
						if(rz==0)
						{
							Instantiate(zhangai[rz],new Vector3(M_x,MainUi.P_y+2.6f,zhangai[rz].transform.position.z),zhangai[rz].transform.rotation);
						}
						else
						{
							Instantiate(zhangai[rz],new Vector3(M_x,MainUi.P_y+0.6f,zhangai[rz].transform.position.z),zhangai[rz].transform.rotation);
						}
						GrandFar=0;
					}
					else
					{
						GrandFar++;//如果没有到3次，则计数增加
					}
					StageAdd();
				}
				//产生道具
				else if(Stage[StageCount]>9&&!MainUi.isNoEnmy&&MainUi.isGameStar)
				{
					if(ItemCount>=isItem)
					{
						int gure=Random.Range(0,Item.Length);
						Instantiate(Item[gure],new Vector3(M_x,MainUi.P_y+2f,Item[gure].transform.position.z),Item[gure].transform.rotation);
						ItemCount=0;
						// The next item needs 5-HardLv/5 plus 0 to 3-ItemLv/3 more Stage passes;
						// HardLv 0 and ItemLv 0 give 5 to 8.
						isItem=5-MainUi.HardLv/5+Random.Range(0,4-MainInfro.ItemLv/3);
					}
					else
					{
						
					}
					StageAdd();
				}
				else
				{
					// Every branch uses up exactly one slot, so Tycount below is read at the
					// already advanced index.
					StageAdd();
				}
				//产生甜甜圈
				if(Tycount[StageCount]<=1+MainUi.HardLv/3&&!MainUi.isNoEnmy&&MainUi.isGameStar)
				{
					// Tycount values up to 1+HardLv/3 add en_ty 1 to 2.5 above the ground; Tycount
					// is shuffled only in Start.
					Instantiate(en_ty,new Vector3(M_x,MainUi.P_y+Random.Range(1f,2.5f),en_ty.transform.position.z),en_ty.transform.rotation);
				}
				M_x+=1;
			}
		}
		else if(Player_Sc.isFireRun)
		{
			M_x=MainUi.P_x;
			for(int i=0;i<3;i++)
			{
				
				// During a fire run, Stage values 1-3 spawn an enemy: Monster values 1-3 give
				// en_lr, 4-7 en_yz, 8-10 en_ty.
				if(Stage[StageCount]<=3)
				{
					int p=Monster[MonCount];
					if(p<4)
						Instantiate(en_lr,new Vector3(	M_x,MainUi.P_y+1.3f,en_lr.transform.position.z),en_lr.transform.rotation);
					else if(p>=3&&p<8)
						Instantiate(en_yz,new Vector3(	M_x,MainUi.P_y+0.6f,en_yz.transform.position.z),en_yz.transform.rotation);
					else
						Instantiate(en_ty,new Vector3(	M_x,MainUi.P_y+Random.Range(1f,2.5f),en_ty.transform.position.z),en_ty.transform.rotation);
					MonCount++;
					if(MonCount>9)
					{
						Monster=MonNum(10);
						MonCount=0;
					}
				}
				StageAdd();
				M_x+=1;
			}
		}
	}
	/// <summary>
	/// 生成不重复的随机数
	/// </summary>
	/// <returns>The num.</returns>
	/// <param name="n">The number index.</param>
	public int[] MonNum(int n)
	{
		int[] Nums=new int[n];
		for(int i=0;i<Nums.Length;i++)
		{
			Nums[i]=i+1;
		}
		int[] RandomNum=new int[n];
		for(int j=0;j<RandomNum.Length;j++)
		{
			// Draws one of the n remaining values, moves the last remaining value into its place
			// and shrinks n, giving 1..n in random order. Example: n=3 with draws 1,0,0 gives
			// [2,1,3].
			int k=Random.Range(0,n);
			RandomNum[j]=Nums[k];
			Nums[k]=Nums[n-1];
			n--;
		}
		return RandomNum;
	}
}
