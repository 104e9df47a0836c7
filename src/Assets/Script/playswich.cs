/*
 * Drives the character selection screen. At Start it finds the UI objects by name, binds their
 * click handlers and applies the saved character and sound settings. Clicking a card or an arrow
 * rotates MainInfro.whatPlayer among warrior, acher and magic, saves it under MainValue.PREPLAY,
 * redraws through swichPlayer and calls FlashImage on the mainpanel component. swichPlayer centres
 * and highlights the chosen card and shows purchase buttons for a character whose level is 0 or
 * below. ReceivePay unlocks a character after a purchase broadcast.
 */
using System;
using UnityEngine;

public class playswich : MonoBehaviour {

    //定义变量
    private GameObject Bu_magic;
    private GameObject Bu_warrior;
    private GameObject Bu_acher;
    private GameObject Bu_left;
    private GameObject Bu_right;
    private GameObject Bu_music;
    private GameObject Bu_yinxiao;
    private UILabel Lv_label;
    private UILabel play_name;
    private UILabel C_label;
    private UILabel play_info;
    private UISprite Bg_magic;
    private UISprite Bg_warrior;
    private UISprite Bg_acher;
    private UISprite Bg_music;
    private UISprite Bg_yinxiao;

    private GameObject mainpanel;
    private GameObject BigMap;
    private GameObject Main_Pay_Magic;
    private GameObject Main_Pay_Archer;
    private GameObject Bu_Buyplay;
    
    private mainpanel Main;
    private LvStarSc lvstar;
    private NewLvUpSc lvup;
    
    /// <summary>
    /// This grey dims the unselected character backgrounds; each channel is 50/255.
    /// </summary>
    private Color gray = new Color(0.196078431372549f,0.196078431372549f,0.196078431372549f);
    
	// Use this for initialization
	void Start () {
        // InitObject must run first, because InitState and InitMusic use the fields it fills.
        InitObject();
        InitState();
        InitMusic();
	}

    /// <summary>
    /// Clicking warrior when it is not selected picks it. Clicking it while it is already centred
    /// moves on to magic, which is the same step the right arrow takes from warrior.
    /// </summary>
    void PressBu_warrior(GameObject obj)
    {
        if (!MainInfro.whatPlayer.Equals("warrior"))
        {
            MainInfro.whatPlayer = "warrior";
        }
        else
        {
            MainInfro.whatPlayer = "magic";
        }
        // InitState below calls swichPlayer again with the same value.
        swichPlayer(MainInfro.whatPlayer);
        PlayerPrefs.SetString(MainValue.PREPLAY, MainInfro.whatPlayer);
        InitState();
        Main.FlashImage();
    }

    /// <summary>
    /// This is public so other scripts can refresh the level stars; it does not change the
    /// selection.
    /// </summary>
    public void flashLv(int lv)
    {
        lvstar.setLv(lv);
    }

    /// <summary>
    /// The same toggle applies here: acher when it is not selected, otherwise warrior.
    /// </summary>
    void PressBu_acher(GameObject obj)
    {
        if (!MainInfro.whatPlayer.Equals("acher"))
        {
            MainInfro.whatPlayer = "acher";

        }
        else
        {
            MainInfro.whatPlayer = "warrior";
        }
        swichPlayer(MainInfro.whatPlayer);
        PlayerPrefs.SetString(MainValue.PREPLAY, MainInfro.whatPlayer);
        InitState();
        Main.FlashImage();
    }

    /// <summary>
    /// The same toggle applies here: magic when it is not selected, otherwise acher. Together the
    /// three card handlers cycle warrior→magic→acher→warrior.
    /// </summary>
    void PressBu_magic(GameObject obj)
    {
        if (!MainInfro.whatPlayer.Equals("magic"))
        {
            MainInfro.whatPlayer = "magic";
        }
        else
        {
            MainInfro.whatPlayer = "acher";
        }
        swichPlayer(MainInfro.whatPlayer);
        PlayerPrefs.SetString(MainValue.PREPLAY, MainInfro.whatPlayer);
        InitState();
        Main.FlashImage();
    }

    /// <summary>
    /// Both arrows share this handler, and obj tells them apart. Left cycles
    /// warrior→acher→magic→warrior, and right goes the other way. A whatPlayer that matches no case
    /// is saved and redrawn unchanged.
    /// </summary>
    void Press_JianTou(GameObject obj)
    {
        if(obj == Bu_left)
        {
            switch (MainInfro.whatPlayer)
            {
                case "warrior": MainInfro.whatPlayer = "acher"; swichPlayer(MainInfro.whatPlayer); break;
                case "acher": MainInfro.whatPlayer = "magic"; swichPlayer(MainInfro.whatPlayer); break;
                case "magic": MainInfro.whatPlayer = "warrior"; swichPlayer(MainInfro.whatPlayer); break;
            }
        }
        else if(obj == Bu_right)
        {
            switch (MainInfro.whatPlayer)
            {
                case "warrior": MainInfro.whatPlayer = "magic"; swichPlayer(MainInfro.whatPlayer); break;
                case "acher": MainInfro.whatPlayer = "warrior"; swichPlayer(MainInfro.whatPlayer); break;
                case "magic": MainInfro.whatPlayer = "acher"; swichPlayer(MainInfro.whatPlayer); break;
            }
        }

        // These steps run even when obj is neither arrow, so the current choice is simply saved
        // and redrawn again.
        PlayerPrefs.SetString(MainValue.PREPLAY, MainInfro.whatPlayer);
        InitState();
        Main.FlashImage();
    }
    
