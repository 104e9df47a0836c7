/*
 * Drives the in-game HUD, the camera that follows the player, and the run's shared state, which
 * lives in public static fields that other scripts read and write. Awake spawns the player prefab
 * chosen by MainInfro.whatPlayer. Start resets the statics through init and places camera and
 * player. Update runs combo, MP, HP and speed-up effects and the Escape pause. LateUpdate calls
 * UIupdate every fourth frame to apply win and loss rules per game mode and refresh labels and
 * bars, then moves the player, runs hit shake and labels, and positions the camera. The statics
 * outlive the scene, so init must run before a new run; BackMenu and Start both call it.
 */
using UnityEngine;
using System;

public class MainUi :MonoBehaviour {

    public static int G_count=0;
    public static int HitCount = 0;
    public static int Hp = 10;
    public static int isDefan = 0;
    public static int SuperHit = 0;
    public static int DartCount = 0;
    public static int Scour = 0;
    
    public static int MaxCount=0;
    public static int CoundAdd = 0;
    public static int ComLv = 0;
    public static int hpchange = 0;
    private float screenW;
    public static float PowerP = 0;
    public static float Aspeed = 0.0002f;
    private float ImW;
    private float ImH;
    public static float MP = 0;
    public static float P_x= -5;
    public static float P_y= -1.5f;
    public static int BuleFire = 0;
    public static int Live = 2;
    public static int PPadd = 4;
    public static int SpeedLv = 0;
    public static int HardLv = 1;
    public static float hurtime = -1;
    public static int DrangonNumber = 0;
    
    public static Color bcolor=new Color(0.2627451f, 0.47058824f, 1f);
    public static Color hcolor=new Color(1f, 0.5058824f, 0.5058824f);
    public static Color gcolor=new Color(1f, 1f, 0f);
    public static bool isCom = false;
    public static bool isMpChange = false;
    public static bool isHpChange = false;
    public static bool isNoFall = false;
    public static bool isNoEnmy = false;
    public UILabel[] itemLabel;
    public UILabel meter;
    public UILabel Hplabel;
    public UISprite Hpsp;
    public UISprite Mpsp;
    public UISprite Misp;
    private bool ispuseVis=true;
    public static float Miter = 0;
    public static float NearLand = 0;
    public static float AceXp = 0;
    public static bool isPuse=false;
    public static bool isGameOver = false;
    public static bool isGameStar = false;
    public float Swidth = 0;
    public float OldMiter = 0;
    public static float BossHp = 0;
    public static float BossHpMax = 0;
    public static float comtime = 0;
    /// <summary>
    /// Vertical camera offset used for the hit shake. It returns to 0 when the shake ends.
    /// </summary>
    private float cy = 0;
    /// <summary>
    /// Horizontal camera lead over the player, measured in Start. flyx eases between 0 and this
    /// value.
    /// </summary>
    private float cscalx = 0;
    private float Mptime = 0;
    private float Hptime = 0;
    private float flyx = 0;
    private float skytime = 0;
    private float HitTime = 0;
    
	private GUIStyle number;
    public GameObject GameOver;//游戏失败
    public GameObject SpeedUp;//速度提升
    public GameObject PusePlanel;//暂停界面
    private GameObject player;
	
    private GameObject LableAnimo; 
	private float scalx=0;
    private Transform ctransform;
    public tk2dSprite sky;
    private bool isSky = false;

    /// <summary>
    /// Last SpeedLv that got a speed-up effect, so each increase spawns one effect.
    /// </summary>
    private int SpeedLvOld = 0;

    /// <summary>
    /// Score shown on screen. It counts up toward Scour in NowScourAdd.
    /// </summary>
    private int NowScour = 0;
    public AudioSource MusicPlayer;//背景音乐播放器

    CompletSc complet;
    private MainSc_02 mainsc;

    public GameObject Help;

    private void Awake()
	{
        // Static handle to the current instance, assigned before Start so other scripts can reach
        // this instance early.
        intence = this;
        if (MainInfro.whatPlayer.Equals("warrior"))
        {
            player = (GameObject)Resources.Load("warrior");
            MainInfro.SuperLv = MainValue.INFO_WARRIOR_SUPERMAX;
        }
        else if (MainInfro.whatPlayer.Equals("acher"))
        {
            player = (GameObject)Resources.Load("ahcer");
            MainInfro.SuperLv = MainValue.INFO_ACHER_SUPERMAX;
        }
        else if (MainInfro.whatPlayer.Equals("magic"))
        {
            player = (GameObject)Resources.Load("mgic");
            MainInfro.SuperLv = MainValue.INFO_MAGIC_SUPERMAX;
        }
        // Spawns the chosen prefab, replacing the loaded asset reference with the live instance.
        player = (GameObject)Instantiate(player, new Vector3(-3.14f, -0.517f, 0), player.transform.rotation);

        player.name = "player";
	}

