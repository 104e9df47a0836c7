/*
 * Runs a boss that rides along with the camera. Each frame, Update starts the clip for the current
 * Action, pins the boss at camera x plus the offset spcam and height spy, and then Logic advances
 * the timers, slides spcam and starts attacks. When an attack or summon clip finishes,
 * LwAnimationComplete spawns projectiles through FireAct or a row of Lr objects and returns to
 * running. OnTriggerEnter maps the name of each touching collider to a damage value and effect for
 * setHurt, which lowers the shared MainUi.BossHp. setLv raises BossLv as HP falls or distance
 * grows.
 */
using UnityEngine;

public class Lw_Sc : MonoBehaviour {

    public GameObject fire;			//火弹
    public GameObject Lighting;		//跳电
    public GameObject Lr;
    private GameObject cam;
    public GameObject Fire;
    public GameObject Hurt;
    public GameObject Ligh;
    public GameObject Dart;
    private bool enable = false;


    private int BossLv = 0;			//火龙的等级  每下掉20%的HP增加一个等级
    private int acount = 0;			//技能的统计包括喷火和跳电
    /// <summary>
    /// -1 means the boss can be damaged; setHurt sets 0, and Logic counts up to 0.5 seconds before
    /// restoring -1.
    /// </summary>
    private float hurtTime = -1;		//受击后的无敌时间
    /// <summary>
    /// powerIs counts this up from 0; -1 means no glow is running.
    /// </summary>
    private float powertime = -1;	//子弹碰撞时发光的变量
    private Color playcolor;		//发光时改变的颜色
    public tk2dAnimatedSprite Mani;
    private int AC_RUN = 1;		//向前飞行
    private int AC_DOWN = 3;		//受创
    private int AC_ACTEK = 4;		//释放两种技能
    private int AC_DEAD = 5;		//死亡

    private int AC_ZHAO = 2;		//暂时没有用到
    private int action_now = 1;	//用于防止重复帧动画在update中反复调用
    private int Action = 1;			//用于选择动作

    private int aclimit = 20;
    private float timeLimit = 22;	//释放技能的间隔时间
    /// <summary>
    /// Starting at 4 lets the first rightward drift in Logic begin at once; each attack resets it
    /// to 0.
    /// </summary>
    private float actTime = 4;	//释放技能统计
    private float spy;			//可以移动的Y轴
    /// <summary>
    /// Horizontal offset from the camera x; Update places the boss at camera x plus this value.
    /// </summary>
    private float spcam = 4;		//公有boss进入场景
    private float camscal;			//可以运动的最大坐标距离摄像机
    Renderer mrender;
    private Transform mtransform;

    void Start()
    {
        cam = GameObject.Find("Main Camera");
        mrender = renderer;
        mtransform = transform;
        // Finished attack and summon clips come back through this callback, which is where
        // projectiles are spawned.
        Mani.animationCompleteDelegate = LwAnimationComplete;
        spy = MainUi.P_y + 1.5f;
        Vector3 bian = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
        // camscal is the distance from the camera centre to the right screen edge, less 1.5, and
        // is the largest offset at which an attack may start; spcam 0 puts the boss at the camera
        // centre.
        camscal = bian.x - cam.transform.position.x - 1.5f;
        spcam = 0f;

    }


    void Update()
    {
        if (Action == AC_RUN)
        {
            // action_now remembers the clip already playing, so Play runs only when Action changes
            // and not every frame.
            if (action_now != AC_RUN)
            {
                Mani.Play("Lw_Run");
                action_now = AC_RUN;
            }
        }
        else if (Action == AC_ACTEK)
        {
            if (action_now != AC_ACTEK)
            {
                Mani.Play("Lw_act");
                action_now = AC_ACTEK;
            }
        }
        else if (Action == AC_DEAD)
        {
            if (action_now != AC_DEAD)
            {
                Mani.Play("Lw_dead");
                action_now = AC_DEAD;
            }
        }
        else if (Action == AC_DOWN)
        {
            if (action_now != AC_DOWN)
            {
                Mani.Play("Lw_Hurt");
                action_now = AC_DOWN;
            }
        }
        else if (Action == AC_ZHAO)
        {
            if (action_now != AC_ZHAO)
            {
                Mani.Play("Lw_zhao");
                action_now = AC_ZHAO;
            }
        }
        // A dead boss is no longer pinned to the camera, so it falls behind as the camera moves.
        if (Action != AC_DEAD)
        {
            mtransform.position = new Vector3(cam.transform.position.x + spcam, spy, transform.position.z);
        }
        Logic();
    }