    /// <summary>
    /// The chosen card sits at the origin at full scale with a white background. The other two
    /// shrink to 0.85, are greyed, and sit at x = -300 and +300. The card at -300 is the one the
    /// left arrow picks next, and the card at +300 is the right arrow's next pick. An unknown name
    /// leaves the UI untouched.
    /// </summary>
    void swichPlayer(string name)
    { 
        switch(name)
            {
                case "warrior":
                    Bg_warrior.color = Color.white;
                    Bg_magic.color = gray;
                    Bg_acher.color = gray;
                    Bu_warrior.transform.localScale = new Vector3(1,1,1);
                    Bu_warrior.transform.localPosition = new Vector3(0,0,0);
                    Bu_acher.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
                    Bu_acher.transform.localPosition = new Vector3(-300,0,0);
                    Bu_magic.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
                    Bu_magic.transform.localPosition = new Vector3(300,0,0);
                    play_name.text = "Warrior";
                    play_info.text = "The warrior with MAX HP.";
                    lvstar.setLv(MainInfro.LV_WARRIOR);
                    // In warrior's case, the buy button and both pay panels are always hidden.
                    Bu_Buyplay.SetActive(false);
                    Main_Pay_Archer.SetActive(false);
                    Main_Pay_Magic.SetActive(false);
                    break;
                case "acher":
                    Bg_warrior.color =gray ;
                    Bg_magic.color = gray;
                    Bg_acher.color = Color.white;
                    Bu_acher.transform.localScale = new Vector3(1,1,1);
                    Bu_acher.transform.localPosition = new Vector3(0,0,0);
                    Bu_magic.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
                    Bu_magic.transform.localPosition = new Vector3(-300,0,0);
                    Bu_warrior.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
                    Bu_warrior.transform.localPosition = new Vector3(300,0,0);
                    play_name.text = "Archer";
                    play_info.text = "Archer with maximum\u00A0range attack.";
                    lvstar.setLv(MainInfro.LV_ACHER);
               	// A level of 0 or below counts as not owned. The buy button and the archer pay
               	// panel show, and the magic panel is hidden, so at most one pay panel is active.
               	if(MainInfro.LV_ACHER <= 0) 
               	{
               		Bu_Buyplay.SetActive(true);
               		Main_Pay_Archer.SetActive(true);
               		Main_Pay_Magic.SetActive(false);       		
               	}
               	else
               	{
               		Bu_Buyplay.SetActive(false);
               		Main_Pay_Archer.SetActive(false);
               		Main_Pay_Magic.SetActive(false);
               	}
                    break;
                case "magic":
                    Bg_warrior.color = gray;
                    Bg_magic.color = Color.white;
                    Bg_acher.color = gray;
                    Bu_magic.transform.localScale = new Vector3(1,1,1);
                    Bu_magic.transform.localPosition = new Vector3(0,0,0);
                    Bu_warrior.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
                    Bu_warrior.transform.localPosition = new Vector3(-300,0,0);
                    Bu_acher.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
                    Bu_acher.transform.localPosition = new Vector3(300,0,0);
                    play_name.text = "Wizard";
                    play_info.text = "The Wizard with a medium range attack.";
                    lvstar.setLv(MainInfro.LV_MAGIC);
               // Mirrors the archer check: an unowned wizard shows the buy button and only the
               // magic pay panel.
               if(MainInfro.LV_MAGIC <= 0) 
               {
               	Bu_Buyplay.SetActive(true);
               	Main_Pay_Archer.SetActive(false);
               	Main_Pay_Magic.SetActive(true);         		
               }
               else
               { 
               	Bu_Buyplay.SetActive(false);	
               	Main_Pay_Archer.SetActive(false);
               	Main_Pay_Magic.SetActive(false);
               }
                    break;
            }
    }


    void PressMusic(GameObject obj) {
        Debug.Log("Music!!");
        // The button event goes to SendToAndroid before the flag flips. The sprite is then set
        // from the new value, with "music_p" shown when music is off.
        SendToAndroid.Instance.Send(SendToAndroid.Instance.MusicBtn);

        if (MainInfro.isMusic)
        {
            MainInfro.isMusic = false;
            MusicPlayer.Pause();
        }
        else
        {
            MainInfro.isMusic = true;
            MusicPlayer.Play();
        }

        if (!MainInfro.isMusic)
            Bg_music.spriteName = "music_p";
        else
            Bg_music.spriteName = "music";
    }