    public static MainUi intence; 

	// Use this for initialization
	void Start ()
	{
        Debug.Log("Game Scene!!!!!");                                                                            //发送协议
        SendToAndroid.Instance.Send(SendToAndroid.Instance.GameScene);

        init();
        // The help sequence starts at step 0 while is_New_Player is below 6.
        if (MainInfro.is_New_Player < 6)
        {
            Help.SetActive(true);
            Help.SendMessage("SetStep", 0);
        }
        else
        {
            Help.SetActive(false);
        }
        LableAnimo = (GameObject)Resources.Load("UI/AnimoLabel");

        mainsc = gameObject.GetComponent<MainSc_02>();

        screenW = Screen.width;
        ctransform = transform;
        ctransform.position = new Vector3(0,0,0);

        // Screen point at 30% of the width, mapped to world space at the near plane. The player
        // stands 0.9 units left of it, and cscalx keeps that gap as the camera's lead.
        Vector3 world = camera.ScreenToWorldPoint(new Vector3(screenW * 0.3f, 0, camera.nearClipPlane));
        cscalx = ctransform.position.x - (world.x-0.9f);
        player.transform.position = new Vector3(world.x - 0.9f, 0, 0);

        if (MainInfro.GameModel==MainValue.MODE_RENWU)
            Misp.invert = false;

        if (MainInfro.isMusic)
        {
            MusicPlayer.Play();
        }

        // y = 3000 keeps the pause panel out of view. PuseGame moves it to 220 to show it.
        PusePlanel.transform.localPosition = new Vector3(PusePlanel.transform.localPosition.x,3000,0);

	}
	
