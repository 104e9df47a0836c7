/*
 * A boss that follows the camera at offset spcam and height spy, fires volleys on a timer, and
 * drains the shared MainUi.BossHp when struck. Update maps Action to a Kq clip through five
 * states, including AC_ZHAO, whose clip end spawns a row of Lr objects, then places the boss and
 * runs Logic. Logic ticks the attack and hit timers, slides the boss toward or away from its
 * firing spot, polls setLv and sets the death state. Clip completion calls FireAct or drops back
 * to running, and OnTriggerEnter turns named colliders into setHurt calls.
 */
using UnityEngine;
 
public class Kq_Sc : MonoBehaviour
{
    public GameObject fire;//开火
    public GameObject Lighting;//开雷
    /// <summary>
    /// Stage value: setLv raises it, FireAct uses it for shot counts and spread, setHurt for the
    /// damage multiplier.
    /// </summary>
    private int BossLv = 0;
    //环境相关的量
    private GameObject cam;
    //挨打受伤的量
    public GameObject Fire;
    public GameObject Hurt;
    public GameObject Ligh;
    public GameObject Dart;
    /// <summary>
    /// Gate for damage, set by OnBecameVisible and cleared by OnBecameInvisible.
    /// </summary>
    private bool enable;
    /// <summary>
    /// -1 means ready for a hit; a counted hit sets 0 and Logic returns it to -1 after 0.5 s, so
    /// hits count at most about twice a second.
    /// </summary>
    private float hurtTime;
    private float powertime;
    private Color playcolor;
    private float spy;//出生的时候页面高度
    public GameObject Lr;
    /// <summary>
    /// Horizontal offset from the camera; Start sets it to 0, and Logic moves it by 2.5 units per
    /// second in either direction.
    /// </summary>
    private float spcam = 4f;//攻击移动的位置

