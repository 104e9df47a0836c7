/*
 * Shows and tracks the three objectives of a task-mode level. In Start, it finds the title labels
 * by name and loads the "Renwu" text resource. The row chosen by MainInfro.Custom gives three
 * 1-based objective indices and three target counts. Each FixedUpdate, while the comp object is
 * inactive, IsNumber reads the GameStatic counters, writes each progress label, and adds the
 * finished objectives into the static isComplet (0 to 3).
 */
using System;
using UnityEngine;

public class RenWuSc : MonoBehaviour {
    
	//初始化信息
	private string[] infro = {"Use Fire Dragon","Gain Coins","Eliminate elite monster","Eliminate Monster","Gain Energy ball","Complete Combo","Use special skill","Pass with no injury","Destroy the Obstruction","Pick up items"};
	//目标
	private  UILabel  Infro1,Infro2,Infro3;
	//进度
	private  UILabel  number1,number2,number3;
	//星星
	private  UISprite star1,star2,star3;

    public GameObject comp;
    //完成情况总计
    public static int isComplet;

    private int[] wich;
    private string[] RenWu;
    private int wich1,wich2,wich3;
    private int num1,num2,num3;

    /// <summary>
    /// Highest MainUi.HitCount seen so far, so a combo goal stays met after the live combo count
    /// drops.
    /// </summary>
    private int isHit;