	// Update is called once per frame
	void Update ()
	{
        if (Time.frameCount % 30 == 0)
        {
            // Forces a full garbage collection once every 30 frames.
            System.GC.Collect();
        }
        ComAction();
        MpAnimo();
        HpAnimo();
        SpeedUpAction();

        //按钮
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PuseGame();
        }
	}


    void SpeedUpAction()
    {
        if (SpeedLv > SpeedLvOld)
        {
            // Effect appears at the camera's x/y but keeps the template's own z.
            Vector3 v = new Vector3(ctransform.position.x, ctransform.position.y, SpeedUp.transform.position.z);
            GameObject ob = Instantiate(SpeedUp, v, SpeedUp.transform.rotation) as GameObject;
            ob.transform.parent = ctransform;
            SpeedLvOld = SpeedLv;
        }
    }
	
    void UIupdate()
    {
        // Distance the camera moved since the last UIupdate. It only adds to Miter once isGameStar
        // is set, but OldMiter is updated either way, so distance before the start is never
        // counted.
        float moved = camera.transform.position.x - OldMiter;
        if (isGameStar)
        {
            Miter += moved;
        }

        if (MainInfro.GameModel == MainValue.MODE_RENWU)
        {
            // SpeedLv rises to 2, 3 and 4 as Miter passes 100, 200 and 400. A step is skipped when
            // HardLv equals that level, and the chain falls to the next lower threshold.
            if (Miter > 400 & HardLv != 4)
            {
                SpeedLv = 4;
            }
            else if (Miter > 200 & HardLv != 3)
            {
                SpeedLv = 3;
            }
            else if (Miter > 100 & HardLv != 2)
            {
                SpeedLv = 2;
            }
            
            // Past MaxCount + 5 enemies and falls are switched off. Past MaxCount + 20 the result
            // panel opens with code 1.
            if (CoundAdd > MaxCount + 5)
            {
                isNoEnmy = true;
                isNoFall = true;
            }

            if (CoundAdd > MaxCount + 20)
            {
                if (!GameOver.activeSelf)
                {
                    GameOver.SetActive(true);
                }
                // Runs every UIupdate while the condition holds, not only when the panel first
                // opens.
                GameOver.GetComponent<CompletSc>().init(1);
            }
            else if (Hp <= 0)
            {
                if (!GameOver.activeSelf)
                {
                    GameOver.SetActive(true);
                }
                GameOver.GetComponent<CompletSc>().init(3);
            }
        }
        else if (MainInfro.GameModel == MainValue.MODE_SHENGCUN)
        {
            // Boss beaten. IsNextSence stops the same defeat from being counted again while the
            // next stage is set up.
            if (BossHp < 0 & !mainsc.IsNextSence())
            {
                if (MainInfro.Sence < 4)
                {
                    isNoEnmy = true;
                    isNoFall = true;
                    // Stage reward and next boss, e.g. Sence 1 gives +9000 score and a boss with
                    // (2*5000)+3000 = 13000 HP before Sence becomes 2.
                    Scour += MainInfro.Sence * 6000 + 3000;
                    BossHp = (MainInfro.Sence + 1) * 5000 + 3000;
                    MainInfro.Sence++;
                    BossHpMax = BossHp;
                    mainsc.SetNextSence();
                }
                else
                {
                    isNoEnmy = true;
                    isNoFall = true;
                    if (!GameOver.activeSelf)
                    {
                        // The final reward is added only when the panel first opens, so repeated
                        // checks cannot add it again.
                        Scour += MainInfro.Sence * 6000 + 3000;
                        GameOver.SetActive(true);
                    }
                    GameOver.GetComponent<CompletSc>().init(4);
                }
            }
            if (Hp <= 0)
            {
                if (!GameOver.activeSelf)
                {
                    GameOver.SetActive(true);
                    GameOver.GetComponent<CompletSc>().init(2);
                }
            }
            // Every 20 kills triggers a level-up. Incrementing CoundAdd stops it firing again for
            // the same count. It also fires at 0 right after init.
            if (CoundAdd % 20 == 0)
            {
                mainsc.LevelUp(MainInfro.Custom + 1);
                CoundAdd++;
            }

        }

        // Must stay after the distance step above so the next call measures only new movement.
        OldMiter = camera.transform.position.x;
        NowScourAdd();
        meter.text = "" + NowScour;
        itemLabel[0].text = "" + MainInfro.CryNumber;
        itemLabel[1].text = "" + DartCount;
        itemLabel[2].text = "" + GameStatic.R_gold;

        Hplabel.text = Hp + " /" + MainInfro.HPMAX;
        Hpsp.fillAmount = (Hp) / MainInfro.HPMAX;
        Mpsp.fillAmount = PowerP / 100;
        if (MainInfro.GameModel == MainValue.MODE_SHENGCUN)
        {
            // The progress bar shows boss HP in survival mode and kill progress against MaxCount
            // in level mode.
            Misp.fillAmount = BossHp * 1.0f / BossHpMax;
        }
        else
        {
            Misp.fillAmount = CoundAdd * 1.0f / MaxCount;
        }

    }
    //计数动画
    public void NowScourAdd()
    {
        // Step size shrinks as the gap closes, e.g. a gap of 250 gives +100, +100, then +10 steps
        // until the gap is 30 or less, then +1 steps. It runs every fourth frame through UIupdate.
        if (Scour > NowScour)
        {
            int diff = Scour - NowScour;
            if (diff > 1000)
            {
                NowScour += 1000;
            }
            else if (diff > 100)
            {
                NowScour += 100;
            }
            else if (diff > 30)
            {
                NowScour += 10;
            }
            else if (diff > 0)
            {
                NowScour++;
            }
        }
    }

    public static void addMp(float mp)
    {
        // Each call adds score, e.g. HitCount 3 and HardLv 2 give 31 + 3*11*2 = 97.
        Scour += 31 + HitCount * 11*HardLv;
        // MpAddLv is a percentage bonus, e.g. 20 scales mp by 1.2.
        float Amp = mp * (1+MainInfro.MpAddLv/100f);
        if (isCom)
        {
            // During a combo, gains push comtime back, which lengthens the combo, and also fill
            // PowerP by half the scaled amount.
            if (comtime >= 0.1f*Amp)
            {
                comtime -= 0.1f*Amp;
            }
            PowerP += 0.5f*Amp;
        }
        else if (!Player_Sc.isFireRun)
        {
            // Gains apply only while MP is below MPMAX and losses only while it is above 0. MP
            // does not change during a fire run.
            if (MP < MainInfro.MPMAX & mp > 0)
            {
                MP += Amp;
                if (!isMpChange)
                    isMpChange = true;
            }
            else if (MP > 0 & mp < 0)
            {
                MP += Amp;
                if (!isMpChange)
                    isMpChange = true;
            }
        }
    }
    //连击动画
    private void ComAction()
    {
        if (isCom)
        {
            if (HitTime != 0)
            {
                HitTime = 0;
            }
            // A combo ends after 10 seconds of comtime, and comtime only advances outside a fire
            // run.
            if (comtime >= 10f)
            {
                isCom = false;
                comtime = 0;
            }
            else if (!Player_Sc.isFireRun)
            {
                comtime+=Time.deltaTime;
            }
        }
        else if (!isCom & !Player_Sc.isFireRun & HitCount>0)
        {
            // Outside a combo or fire run, HitCount is cleared once this timer passes 5 seconds.
            HitTime += Time.deltaTime;
            if (HitTime > 5)
            {
                HitCount = 0;
                HitTime = 0;
            }
        }
    }

    private void MpAnimo()
    {
        // While MP is full, alpha pulses over 2 seconds, 0.7 down to 0 in the first second and
        // back to 0.7 in the second.
        if (MP >= MainInfro.MPMAX)
        {
           if (Mptime < 1)
            {
                Mpsp.alpha=(1-Mptime)*0.7f;
            }
            else
            {
                Mpsp.alpha=(Mptime-1)*0.7f;
            }
            Mptime += Time.deltaTime;
            if (Mptime>2)
            {
                Mptime = 0;
            }
        }
        else
        {
            if (Mpsp.alpha != 0.7f)
            {
                Mpsp.alpha = 0.7f;
            }
        } 
    }
    //flash
    private void HpAnimo()
    {
        if (isHpChange)
        {
            // Flash lasts 0.4 s: alpha falls from 1 to 0 by 0.2 s, rises back to 1 by 0.4 s, then
            // the flag clears.
            if (Hptime < 0.2f)
            {
                Hpsp.alpha=1-Hptime*5;
            }
            else
            {
                Hpsp.alpha=Hptime*5-1;
            }
            Hptime += Time.deltaTime;
            if (Hptime > 0.4f)
            {
                isHpChange = false;
                Hptime = 0;
            }
        }
        
    }


    void LateUpdate()
    {
        if (Time.frameCount % 4 == 0)
        {
            // UIupdate, with the win/loss checks and HUD text, runs every fourth frame, while
            // movement and camera run every frame.
            UIupdate();
        }
        isHurt();
        // The sky fades out over about a second during a fire run and fades back in afterwards.
        if (Player_Sc.isFireRun)
        {
            if (skytime <= 1)
            {
                sky.color = new Color(1, 1, 1, 1 - skytime);
                skytime += Time.deltaTime;
            }
        }
        else
        {
            if (skytime > 0)
            {
                sky.color = new Color(1, 1, 1, 1 - skytime);
                skytime -= Time.deltaTime;
            }
        }

        // Flying, or a warrior in a fire run or combo, eases the camera lead down to 0 at 1.5
        // units/s. Otherwise it returns to cscalx at 3 units/s.
        if (Player_Sc.Action==Player_Sc.AC_FLY || (Player_Sc.isFireRun
            || isCom) && MainInfro.whatPlayer.Equals("warrior"))
        {
            if (flyx > 0)
            {
                flyx -= 1.5f*Time.deltaTime;
            }
            else
            {
                flyx = 0;
            }
        }
        else
        {
            if (flyx < cscalx)
            {
                flyx += 3f*Time.deltaTime;
            }
            else if (flyx != cscalx)
            {
                flyx = cscalx;
            }
        }

        if (player && Player_Sc.Action!=Player_Sc.AC_DEAD)
        {
            // Player moves forward by Pspeed*50 per second unless dead.
            player.transform.Translate(Player_Sc.Pspeed *50* Time.deltaTime, 0, 0);
        }

        // Camera tracks the player's x plus the lead, with the shake offset on y, at z = -10.
        ctransform.position = new Vector3(player.transform.position.x + flyx, cy, -10f); 
    }


    public static void addHit()
    {
        if (isCom || Player_Sc.isFireRun)
        {
            HitCount++;
        }
    }

    private void CreatLabelAnimo(string text, float scal, float Speed, Vector3 postion)
    {
        GameObject ob = (GameObject)Instantiate(LableAnimo);
        ob.GetComponent<NewLabelAnimo>().Init(text, scal, Speed, postion);
    }

    private void isHurt()
    {
        // Each pending HP change becomes one floating label and is then cleared.
        if (hpchange != 0)
        {
            if (hpchange > 0)
            {
                CreatLabelAnimo("+" + hpchange + "Hp", 0.004f, 0.015f, player.transform.position);
            }
            else
            {
                CreatLabelAnimo("" + hpchange + "Hp", 0.004f, 0.015f, player.transform.position);
            }
            hpchange = 0;
        }
        // hurtime -1 means no shake. From 0 it flips cy up and down by 0.05 in 25 ms slots for 0.2
        // s, then resets cy to 0.
        if (hurtime > -1)
        {
            if (hurtime < 0.025)
            {
                cy += 0.05f;
            }
            else if (hurtime >= 0.025 & hurtime < 0.05)
            {
                cy -= 0.05f;
            }
            else if (hurtime >= 0.05 & hurtime < 0.075)
            {
                cy += 0.05f;
            }
            else if (hurtime >= 0.075 & hurtime < 0.1)
            {
                cy -= 0.05f;
            }
            else if (hurtime >= 0.1 & hurtime < 0.125)
            {
                cy += 0.05f;
            }
            else if (hurtime >= 0.125 & hurtime < 0.15)
            {
                cy -= 0.05f;
            }
            else if (hurtime >= 0.15 & hurtime < 0.175)
            {
                cy += 0.05f;
            }
            else if (hurtime >= 0.175 & hurtime < 0.2)
            {
                cy -= 0.05f;
            }
            else if (hurtime >= 0.2)
            {
                cy = 0;
                hurtime = -1;
            }

            if (hurtime > -1)
            {
                hurtime += Time.deltaTime;
            }
        }
    }

	

    public static void init()
    {
        // Also undoes a pause, since the statics and timeScale carry over between scenes.
        Time.timeScale = 1;
        isPuse = false;
        Scour = 0;
        isGameOver = false;
        isGameStar = false;
        PowerP = 0;
        Aspeed = 0.0002f;
        isDefan = 0;
        MP = 0;
        BuleFire = 0;         
        // Live and PPadd get different starting values here than in their declarations.
        Live = 1;
        PPadd = 2;
        SpeedLv = 0;
        G_count = 0;
        isMpChange = false;
        isHpChange = false;
        isNoFall = false;
        isNoEnmy = false;
        Miter = 0;
        AceXp = 0 ;
        ComLv = 0;        
        comtime = 0;
        isCom = false;
        CoundAdd = 0;
        NearLand = 0;
        Hp = (int)MainInfro.HPMAX;        
        P_x = -5;
        P_y = -1.3f;
        DartCount = 0;
        BuleFire = 0;
        HitCount = 0;
        // First boss HP from the chapter, e.g. Sence 1 gives 8000.
        BossHp = MainInfro.Sence * 5000 + 3000;
        BossHpMax = BossHp;
    }


    private void OnDestroy()
    {
        System.GC.Collect();
        // Saves gold whenever this HUD is destroyed, which includes scene changes.
        PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
    }
    //暂停游戏
    public void PuseGame()
    {
        // Pausing is blocked while the result panel is shown. timeScale 0 freezes every effect
        // driven by deltaTime.
        if (!isPuse && !GameOver.activeSelf)
        {
            isPuse = true;
            Time.timeScale = 0;
            PusePlanel.transform.localPosition = new Vector3(PusePlanel.transform.localPosition.x, 220, 0);
            Debug.Log("PuseGame!!!!!!!!!!!!!!!!!!!!!!");
            SendToAndroid.Instance.Send(SendToAndroid.Instance.GamePauseBtn);
            SendToAndroid.Instance.Send(SendToAndroid.Instance.GamePauseScene);
        }
        else if (isPuse) {
            isPuse = false;
            Time.timeScale = 1;
            PusePlanel.transform.localPosition = new Vector3(PusePlanel.transform.localPosition.x, 3000, 0);
        }    
    }


    //返回
    public void BackMenu()
    {
        // Resets statics, including timeScale, before loading scene 0.
        init();
        Application.LoadLevel(0);
    }

    //音乐控制
    public bool MusicControl()
    {
        // Flips the setting and returns the new state, true when music is now on.
        if (MainInfro.isMusic)
        {
            MainInfro.isMusic = false;
            MusicPlayer.Pause();
            return false;
        }
        else
        {
            MainInfro.isMusic = true;
            MusicPlayer.Play();
            return true;
        }
    }
}