    void PressYinxiao(GameObject obj) {
        Debug.Log("YinXiao!!");
        // This changes no audio itself; it only flips MainInfro.isYinxiao and swaps the sprite to
        // match.
        SendToAndroid.Instance.Send(SendToAndroid.Instance.SoundBtn);

        if (MainInfro.isYinxiao) 
        {
            MainInfro.isYinxiao = false;
            Bg_yinxiao.spriteName = "yinxiao_p";
        }
        else
        {
            MainInfro.isYinxiao = true;
            Bg_yinxiao.spriteName = "yinxiao";
        }
    }

    void InitState()
    {
        // Reapplies the layout from MainInfro.whatPlayer, so every handler calls this after
        // changing state to keep the screen in step.
        swichPlayer(MainInfro.whatPlayer);      
    }

    void InitMusic()
    {
        // Applies the stored music and sound flags at Start. MusicPlayer must already be assigned
        // in the inspector, because it is paused or played here.
        if (!MainInfro.isMusic) {
            Bg_music.spriteName = "music_p";
            MusicPlayer.Pause();
        }
        else {
            Bg_music.spriteName = "music";
            MusicPlayer.Play();
        }

        if (!MainInfro.isYinxiao) 
            Bg_yinxiao.spriteName = "yinxiao_p";
        else
            Bg_yinxiao.spriteName = "yinxiao";
    }

    void InitObject()
    {
        // GameObject.Find returns only active objects. Each named object must be active at Start,
        // or the later GetComponent calls throw. This is why InitObject runs before swichPlayer
        // can deactivate the buy button and pay panels.
        Bu_magic = GameObject.Find("Main_magic");
        Bu_warrior = GameObject.Find("Main_warrior");
        Bu_acher = GameObject.Find("Main_archer");
        Bu_Buyplay = GameObject.Find("Bu_Buyplay");
        Main_Pay_Magic = GameObject.Find("Main_Pay_Magic");
        Main_Pay_Archer = GameObject.Find("Main_Pay_Archer");
        Bu_left = GameObject.Find("Bu_main_left");
        Bu_right = GameObject.Find("Bu_main_right");
        Bu_music = GameObject.Find("Bu_music");
        Bu_yinxiao = GameObject.Find("Bu_yinxiao");
        

        // GetComponentInChildren also checks the object itself and returns the first UISprite it
        // finds.
        Bg_magic = Bu_magic.GetComponentInChildren<UISprite>();
        Bg_warrior = Bu_warrior.GetComponentInChildren<UISprite>();
        Bg_acher = Bu_acher.GetComponentInChildren<UISprite>();
        Bg_music = Bu_music.GetComponentInChildren<UISprite>();
        Bg_yinxiao = Bu_yinxiao.GetComponentInChildren<UISprite>();

        play_name = GameObject.Find("play_name_main").GetComponent<UILabel>();
        play_info = GameObject.Find("Main_play_info").GetComponent<UILabel>();

        mainpanel = GameObject.Find("mainpanel");
        BigMap = GameObject.Find("BigMap");

        lvstar = GameObject.Find("Info_Lv_main").GetComponent<LvStarSc>();
        Main = mainpanel.GetComponent<mainpanel>();

        // UIEventListener.Get fetches or adds the listener, and assigning onClick with = replaces
        // any handler already set on it.
        UIEventListener.Get(Bu_warrior).onClick = PressBu_warrior;
        UIEventListener.Get(Bu_acher).onClick = PressBu_acher;
        UIEventListener.Get(Bu_magic).onClick = PressBu_magic;
        UIEventListener.Get(Bu_Buyplay).onClick = BuyPlay;
        // Both arrows are bound to the same handler; Press_JianTou compares obj to tell them
        // apart.
        UIEventListener.Get(Bu_left).onClick = Press_JianTou;
        UIEventListener.Get(Bu_right).onClick = Press_JianTou;
        UIEventListener.Get(Bu_music).onClick = PressMusic;
        UIEventListener.Get(Bu_yinxiao).onClick = PressYinxiao;
    }
    /********购买相关********/
    public void ReceivePay(string money)
    {
        // This handles tags broadcast by PayMsg when this component is on the broadcasting object
        // or below it. A level of 0 becomes 1, while higher or negative levels stay as they are.
        // It is saved under the literal key, and InitState then hides the buy buttons once the
        // level is positive. Other tags are ignored.
        if(money.Equals("magic"))
        {
            if (MainInfro.LV_MAGIC == 0)
                MainInfro.LV_MAGIC = 1;
              
            PlayerPrefs.SetInt("magic",MainInfro.LV_MAGIC);
            InitState();
        }
        else if(money.Equals("acher"))
        {
            if (MainInfro.LV_ACHER == 0)
                MainInfro.LV_ACHER = 1;

            PlayerPrefs.SetInt("acher", MainInfro.LV_ACHER);
            InitState();
        }
    }

    void BuyPlay(GameObject obj)
    {
        Debug.Log("Buy Player!!");
        SendToAndroid.Instance.Send(SendToAndroid.Instance.BuyCharacterBtn);
        // Hands the pressed object to mainpanel.BuyPlayer; InitState then redraws, which reflects
        // any level change made during that call.
        Main.BuyPlayer(obj);
        InitState();
    }

    //声明变量
    public AudioSource MusicPlayer;
}