    //用于播放动作
    private float camscal;//坤泰相对镜头的坐标
    private Renderer mrender;
    public tk2dAnimatedSprite Mani;
    private Transform mtransform;
    int AC_RUN=1;//飞机动作
    int AC_DOWN=3;
    int AC_ACTEK=4;
    int AC_DEAD=5;
    /// <summary>
    /// Summon state: its clip end spawns the Lr row.
    /// </summary>
    int AC_ZHAO=2;
    /// <summary>
    /// Update compares this with Action so Play is called once per state change rather than every
    /// frame.
    /// </summary>
    int action_now=1;
    int Action=1;
    int acount;//动画播放次数
    int aclimit=20;//动画播放最大次数
    /// <summary>
    /// Attack interval in seconds, cut by setLv to 20, 15, 10 and 5; actTime starts at 4, so stage
    /// 0 waits 18 more seconds before its first approach.
    /// </summary>
    private float timeLimit = 22;//时间最长
    private float actTime = 4;//Boss行动时间
    void Start(){
        cam = GameObject.Find("Main Camera");
        mrender = renderer;
        mtransform = transform;
        Mani.animationCompleteDelegate = LwAnimationComplete;
        spy = MainUi.P_y+1.5f;
        
        Vector3 camposLeft = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));//这里确定火焰点的位置
        // camscal is the boss offset that sits 1.5 units inside the right screen edge: an edge at
        // world x 9 with the camera at 1 gives 6.5.
        camscal = camposLeft.x-cam.transform.position.x-1.5f;
        spcam = 0f;//定位到最后位置
		
    }
    // Update is called once per frame
    void Update ()
    {
        //播放动作
        if (Action == AC_RUN)
        {
            if (action_now != AC_RUN)
            {
                Mani.Play("Kq_Run");
                action_now = AC_RUN;
            }
        }
        else if (Action == AC_ACTEK)
        {
            if (action_now != AC_ACTEK)
            {
                Mani.Play("Kq_act");
                action_now = AC_ACTEK;
            }
        }
        else if (Action == AC_DEAD)
        {
            if (action_now != AC_DEAD)
            {
                Mani.Play("Kq_dead");
                action_now = AC_DEAD;
            }
        }
        else if (Action == AC_DOWN)
        {
            if (action_now != AC_DOWN)
            {
                Mani.Play("Kq_Hurt");
                action_now = AC_DOWN;
            }
        }
        else if (Action == AC_ZHAO)
        {
            if (action_now != AC_ZHAO)
            {
                Mani.Play("Kq_zhao");
                action_now = AC_ZHAO;
            }
        }
        // The dead boss is no longer pinned to the camera.
        if (Action != AC_DEAD)
        {
            mtransform.position = new Vector3(cam.transform.position.x + spcam, spy, transform.position.z);
            
        }
        //Logic电母飞机飞行和攻击逻辑
        Logic();
    }

    /// <summary>
    /// When a clip finishes, the attack clip fires FireAct, the summon clip spawns Lr objects, and
    /// the hurt clip returns to AC_RUN; other clips change nothing.
    /// </summary>
    private void LwAnimationComplete(tk2dAnimatedSprite sprite, int clipId)
    {
        if (Action == AC_ACTEK)
        {
            FireAct();
            Action = AC_RUN;
        }
        else if (Action == AC_ZHAO)
        {
            // Count is 3 + HardLv/3 in integer division: HardLv 7 gives 5 objects at x, x-0.5,
            // x-1, x-1.5 and x-2.
            for (int i = 0; i < (3 + MainUi.HardLv / 3); i++)
            {
                Instantiate(Lr, new Vector3(transform.position.x - 0.5f * i, transform.position.y, transform.position.z), Lr.transform.rotation);
            }
            Action = AC_RUN;
        }
        else if(Action==AC_DOWN)
        {
            Action = AC_RUN;
        }
    }
    //发射火焰
    private void FireAct()
    {
        // With BossLv 1, chg = 1 puts two shots at -1 and 0; with BossLv 4, chgn = 18 rotates five
        // shots from -45 to 27 degrees.
        float chg = 2f / (BossLv + 1);
        float chgn = 90f / (BossLv + 1);
        // 0 or 1 with even odds: the first branch fires the fire pattern plus one bolt, the second
        // a stack of bolts.
        if (Random.Range(0, 2) == 0)
        {
            for (int i = 0; i < BossLv + 1; i++)
            {
                if (BossLv == 0)
                {
                    // Integer Random.Range(-1, 1) returns -1 or 0.
                    Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y + Random.Range(-1, 1), 0), fire.transform.rotation);//易等级
                }
                else if (BossLv == 1)
                {
                    Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y + (-1f + i * chg), 0), fire.transform.rotation);//易等级
                }
                else if (BossLv == 2)
                {
                    Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y + (-1f + i * chg), 0), fire.transform.rotation);//难等级
                }
                else if (BossLv >= 3)
                {
                    GameObject fireMain = (GameObject)Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y, 0), fire.transform.rotation);//难等级
                    fireMain.transform.Rotate(0, 0, -45 + i * chgn);
                }
            }
            Instantiate(Lighting, new Vector3(mtransform.position.x, mtransform.position.y, mtransform.position.z), Lighting.transform.rotation);
        }
        else
        {
            int doubleNu = Random.Range(-1, 1);//是往上还是下行动;
            for (int i = 0; i < BossLv / 2 + 1; i++)
            {
                // One bolt per stage pair (BossLv/2+1); at BossLv 4, BossLv/4 = 1 gives offsets 1,
                // 0 and -1, and doubleNu -1 lifts all of them by one.
                Instantiate(Lighting, new Vector3(mtransform.position.x, mtransform.position.y - doubleNu + (BossLv / 4 - i), mtransform.position.z), Lighting.transform.rotation);
            }
        }
        //调用函数 相应位置生成火焰
        Instantiate(fire, new Vector3(transform.position.x - 1, transform.position.y, 0), fire.transform.rotation);//易等级
    }

    private void Logic()		//电母飞机主要逻辑方法
    {
        // Stages are checked only on every 30th frame.
        if(Time.frameCount%30==0){
            setLv();
        }
        if (!Player_Sc.isFireRun)
        {
            if (Action != AC_DEAD)
            {
                // When the wait is over and the game has started, the boss closes in until spcam
                // reaches camscal, then attacks and restarts the wait.
                if (actTime >= timeLimit && MainUi.isGameStar)
                { //电母移动到屏幕边在开火
                    if (MainUi.isGameStar)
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
                    // From the fourth second of the wait, at stages up to 3, the boss backs off to
                    // the right while spcam is at most 7 and no attack clip is active.
                    if (BossLv <= 3 && spcam <= 7 && Action != AC_ACTEK && actTime >= 4)
                    {
                        spcam += 2.5f * Time.deltaTime;//出屏后返回
                    }
                }
            }
        }
        else
        {
            // With Player_Sc.isFireRun set, the boss moves to its firing spot first and counts
            // actTime only once there; death state and game start are not tested here.
            if (spcam <= camscal)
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
        }
        // Death depends only on the shared health; Update then plays Kq_dead and stops moving the
        // boss.
        if (MainUi.BossHp <= 0 && Action != AC_DEAD)
        {//电母生命为0死亡改状态，更换图片
            Action = AC_DEAD;
        }
        if (hurtTime > -1)//让boss受击后闪动几下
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

    public void setHurt(int HP, bool ispar,GameObject what)
    {//经常BOSS伤血显示的方法，拿到玩家的攻击力动态计算再进行先将
        
        // Hits arriving during the cooldown are dropped entirely, effect included.
        if (hurtTime <= -1)
        {
            // When off screen or before MainUi.isGameStar, only the effect below is spawned.
            if (enable && MainUi.isGameStar)
            {
                // Multiplier is 3 at stages 0–1, 2 at stage 2, 1 above: HP 15 with Boom 5 (factor
                // 1.25) removes 56.25, 37.5 or 18.75.
                if (BossLv <= 1)
                {
                    MainUi.BossHp -= HP * 3 * (MainInfro.Boom * 0.05f + 1);
                }
                else if(BossLv==2)
                {
                    MainUi.BossHp -= HP * 2 * (MainInfro.Boom * 0.05f + 1);
                }
                else
                {
                    MainUi.BossHp -= HP * (MainInfro.Boom * 0.05f + 1);
                }
                playcolor = MainUi.hcolor;//用于将BOSS者红色让加，就是人受伤变色 			
                if (Action == AC_RUN)
                {
                    Action = AC_DOWN;//改变动作状态
                }
                // The combo multiplies score: HP 15 at HitCount 0 adds 315.
                MainUi.Scour += (HP * 21 * (MainUi.HitCount + 1));
                hurtTime = 0;//让BOSS者闪动
            }
            GameObject hurtJin = (GameObject)Instantiate(what, mtransform.position, Hurt.transform.rotation);
            // Parenting keeps the hit effect on the moving boss.
            hurtJin.transform.parent = mtransform;

        }
    }

    public void setLv()
    {
        // Each branch returns once it raises the stage, so a call advances one step at most; a
        // stage rises when health enters its band or MainUi.Miter passes its distance.
        if (BossLv == 0)
        {
            if ((MainUi.BossHp >= 0.7f*MainUi.BossHpMax && MainUi.BossHp < 0.9f * MainUi.BossHpMax) || MainUi.Miter >= 100)
            {
                timeLimit = 20;//改变难度
                aclimit = 15;
                BossLv = 1;
                MainUi.SpeedLv = 2;//改变难度系数小点随着时间的推移跟加大
                MainUi.HardLv += 1;
                return;
            }
        }
        if (BossLv == 1)
        {
            if ((MainUi.BossHp >= 0.5f*MainUi.BossHpMax && MainUi.BossHp < 0.7f * MainUi.BossHpMax) || MainUi.Miter >= 500)
            {
                timeLimit = 15;//改变难度
                aclimit = 15;
                BossLv = 2;
                MainUi.HardLv += 1;
                MainUi.SpeedLv = 3;//改变难度系数小点随着时间的推移跟加大
                return;
            }
        }
        if (BossLv == 2)
        {
            if ((MainUi.BossHp >= 0.3f * MainUi.BossHpMax && MainUi.BossHp < 0.5f * MainUi.BossHpMax) || MainUi.Miter >= 1200)
            {
                timeLimit = 10;//改变难度
                aclimit = 13;
                // From stage 2 the value goes to 4, so later volleys use the five-shot fan and
                // setHurt the single multiplier.
                BossLv = 4;
                MainUi.HardLv += 1;
                MainUi.SpeedLv = 4;//改变难度系数小点随着时间的推移跟加大
                return;
            }
        }
        if (BossLv == 3)
        {
            // Last-stage check: health above 0 and below 30%, or Miter at least 2000.
            if ((MainUi.BossHp > 0 && MainUi.BossHp < 0.3f * MainUi.BossHpMax) || MainUi.Miter >= 2000)
            {
                BossLv = 4;
                MainUi.HardLv += 2;
                MainUi.SpeedLv = 5;//改变难度系数小点随着时间的推移跟加大
                timeLimit = 5;
                aclimit = 8;
            }
        }
    }

    /// <summary>
    /// A 0.4 s specular pulse: shininess 1 at start, 0.1 at 0.2 s, 0.9 at 0.4 s, then colour black,
    /// powertime -1 and Action AC_RUN.
    /// </summary>
    private void powerIs()//boss被打之后高亮显示
    {
        if (powertime >= 0)
        {
            if (powertime == 0)
            {
                mrender.material.SetColor("_SpecColor", playcolor);
                mrender.material.SetFloat("_Shininess", 0f);
            }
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
    //碰撞体的方法
    void OnTriggerEnter(Collider other)
    {
        // Names are compared exactly, including the "(Clone)" suffix; the player's attack collider
        // only hurts during attack, flight or Act_Sc.isSuper.
        if (other.gameObject.name.Equals("Acttek"))
        {
            if (Player_Sc.Action == Player_Sc.AC_ACTEK || Player_Sc.Action == Player_Sc.AC_FLY || Act_Sc.isSuper)
            {
                MainUi.addHit();
                if (Act_Sc.isSuper)
                {
                    setHurt(MainInfro.Boom * 3, true, Hurt);
                }
                else {
                    setHurt(MainInfro.Boom * 3, true, Hurt);
                }

                
            }
        }
        else if (other.gameObject.name.Equals("Dragon(Clone)"))
        {
            if (other.tag != "hurt")
            {
                // This branch raises MainUi.HitCount directly, not through MainUi.addHit.
                MainUi.HitCount++;
                setHurt(MainInfro.Boom * 5, true, Fire);
            }
        }
        else if (other.gameObject.name.Equals("EN_ci(Clone)") && other.tag.Equals("IsBack"))
        {
            MainUi.addHit();
            setHurt(MainInfro.Boom * 2, true, Hurt);
            Destroy(other.gameObject);
        }
        else if (other.gameObject.name.Equals("Dart(Clone)"))
        {
            MainUi.addHit();
            setHurt(MainInfro.Boom * 2, true, Dart);
            Destroy(other.gameObject);
        }
        else if (other.gameObject.name.Equals("Lighting(Clone)"))
        {
            if (other.tag.Equals("IsBack"))	//反弹雷
            {
                MainUi.addHit();
                // Only a lightning bolt tagged IsBack hurts the boss; it is destroyed on contact.
                setHurt(MainInfro.Boom * 3, false, Ligh);
                Destroy(other.gameObject);
            }
        }
        else if (other.gameObject.name.Equals("BoDon(Clone)"))
        {
            MainUi.addHit();
            setHurt(MainInfro.Boom * 5, true, Fire);
            Destroy(other.gameObject);
        }
        else if (other.gameObject.name.Equals("Sjian(Clone)"))
        {
            // Piercing hits: not destroyed and not counted in the combo.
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
        else if (other.gameObject.name.Equals("FireEXX(Clone)")||other.gameObject.name.Equals("MgFireEx(Clone)"))
        {
            setHurt(MainInfro.Boom * 5, false, Fire);
        }
    }
    void OnBecameVisible()
    {
        // Damage is applied again once the boss is on screen.
        enable = true;
    }
    void OnBecameInvisible()
    {
        //当结束动作的时候重新生成事进入比较难的状态
        spy = MainUi.P_y + 1.5f;
        // Leaving the screen refreshes spy from the player's height and turns damage off.
        enable = false;
    }
}