    void LwAnimationComplete(tk2dAnimatedSprite sprite, int clipId)
    {
        if (Action == AC_ACTEK)
        {
            FireAct();
            Action = AC_RUN;
        }
        else if (Action == AC_ZHAO)
        {

            // Spawns 3 + HardLv/3 objects in a row stepping 0.5 left: HardLv 4 gives 4, at offsets
            // 0, -0.5, -1 and -1.5.
            for (int i = 0; i < 3 + MainUi.HardLv / 3; i++)
            {
                Instantiate(Lr, new Vector3(mtransform.position.x - 0.5f * i, mtransform.position.y, mtransform.position.z), Lr.transform.rotation);
            }
            Action = AC_RUN;
        }
        else if (Action == AC_DOWN)
        {
            Action = AC_RUN;
        }
    }

    void FireAct()      //喷火动作
    {
        // Spacing for the volley. At BossLv 2 the shots sit 2/3 apart at y-1, y-1/3 and y+1/3. At
        // BossLv 3 the angle step is 22.5, so four shots fan out at -45, -22.5, 0 and 22.5
        // degrees.
        float long_H = 2f / (BossLv + 1);
        float long_Angle = 90f / (BossLv + 1);
        // Integer Random.Range excludes its upper bound. This is therefore a coin flip between a
        // fire volley plus one bolt and a column of bolts, and the y offsets below are -1 or 0.
        if (Random.Range(0, 2) == 0)
        {
            for (int i = 0; i < (BossLv + 1); i++)
            {
                if (BossLv == 0)
                {
                    Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y + Random.Range(-1, 1), 0), fire.transform.rotation);
                }
                if (BossLv == 1)
                {
                    Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y - 1 + i * long_H, 0), fire.transform.rotation);
                }
                if (BossLv == 2)
                {
                    Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y - 1 + i * long_H, 0), fire.transform.rotation);
                }
                if (BossLv >= 3)
                {
                    GameObject objp = (GameObject)Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y, 0), fire.transform.rotation);
                    objp.transform.Rotate(0, 0, -45 + i * long_Angle);
                }
            }
            Instantiate(Lighting, new Vector3(mtransform.position.x, mtransform.position.y, mtransform.position.z), Lighting.transform.rotation);
        }
        else
        {
            int sita = Random.Range(-1, 1);
            // BossLv/2+1 bolts stacked downward from BossLv/4 above the base height; BossLv 4
            // gives three bolts at +1, 0 and -1, each minus sita.
            for (int i = 0; i < BossLv / 2 + 1; i++)
            {
                Instantiate(Lighting, new Vector3(mtransform.position.x, mtransform.position.y - sita + (BossLv / 4 - i), mtransform.position.z), Lighting.transform.rotation);
            }
        }

        // Every attack ends with one straight shot at boss height.
        Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y, 0), fire.transform.rotation);

    }

    void Logic()
    {
        // Level checks run only every 30th frame.
        if (Time.frameCount % 30 == 0)
        {
            setLv();
        }

        if (Player_Sc.isFireRun == false)
        {
            if (Action != AC_DEAD)
            {
                // When attack time is reached, the boss first slides left at 2.5 units per second
                // until spcam is within camscal. actTime stays frozen meanwhile, so the attack
                // fires on arrival.
                if (actTime >= timeLimit && MainUi.isGameStar == true)
                {
                    if (MainUi.isGameStar == true)
                    {
                        if (spcam <= camscal)
                        {
                            actTime = 0;
                            Action = AC_ACTEK;
                            acount++;
                        }
                        else
                        {
                            spcam -= 2.5f * Time.deltaTime;
                        }
                    }

                }
                else
                {
                    actTime += Time.deltaTime;
                    // From 4 seconds after the last attack, the boss drifts right up to offset 7,
                    // except at BossLv 4. With timeLimit 22 it starts at 4 s, reaches 7 about 2.8
                    // s later and then waits.
                    if (BossLv <= 3 && spcam <= 7 && Action != AC_ACTEK && actTime >= 4.0f)
                    {
                        spcam += 2.5f * Time.deltaTime;
                    }
                }
            }
        }
        else if (spcam <= camscal)
        {
            if (actTime >= timeLimit)
            {
                actTime = 0;
                Action = AC_ACTEK;
                acount++;
            }
            else
            {
                actTime += Time.deltaTime;
            }
        }
        else
        {
            spcam -= 2.5f * Time.deltaTime;
        }
        if (MainUi.BossHp <= 0 && Action != AC_DEAD)
        {
            Action = AC_DEAD;
        }
        // Ends the invulnerability window 0.5 seconds after setHurt started it.
        if (hurtTime > -1)
        {
            if (hurtTime < 0.5f)
            {
                hurtTime += Time.deltaTime;
            }
            else
            {
                hurtTime = -1;
            }
        }
    }
    public void setHurt(int HP, bool ispar, GameObject what)
    {
        // A hit during the invulnerability window is ignored, effect included.
        if (hurtTime <= -1)
        {
            // Off screen or before the game starts, a hit only spawns its effect; HP, score and
            // the invulnerability timer are untouched.
            if (enable == true && MainUi.isGameStar == true)
            {
                // Damage is HP times 3 up to BossLv 1, times 2 at BossLv 2 and times 1 after that,
                // scaled by 1+0.05*Boom. With Boom 2, an Acttek hit (HP 6) at BossLv 0 removes
                // 6*3*1.1=19.8.
                if (BossLv <= 1)
                {
                    MainUi.BossHp -= HP * 3 * (MainInfro.Boom * (0.05f) + 1);
                }
                else if (BossLv == 2)
                {
                    MainUi.BossHp -= HP * 2 * (MainInfro.Boom * (0.05f) + 1);
                }
                else
                {
                    MainUi.BossHp -= HP * (MainInfro.Boom * (0.05f) + 1);
                }
                playcolor = MainUi.hcolor;
                if (Action == AC_RUN)
                {
                    Action = AC_DOWN;
                }
                // Score scales with the combo: HP 6 at HitCount 4 adds 6*21*5=630.
                MainUi.Scour += (HP * 21 * (MainUi.HitCount + 1));
                hurtTime = 0;
            }
            // The effect is parented to the boss so that it moves with it.
            GameObject hur = (GameObject)Instantiate(what, mtransform.position, Hurt.transform.rotation);
            hur.transform.parent = mtransform;
        }
    }


    public void setLv()  //检测boss当前等级
    {

        // Each call raises BossLv by at most one step. A step happens when HP lies in the next
        // band of BossHpMax (90-70%, 70-50%, 50-30%, under 30%) or MainUi.Miter passes 100, 500,
        // 1200 or 2000. Each step shortens timeLimit and raises HardLv and SpeedLv.
        if (BossLv == 0)
        {
            if ((MainUi.BossHp >= 0.7f * MainUi.BossHpMax && MainUi.BossHp < 0.9f * MainUi.BossHpMax) || MainUi.Miter >= 100)
            {
                timeLimit = 20;
                aclimit = 15;
                BossLv = 1;
                MainUi.SpeedLv = 2;
                MainUi.HardLv++;
            }
        }
        else if (BossLv == 1)
        {
            if ((MainUi.BossHp >= 0.5f * MainUi.BossHpMax && MainUi.BossHp < 0.7f * MainUi.BossHpMax) || MainUi.Miter >= 500)
            {
                timeLimit = 15;
                aclimit = 15;
                BossLv = 2;
                MainUi.HardLv++;
                MainUi.SpeedLv = 3;
            }
        }
        else if (BossLv == 2)
        {
            if ((MainUi.BossHp >= 0.3f * MainUi.BossHpMax && MainUi.BossHp < 0.5f * MainUi.BossHpMax) || MainUi.Miter >= 1200)
            {
                timeLimit = 10;
                aclimit = 13;
                BossLv = 3;
                MainUi.HardLv++;
                MainUi.SpeedLv = 4;
            }
        }
        else if (BossLv == 3)
        {
            if ((MainUi.BossHp > 0 && MainUi.BossHp < 0.3f * MainUi.BossHpMax) || MainUi.Miter >= 2000)
            {
                BossLv = 4;
                MainUi.HardLv += 2;
                MainUi.SpeedLv = 5;
                timeLimit = 5;
                aclimit = 8;
            }
        }

    }

    void powerIs()
    {
        if (powertime >= 0)
        {
            // powertime is exactly 0 only on the first call of a glow, which is when the tint is
            // applied.
            if (powertime == 0)
            {
                mrender.material.SetColor("_SpecColor", playcolor);
                mrender.material.SetFloat("_Shininess", 0);
            }
            // Shininess falls from 1 to 0.1 over the first 0.2 seconds and rises from 0 to 0.9 by
            // 0.4 seconds. The glow then ends and the colour returns to black.
            if (powertime <= 0.2f)
            {
                mrender.material.SetFloat("_Shininess", 1 - powertime * 4.5f);
            }
            else
            {
                mrender.material.SetFloat("_Shininess", (powertime - 0.2f) * 4.5f);
            }
            powertime += Time.deltaTime;
            if (powertime >= 0.4f)
            {
                powertime = -1;
                Action = AC_RUN;
                mrender.material.SetColor("_SpecColor", Color.black);
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // Collider names identify the source, and instantiated prefabs carry the "(Clone)" suffix.
        // The player's attack collider counts only while the player attacks, flies or is in super
        // mode.
        if (other.gameObject.name.Equals("Acttek"))
        {
            if (Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper)
            {
                MainUi.addHit();
                if (Act_Sc.isSuper == true)
                {
                    setHurt(MainInfro.Boom * 3, true, Hurt);
                }
                else
                {
                    setHurt(MainInfro.Boom * 3, true, Hurt);
                }

            }

        }
        else if (other.gameObject.name.Equals("Dragon(Clone)"))
        {
            if (other.tag != "hurt")
            {
                MainUi.addHit();
                setHurt(MainInfro.Boom * 5, true, Fire);
            }
        }
        else if (other.gameObject.name.Equals("EN_ci(Clone)"))
        {
            // Bolts count only once tagged "IsBack", which Light_Sc sets when the player reflects
            // them.
            if (other.tag.Equals("IsBack"))
            {
                MainUi.addHit();
                setHurt(MainInfro.Boom * 1, true, Hurt);
                Destroy(other.gameObject);
            }
        }
        else if (other.gameObject.name.Equals("Dart(Clone)"))
        {
            MainUi.addHit();
            setHurt(MainInfro.Boom * 1, true, Dart);
            Destroy(other.gameObject);
        }
        else if (other.gameObject.name.Equals("Lighting(Clone)"))
        {
            if (other.tag.Equals("IsBack"))
            {
                MainUi.addHit();
                setHurt(MainInfro.Boom * 3, false, Ligh);
                Destroy(other.gameObject);
            }
        }
        else if (other.gameObject.name.Equals("BoDon(Clone)"))
        {
            MainUi.addHit();
            setHurt(MainInfro.Boom * 1, true, Fire);
            Destroy(other.gameObject);
        }
        else if (other.gameObject.name.Equals("Sjian(Clone)"))
        {
            // Sjian, jianqi and the FireEx sources are left in place after a hit, unlike those
            // destroyed here.
            setHurt(MainInfro.Boom * 5, false, Hurt);
        }
        else if (other.gameObject.name.Equals("jian(Clone)"))
        {
            setHurt(MainInfro.Boom * 3, false, Dart);
            Destroy(other.gameObject);
        }
        else if (other.gameObject.name.Equals("MgFire(Clone)"))
        {
            setHurt(MainInfro.Boom * 3, false, Fire);
            Destroy(other.gameObject);
        }
        else if (other.gameObject.name.Equals("jianqi(Clone)"))
        {
            setHurt(MainInfro.Boom * 5, false, Hurt);
        }
        else if (other.gameObject.name.Equals("FireEXX(Clone)") || other.gameObject.name.Equals("MgFireEx(Clone)"))
        {
            setHurt(MainInfro.Boom * 5, false, Fire);
        }
    }
    void OnBecameVisible()
    {
        // enable gates HP loss in setHurt, so only a boss seen by a camera takes damage.
        enable = true;
    }
    void OnBecameInvisible()
    {
        // The height is re-read from the player's y only when the boss leaves the view.
        spy = MainUi.P_y + 1.5f;
        enable = false;
    }

}