	// Use this for initialization
	void Start () {
        // Labels are looked up before the mode check, so the named objects must exist even when
        // this component then disables itself.
        InitState();
        if (MainInfro.GameModel != MainValue.MODE_RENWU)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            TextLoad();
            // Columns 0–2 are 1-based objective numbers; subtracting 1 indexes infro. For example,
            // a row "3,1,5,10,200,4" gives "Eliminate elite monster" with target 10, "Use Fire
            // Dragon" with target 200 and "Complete Combo" with target 4.
            wich1 = int.Parse(RenWu[0]) - 1;
            wich2 = int.Parse(RenWu[1]) - 1;
            wich3 = int.Parse(RenWu[2]) - 1;
            Infro1.text = infro[wich1];
            Infro2.text = infro[wich2];
            Infro3.text = infro[wich3];
            num1 = int.Parse(RenWu[3]);
            num2 = int.Parse(RenWu[4]);
            num3 = int.Parse(RenWu[5]);
        }
        init();
	}

    public static void init() { }

	void FixedUpdate () {
	    if(MainInfro.GameModel == MainValue.MODE_RENWU)
	    {
            if (!comp.activeSelf)
            {
                // A null sprite skips the fill step in IsNumber, so only the labels and the
                // completion count are updated here.
                isComplet = IsNumber(number1, wich1, num1, null) + IsNumber(number2, wich2, num2, null) +
                            IsNumber(number3, wich3, num3, null);
            }
	    }
	}

    /// <summary>
    /// Picks the GameStatic counter for objective index wich and writes "current/count" or
    /// "Success" to the label. It returns 1 when the counter reaches count, else 0. An index
    /// outside 0–9 leaves the label unchanged and counts progress as 0.
    /// </summary>
    public int IsNumber(UILabel label, int wich, int count, UISprite sprite)
    {
        int isCom = 0;

        if (wich == 0)
        {
            isCom = GameStatic.R_Dragon;
            if (GameStatic.R_Dragon < count)
                label.text = GameStatic.R_Dragon + "/" + count;
            else
                label.text = "Success";
        }

        else if (wich == 1)
        {
            isCom = GameStatic.R_gold;
            if (GameStatic.R_gold < count)
                label.text = GameStatic.R_gold + "/" + count;
            else
                label.text = "Success";
        }
        else if (wich == 2)
        {
            isCom = GameStatic.R_Jy;
            if (GameStatic.R_Jy < count)
                label.text = GameStatic.R_Jy + "/" + count;
            else
                label.text = "Success";
        }

        else if (wich == 3)
        {
            // Monster kills are the sum of three separate counters.
            isCom = GameStatic.R_Ty + GameStatic.R_Lr + GameStatic.R_Yz;
            if (GameStatic.R_Ty + GameStatic.R_Lr + GameStatic.R_Yz < count)
                label.text = GameStatic.R_Ty + GameStatic.R_Lr + GameStatic.R_Yz + "/" + count;
            else
                label.text = "Success";
        }
        else if (wich == 4)
        {
            isCom = GameStatic.R_power;
            if (GameStatic.R_power < count)
                label.text = GameStatic.R_power + "/" + count;
            else
                label.text = "Success";
        }
        else if (wich == 5)
        {
            // isCom takes the maximum from before this call, while the label shows the live
            // HitCount.
            isCom = isHit;
            if (isHit < MainUi.HitCount)
                isHit = MainUi.HitCount;
            if (isHit < count)
                label.text = MainUi.HitCount + "/" + count;
            else
                label.text = "Success";
        }
        else if (wich == 6)
        {
            isCom = GameStatic.R_superhit;
            if (GameStatic.R_superhit < count)
                label.text = GameStatic.R_superhit + "/" + count;
            else
                label.text = "Success";
        }
        else if (wich == 7)
        {
            isCom = GameStatic.R_Nodem;
            // The no-injury goal shows "Fail" whenever R_Nodem is not 1. Completion still depends
            // on R_Nodem reaching count.
            if (GameStatic.R_Nodem == 1)
                label.text = GameStatic.R_Nodem + "/" + count;
            else
                label.text = "Fail";
        }
        else if (wich == 8)
        {
            isCom = GameStatic.R_DesZh;
            if (GameStatic.R_DesZh < count)
                label.text = GameStatic.R_DesZh + "/" + count;
            else
                label.text = "Success";
        }
        else if (wich == 9)
        {
            isCom = GameStatic.R_addItem;
            if (GameStatic.R_addItem < count)
                label.text = GameStatic.R_addItem + "/" + count;
            else
                label.text = "Success";
        }

        // The sprite is tested through Unity's object-to-bool conversion, so a null or destroyed
        // sprite is skipped.
        if (sprite)
        {
            sprite.fillAmount = isCom * 1f / count;
        }

        if (isCom >= count)
            return 1;
        return 0;
    }

    void InitState()
    {
        Infro1 = GameObject.Find("Title_Renwu_Infro1").GetComponent<UILabel>();
        Infro2 = GameObject.Find("Title_Renwu_Infro2").GetComponent<UILabel>();
        Infro3 = GameObject.Find("Title_Renwu_Infro3").GetComponent<UILabel>();

        number1 = GameObject.Find("Title_Renwu_Num1").GetComponent<UILabel>();
        number2 = GameObject.Find("Title_Renwu_Num2").GetComponent<UILabel>();
        number3 = GameObject.Find("Title_Renwu_Num3").GetComponent<UILabel>();

        star1 = GameObject.Find("Title_Renwu_Star1").GetComponent<UISprite>();
        star2 = GameObject.Find("Title_Renwu_Star2").GetComponent<UISprite>();
        star3 = GameObject.Find("Title_Renwu_Star3").GetComponent<UISprite>();
    }

    void TextLoad()
    {
        TextAsset text = Resources.Load("Renwu", typeof(TextAsset)) as TextAsset;
        //TextAsset 类默认为二进制，更改text属性把它当文本文件使用，  
        string[] data = text.text.Split(new char[] { '\r' });
        //用'\r'(回车符) 把text文本里的内容分割成多条string数组  
        string[][] resultes = new string[data.Length][];
        for (int i = 0; i < data.Length; i++)
        {
            resultes[i] = data[i].Split(new char[] { ',' });
            Debug.Log(string.Join(",", resultes[i]));
        }
        
        RenWu = resultes[MainInfro.Custom];

    }
}
