/*
 * Runs the level-select panel. Start reads the unlocked level count and stored scores from
 * PlayerPrefs, builds ten level buttons for the current chapter, and wires the chapter arrows and
 * the Next button. Level indexes are zero-based: chapter ThemNum covers indexes (ThemNum-1)*10 to
 * (ThemNum-1)*10+9, and a level counts as unlocked when its index is below UnlockNum. ClickCum and
 * NextCum both write the chosen mode, level and chapter into MainInfro, spawn the Preload prefab
 * under BigMap and hide this panel. If no heart is left and hearts are not infinite, they open the
 * heart-purchase panel instead.
 */
using UnityEngine;

public class CustomUi : MonoBehaviour {

    GameObject Preload;
    GameObject BigMap;
    GameObject Next_Button;
    
    GameObject item;
    GameObject itemview;

    GameObject CLeft;
    GameObject CRight;

    /// <summary>
    /// The ten buttons made by CreatItem, reused by FlashItem whenever the chapter or unlock count
    /// changes.
    /// </summary>
    private GameObject[] ButList;

    private int KeyNumRaw = 0;//每一行的键序号和
    private int KeyNumCom = 0;//键盘的每一行的序号

    private UILabel title;

    /// <summary>
    /// Stored score per unlocked level. Its length always equals UnlockNum, so the "index &lt;
    /// UnlockNum" guards also keep every Scour read in range.
    /// </summary>
    private int[] Scour;
    
    private int UnlockNum = 0;//解锁到的关数

    private int ThemNum = 0;//当前选择的主题
    private bool isOk = false;//是否在场景切换
    
    // Use this for initialization
	void Start () {
        Preload = (GameObject)Resources.Load("UI/Preload");

        BigMap = GameObject.Find("BigMap");
        Next_Button = GameObject.Find("Next_Button");
        title = GameObject.Find("CusTitle").GetComponent<UILabel>();

        // Defaults to 1, so a fresh install has only the first level open.
        UnlockNum = PlayerPrefs.GetInt(MainValue.UNLOCKNUM, 1);
        // Opens on the chapter that holds the furthest unlocked level, e.g. UnlockNum 13 gives 1 +
        // 12/10 = 2.
        ThemNum = 1 + (UnlockNum - 1) / 10;
        ButList = new GameObject[10];

        Scour = new int[UnlockNum];
        for (int i = 0; i < UnlockNum; i++) {
            // Score keys are one-based (CUSTOMSOUR + 1 for index 0), while the array is
            // zero-based.
            Scour[i] = PlayerPrefs.GetInt(MainValue.CUSTOMSOUR + (i + 1), 0);
        }

        item = (GameObject)Resources.Load("CustomBut");
        
        itemview = GameObject.Find("ItemView");

        CLeft = GameObject.Find("Cleft");
        CRight = GameObject.Find("Cright");

        UIEventListener.Get(CLeft).onClick = this.LeftListen;
        UIEventListener.Get(CRight).onClick = this.RightListen;

        CreatItem();
        SetTitle(ThemNum);
        // Set last, so ClickCum ignores clicks until all setup above has run.
        isOk = true;

        UIEventListener.Get(Next_Button).onClick = NextCum;

	}

    // Update is called once per frame
	void Update () {
	}

    void enter(string money)
    {
        // Turns a row/column position into a zero-based level index, e.g. KeyNumRaw 2, KeyNumCom
        // 1, ThemNum 2 gives 2 + 5 + 10 = 17. The level only starts when that index is unlocked.
        int sence = KeyNumRaw + KeyNumCom * 5+(ThemNum-1)*10;
        if (sence < UnlockNum)
        {

            ClickCum(ThemNum, sence);
        }
    }

    void CreatItem()
    {
        for (int i = 0; i < 10; i++)
        {
            GameObject but = (GameObject)Instantiate(item);
            but.transform.parent = itemview.transform;
            // Two rows of five buttons, x from -200 to 200 in steps of 100, at y 30 for the first
            // row and y -70 for the second.
            if (i < 5)
            {
                but.transform.localPosition = new Vector3(-200 + i * 100, 30, 0);
            }
            else
            {                
                but.transform.localPosition = new Vector3(-200 + (i - 5) * 100, -70, 0);
            }
            but.transform.localScale = new Vector3(1, 1, 1);
            CusomBu ini = but.GetComponent<CusomBu>();
            // Unlocked buttons show their stored score. Locked ones get score 0 and false.
            if (i + (ThemNum - 1) * 10 < UnlockNum)
            {
                ini.SetInfo(ThemNum, i + 1, Scour[i + (ThemNum - 1) * 10], true);
            }
            else
            {
                ini.SetInfo(ThemNum, i + 1, 0, false);            
            }
            ini.SetUi(this);
            but.name = "cub" + i;            
            ButList[i] = but;
        }
    }

    void ReceivePay(string money)
    {
         // Only this exact string unlocks everything. Any other value is ignored.
         if (money.Equals("014"))
         {
             // Opens all 40 levels and saves the count, then rebuilds Scour at the new length
             // before FlashItem reads it.
             UnlockNum = 40;
             PlayerPrefs.SetInt(MainValue.UNLOCKNUM, UnlockNum);
             Scour = new int[UnlockNum];
             for (int i = 0; i < UnlockNum; i++) {
                 Scour[i] = PlayerPrefs.GetInt(MainValue.CUSTOMSOUR + (i + 1), 0);
             }
             FlashItem();
         }
    }

    void FlashItem()
    {
        for (int i = 0; i < 10; i++) {
            GameObject ob = ButList[i];
            if (i + (ThemNum - 1) * 10 < UnlockNum)
            {
                ob.GetComponent<CusomBu>().SetInfo(ThemNum, i + 1, Scour[i + (ThemNum - 1) * 10], true);
            }
            else
            {
                ob.GetComponent<CusomBu>().SetInfo(ThemNum, i + 1, 0, false);
            }
        }
    }

    void SetTitle(int Num)
    {
        // Any chapter number outside 1 to 4 leaves this placeholder as the title.
        string str = "1"; 
        switch (Num)
        {
            case 1: str = "Chapter One:North Forest"; break;
            case 2: str = "Chapter Two:The Sunset Hills"; break;
            case 3: str = "Chapter Three:Karst Cave"; break;
            case 4: str = "Chapter Four:Snow Land"; break;
        }
        title.text = str;
        
    }

	void LeftListen(GameObject ob)
    {
        // Keeps ThemNum at 1 or above. The buttons are refreshed even when the chapter does not
        // change.
        if (ThemNum > 1)
        {
            this.ThemNum--;
            SetTitle(ThemNum);
        }
        FlashItem();
    }

    void RightListen(GameObject ob)
    {
        // Keeps ThemNum at 4 or below. Chapter 4 with all 40 levels open covers indexes 30 to 39.
        if (ThemNum < 4)
        {
            this.ThemNum++;
            SetTitle(ThemNum);
        }
        FlashItem();
    }

    public void NextCum(GameObject obj)
    {       
        // The Continue message goes out only when the Next button itself was clicked, not when
        // this method is called with another object.
        if (obj == this.Next_Button)
        {
            SendToAndroid.Instance.Send(SendToAndroid.Instance.Continue); //发送协议
        }
        int sen = 1;
        int them = 1;

        // After a failure the same level and chapter are replayed. After a win the next level is
        // chosen, capped at 40.
        if (MainInfro.isFailed)
        {
            sen = MainInfro.Custom;
            them = MainInfro.Sence;
        }
        else
        {
            sen = MainInfro.Custom < 40 ? MainInfro.Custom + 1 : 40;
            // Chapter is derived from the one-based level, e.g. Custom 10 gives sen 11 and them
            // (11-1)/10+1 = 2.
            them = (sen - 1) / 10 + 1;
        }

        if (MainInfro.Heart_Number >= 1 || MainInfro.is_Heart_infinite == 1)
        {
            // Returns to the level mode with the chosen level. Any other previous mode restarts
            // the other mode from level 1, chapter 1.
            if (MainInfro.Old_GameMode == MainValue.MODE_RENWU)
            {
                MainInfro.GameModel = MainValue.MODE_RENWU;
                MainInfro.Custom = sen;
                MainInfro.Sence = them;
                MainUi.HardLv = 1;
                GameObject preload = (GameObject)Instantiate(Preload);
                preload.transform.parent = BigMap.transform;
                preload.transform.localPosition = new Vector3(0, 0, 0);
                preload.transform.localScale = new Vector3(1, 1, 1);
                this.gameObject.SetActive(false);
                isOk = false;
            }
            else
            {
                MainInfro.GameModel = MainValue.MODE_SHENGCUN;
                MainInfro.Custom = 1;
                MainInfro.Sence = 1;
                GameObject preload = (GameObject)Instantiate(Preload);
                preload.transform.parent = BigMap.transform;
                preload.transform.localPosition = new Vector3(0, 0, 0);
                preload.transform.localScale = new Vector3(1, 1, 1);
                this.gameObject.SetActive(false);
                isOk = false;
            }
        }
        else
        {
            // Instantiated copies get a "(Clone)" suffix, so this stops a second purchase panel
            // from opening while one is already shown.
            if (!GameObject.Find("heartadd(Clone)"))
            {
                GameObject heartAdd = (GameObject)Resources.Load("UI/heartadd");
                heartAdd = (GameObject)Instantiate(heartAdd);
                heartAdd.transform.parent = BigMap.transform;
                heartAdd.GetComponent<HeartAddSc>().setPanel(this.gameObject);
            }
        }
    }

    //解锁所有关卡 ///android
    public void UnlockAll()
    {
        using (AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // Calls the Java method "Pay" on the current Android activity through Unity's JNI
            // bridge.
            using (AndroidJavaObject jj = jo.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jj.Call("Pay", "14");
            }
        }
    }


   //点击开始游戏
    public void ClickCum(int Them,int Num)
    {
        Debug.Log("Loading Scene"); //发送协议

        SendToAndroid.Instance.Send(SendToAndroid.Instance.LoadingScene);
        if (MainInfro.Heart_Number >= 1 || MainInfro.is_Heart_infinite == 1)
        {
            // isOk is false before Start finishes and again right after a launch, so a second
            // click cannot spawn a second Preload.
            if (this.gameObject.activeSelf && isOk)
            {
                MainInfro.GameModel = MainValue.MODE_RENWU;
                MainInfro.Custom = Num;
                MainInfro.Sence = Them;
                MainUi.HardLv = 1;
                GameObject preload = (GameObject)Instantiate(Preload);
                preload.transform.parent = BigMap.transform;
                preload.transform.localPosition = new Vector3(0, 0, 0);
                preload.transform.localScale = new Vector3(1, 1, 1);
                this.gameObject.SetActive(false);
                isOk = false;
            }
        }
        else
        {
            // Opens a purchase panel and hands it this panel.
            GameObject heartAdd = (GameObject)Resources.Load("UI/heartadd");
            heartAdd = (GameObject)Instantiate(heartAdd);
            heartAdd.transform.parent = BigMap.transform;
            heartAdd.GetComponent<HeartAddSc>().setPanel(this.gameObject);
        }
    }

}
