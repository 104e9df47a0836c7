/*
 * Turns the player's attack input into attacks and keeps the attack-related indicators in step
 * with game state. Each unpaused frame, Update shows or hides the flash, RunBuff and shadows
 * objects from MP, fire-run and combo flags, and runs a short slow-motion window after a super
 * attack. It then collects a request from a touch release in the play area, W, keypad Enter or the
 * static Player_Sc.isAct flag, and passes it to setAct. setAct spends MP or DartCount and sets
 * Player_Sc.Action, and ActSkillAction spawns projectiles chosen by class and level. All of this
 * state is shared through static fields on MainUi, Player_Sc and MainInfro, and the projectile
 * prefabs must be loaded in Start before any attack.
 */
using UnityEngine;

public class Act_Sc : MonoBehaviour {
	/// <summary>
	/// Switched on by setAct when a super attack fires, and by SetAction.
	/// </summary>
	public GameObject SkillAction;
	/// <summary>
	/// Shown while MP is at least 30 and the player is not fire-running, which matches the MP test
	/// setAct uses for a super attack.
	/// </summary>
	public GameObject flash;
	public GameObject Dart;
	public GameObject Bodon;
	/// <summary>
	/// RunBuff and shadows are always switched together, and RunBuff's state decides when both are
	/// toggled.
	/// </summary>
	public GameObject RunBuff;
    public GameObject shadows;
    /// <summary>
    /// Spawned on a super attack only while PowerP stays below 100, then parented to the camera.
    /// </summary>
    public GameObject breakpar;
	//09.23加
	private GameObject fireball;
	private GameObject jian;
	private GameObject jianqi;
	private GameObject Sjian;
	private GameObject fireEx;//魔符
	//09.23加
	private Transform mtransform;
    private float touchTime;
	/// <summary>
	/// One-frame latch: set by input or by Player_Sc.isAct and cleared at the end of the same
	/// Update, so a request never carries into the next frame.
	/// </summary>
	private bool isact;
    /// <summary>
    /// Static, so it keeps its value across instances and scene loads; Start resets it, and while
    /// it is true Update drives the slow-motion timer.
    /// </summary>
    public static bool     isSuper = false;
    private bool isSkill;
    private float shanTime;//震屏的时间
    private int  anytouch;//0是第一个触摸点，1是第二个
    private GameObject cam;
    private Color acolor;
    private Color runcolor;
    /// <summary>
    /// The player's Player_Sc, used for its Pname in setAct and to play the super sounds.
    /// </summary>
    private Player_Sc psc;

	void Start () {
		isact = false;
        isSuper = false;
        // Looked up by name; cam is used only as the parent of the spawned break particles.
        cam = GameObject.Find("Main Camera");
        mtransform = transform;
		//09.23加
		fireball = (GameObject)Resources.Load("MgFire");
		fireEx = (GameObject)Resources.Load("MgFireEx");
        jian = (GameObject)Resources.Load("jian");
		jianqi = (GameObject)Resources.Load("jianqi");
		Sjian = (GameObject)Resources.Load("Sjian");
		//09.23加
        psc = GameObject.Find("player").GetComponent<Player_Sc>();
        acolor = new Color(1, 1, 1, 0);
        runcolor = new Color(1, 1, 1, 80f / 255);

	}
	
	// Update is called once per frame
	void Update () {
        // While paused nothing below runs, including the slow-motion timer, so shanTime and
        // Time.timeScale hold their values until play resumes.
        if (!MainUi.isPuse)
        {
            //攻击动画按钮变化
            if (!Player_Sc.isFireRun)
            {
                // Testing activeSelf first makes the sound play once on the frame MP reaches 30
                // (say 29 to 30), not on every frame it stays there.
                if (MainUi.MP >= 30 && !flash.activeSelf)
                {
                    flash.SetActive(true);
                    //每次变成红色的时候按钮出现的时候
                    psc.PlaySuperMusic(5);
                }
                else if (flash.activeSelf && MainUi.MP < 30)
                {
                    flash.SetActive(false);
                }

            }
            //变化结束
            //红色冲刺的时候出现一个背景
            if (!RunBuff.activeSelf)
            {
                // Either fire-run or combo mode is enough to show the buff background.
                if (Player_Sc.isFireRun || MainUi.isCom)
                {
                    RunBuff.SetActive(true);
                    shadows.SetActive(true);
                }
            }
            // Hidden only when both flags are false, so leaving fire-run while a combo is still
            // active keeps it shown.
            if (RunBuff.activeSelf && !Player_Sc.isFireRun && !MainUi.isCom)
            {
                RunBuff.SetActive(false);
                shadows.SetActive(false);
            }
            if (isSuper == true )//超级攻击时候震屏，服务器人物放技能的时候不震屏
            {
                // Time.deltaTime is scaled, so at timeScale 0.5 the first 0.2 of shanTime takes
                // about 0.4 real seconds. Normal speed is then restored for a further 0.1 before
                // the flag and timer reset.
                shanTime += Time.deltaTime;
                if (shanTime < 0.2f)
                {
                    //震动
                    Time.timeScale = 0.5f;
                }
                else if (shanTime >= 0.2f && shanTime < 0.3f)
                {
                    Time.timeScale = 1f;
                }
                else
                {
                    isSuper = false;
                    shanTime = 0;
                }
                
            }
            // A request raised elsewhere through the static flag is consumed here so it fires
            // once, and it always starts the slow-motion window, even if setAct then finds too
            // little MP.
            if(Player_Sc.isAct == true){
                isact = true;
                Player_Sc.isAct = false;
                isSuper = true;
            }else if ((Input.touchCount > 0 && isTouchAny()) || Input.GetKeyUp(KeyCode.W) || (Input.GetKeyUp(KeyCode.KeypadEnter) && MainUi.isPuse == false && Player_Sc.Action != Player_Sc.AC_DEAD))
            {
                // Input while flying is ignored; the Player_Sc.isAct path skips this check, but
                // setAct rejects AC_FLY anyway.
                if (Player_Sc.Action != Player_Sc.AC_FLY)
                {
                    isact = true;
                    touchTime = 0;
                }
            }
			if(isact){
                // Tutorial gate: while is_New_Player is below 6, only step 0 lets the attack
                // through and tells the help object to move to step 1; steps 1 to 5 drop the
                // request.
                if (MainInfro.is_New_Player < 6)
                {
                    if (MainInfro.is_New_Player == 0)
                    {
                        setAct();
                        MainUi.intence.Help.SendMessage("SetStep", 1);
                    }
                }
                else
                {
                    setAct();
                }
				// Cleared on every path, including a request dropped by the tutorial.
				isact = false;
			}
        }
	}

    /// <summary>
    /// Public entry point for one attack, also used by Update. Priority runs as follows: a super
    /// attack if MP allows, then the first matching case of isSkill, combo, stored darts, fire-run,
    /// or a plain attack.
    /// </summary>
    public void setAct()
    {
        // Ignored while dead, while an attack or throw is already in progress, or while flying, so
        // repeated taps during an attack do nothing.
        if (Player_Sc.Action != Player_Sc.AC_DEAD && Player_Sc.Action != Player_Sc.AC_ACTEK && Player_Sc.Action != Player_Sc.AC_DART && Player_Sc.Action != Player_Sc.AC_FLY)
        {
            // A super attack takes all MP and adds 23 to PowerP. Example: PowerP 70 becomes 93,
            // which is below 100, so combo mode starts with particles and a sound; PowerP 80
            // becomes 103, and no combo starts. The class branch below still runs and overwrites
            // Action.
            if (MainUi.MP >= 30 && !Player_Sc.isFireRun)
            {
                Player_Sc.Action = Player_Sc.AC_ACTEK;
                isSuper = true;
                GameStatic.R_superhit++;//统计必杀的个数
                SkillAction.SetActive(true);
                MainUi.PowerP += 23;
                MainUi.MP = 0;
                // Reset here and then incremented by the combo branch below, so a super attack
                // that starts a combo leaves comtime at 1.
                MainUi.comtime = 0;
                if (MainUi.PowerP < 100)
                {
                    MainUi.isCom = true;
                    // Placed at the camera's x, 0.5 above its y, and at this object's z, then
                    // parented to the camera so it moves with the view.
                    GameObject go = (GameObject)Instantiate(breakpar, new Vector3(Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y + 0.5f, mtransform.position.z), breakpar.transform.rotation);
                    go.transform.parent = cam.transform;
                    psc.PlaySuperMusic(1);
                }
            }
            // Pname decides only the action state: Mg and Ac use AC_DART, and any other name uses
            // AC_ACTEK. The projectile type is chosen separately in ActSkillAction from
            // MainInfro.whatPlayer.
            if(psc.Pname.Equals("Mg")){
                if (isSkill == true)
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
                    isSkill = false;

                }                        
                else if (MainUi.isCom)
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
                    return;
                }
                else if (MainUi.DartCount > 0)
                {
                    Player_Sc.Action = Player_Sc.AC_DART;
                    // Each stored dart turns one normal attack into a skill shot; once DartCount
                    // reaches 0, this case no longer matches.
                    MainUi.DartCount--;
                    ActSkillAction(1);
                }
                else if (Player_Sc.isFireRun)
                {
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
                }
                else
                {
                    Player_Sc.Action = Player_Sc.AC_DART;
                    // Only this fallback fires the normal attack (0); every other case fires the
                    // skill version (1).
                    ActSkillAction(0);
                }
            }else if(psc.Pname.Equals("Ac")){
                if (isSkill == true)
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
                    isSkill = false;

                }
               
                else if (MainUi.isCom)
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
               
                    return;
                }
                else if (MainUi.DartCount > 0)
                {
                    Player_Sc.Action = Player_Sc.AC_DART;
                    MainUi.DartCount--;
                    ActSkillAction(1);
                }
                else if (Player_Sc.isFireRun)
                {
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
                }
                else
                {
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(0);
                }
            }else{
                if (isSkill == true)
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);

                    isSkill = false;

                }
                else if (MainUi.isCom)
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_ACTEK;
                    ActSkillAction(1);
                }
                else if (MainUi.DartCount > 0)
                {
                    Player_Sc.Action = Player_Sc.AC_ACTEK;
                    MainUi.DartCount--;
                    ActSkillAction(1);
                }
                else if (Player_Sc.isFireRun)
                {
                    Player_Sc.Action = Player_Sc.AC_ACTEK;
                    ActSkillAction(1);
                }
                else
                {
                    Player_Sc.Action = Player_Sc.AC_ACTEK;
                    ActSkillAction(0);
                }
            }
        }
        else if (Player_Sc.isFireRun)
        {
            // A blocked attack during fire-run resets the hit counter.
            MainUi.HitCount = 0;
        }
    }
	/// <summary>
	/// WhatAct 1 spawns skill shots and 0 spawns normal shots; other values, or a whatPlayer other
	/// than the three names, spawn nothing. Each shot spawns 0.05 below this object, uses the
	/// prefab's rotation, and is then turned about z to fan out.
	/// </summary>
	private void ActSkillAction(int WhatAct){
		//生成普通攻击的图片
		if(WhatAct==1){
			if (MainInfro.whatPlayer.Equals("warrior")) 
			{
				// Skill tiers: one shot below SKILLLV1; two shots at +10 and -10 degrees from
				// SKILLLV1 up to SKILLLV2; from SKILLLV2, shots at +15 and -15 plus a third at the
				// prefab's rotation.
				if (MainInfro.LV_WARRIOR < MainValue.INFO_WARRIOR_SKILLLV1)
				{
					//一箭
					GameObject fire = (GameObject)Instantiate (jianqi,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jianqi.transform.rotation);
				}
				else if (MainInfro.LV_WARRIOR >= MainValue.INFO_WARRIOR_SKILLLV1 && MainInfro.LV_WARRIOR < MainValue.INFO_WARRIOR_SKILLLV2)
				{
					GameObject fire = (GameObject)Instantiate (jianqi,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jianqi.transform.rotation);
					fire.transform.Rotate (0, 0, 10);
					fire = (GameObject)Instantiate (jianqi,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jianqi.transform.rotation);
					fire.transform.Rotate (0, 0, -10);

				}else if(MainInfro.LV_WARRIOR>=MainValue.INFO_WARRIOR_SKILLLV2){
					
					GameObject fire = (GameObject)Instantiate (jianqi,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jianqi.transform.rotation);
					fire.transform.Rotate (0, 0, 15);

					fire = (GameObject)Instantiate (jianqi,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jianqi.transform.rotation);
					fire.transform.Rotate (0, 0, -15);
					// The third shot keeps the prefab's rotation, giving a straight centre shot
					// between the two angled ones.
					fire = (GameObject)Instantiate (jianqi,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jianqi.transform.rotation);
				}
			} else if (MainInfro.whatPlayer.Equals("acher")) 
			{
				if (MainInfro.LV_ACHER < MainValue.INFO_ACHER_SKILLLV1) {
					//一箭
					GameObject fire = (GameObject)Instantiate (Sjian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), Sjian.transform.rotation);
				}else if(MainInfro.LV_ACHER>=MainValue.INFO_ACHER_SKILLLV1 && MainInfro.LV_ACHER<MainValue.INFO_ACHER_SKILLLV2){
					GameObject fire = (GameObject)Instantiate (Sjian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), Sjian.transform.rotation);
					fire.transform.Rotate (0, 0, 10);
					fire = (GameObject)Instantiate (Sjian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), Sjian.transform.rotation);
					fire.transform.Rotate (0, 0, -10);
				}else if(MainInfro.LV_ACHER>=MainValue.INFO_ACHER_SKILLLV2){
					GameObject fire = (GameObject)Instantiate (Sjian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), Sjian.transform.rotation);
					fire.transform.Rotate (0, 0, 15);
					fire = (GameObject)Instantiate (Sjian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), Sjian.transform.rotation);
					fire.transform.Rotate (0, 0, -15);
					fire = (GameObject)Instantiate (Sjian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), Sjian.transform.rotation);
				}
			}else if (MainInfro.whatPlayer.Equals("magic")) 
			{
                // The magic skill uses narrower fans: 5 degrees for two symbols, and 10 degrees
                // for three.
                if (MainInfro.LV_MAGIC < MainValue.INFO_MAGIC_SKILLLV1) {
					//一个符
					GameObject fire = (GameObject)Instantiate (fireEx,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireEx.transform.rotation);
				}else if(MainInfro.LV_MAGIC>=MainValue.INFO_MAGIC_SKILLLV1 && MainInfro.LV_MAGIC<MainValue.INFO_MAGIC_SKILLLV2){
					//一个符6两个符
					GameObject fire = (GameObject)Instantiate (fireEx,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireEx.transform.rotation);
					fire.transform.Rotate (0, 0, 5);
					fire = (GameObject)Instantiate (fireEx,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireEx.transform.rotation);
					fire.transform.Rotate (0, 0, -5);

				}else if(MainInfro.LV_MAGIC>=MainValue.INFO_MAGIC_SKILLLV2){

					GameObject fire = (GameObject)Instantiate (fireEx,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireEx.transform.rotation);
					fire.transform.Rotate (0, 0, 10);
					fire = (GameObject)Instantiate (fireEx,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireEx.transform.rotation);
					fire.transform.Rotate (0, 0, -10);
					fire = (GameObject)Instantiate (fireEx,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireEx.transform.rotation);
				}
				
			} 
		}else if(WhatAct==0){
			if (MainInfro.whatPlayer.Equals("warrior")) 
			{
				// Below INFO_WARRIOR_ACTLV1 no case matches, so a warrior's normal attack spawns
				// nothing; at ACTLV2 it spawns two shots at +10 and -10 degrees.
				if (MainInfro.LV_WARRIOR >= MainValue.INFO_WARRIOR_ACTLV1 && MainInfro.LV_WARRIOR < MainValue.INFO_WARRIOR_ACTLV2)
				{
					GameObject fire = (GameObject)Instantiate (jianqi,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jianqi.transform.rotation);
					// Every normal warrior shot gets setFar(0.5f); the skill shots above do not
					// call it.
					fire.GetComponent<jianqiSc>().setFar(0.5f);
				}else if(MainInfro.LV_WARRIOR>=MainValue.INFO_WARRIOR_ACTLV2){
					
					GameObject fire = (GameObject)Instantiate (jianqi,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jianqi.transform.rotation);
					fire.transform.Rotate (0, 0, 10);
					fire.GetComponent<jianqiSc>().setFar(0.5f);
					fire = (GameObject)Instantiate (jianqi,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jianqi.transform.rotation);
					fire.transform.Rotate (0, 0, -10);
					fire.GetComponent<jianqiSc>().setFar(0.5f);

				}
			} else if (MainInfro.whatPlayer.Equals("acher"))
            {
				if (MainInfro.LV_ACHER >= MainValue.INFO_ACHER_ACTLV1 && MainInfro.LV_ACHER < MainValue.INFO_ACHER_ACTLV2)
				{
					GameObject fire = (GameObject)Instantiate (jian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jian.transform.rotation);
					// These two arrows are set up with mirrored value pairs, (0.3, 0.5) and (-0.3,
					// -0.5), rather than rotated.
					fire.GetComponent<jianSc>().SetInit(0.3f,0.5f);
					fire = (GameObject)Instantiate (jian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jian.transform.rotation);
					fire.GetComponent<jianSc>().SetInit(-0.3f,-0.5f);

				}else if(MainInfro.LV_ACHER>=MainValue.INFO_ACHER_ACTLV2){
					GameObject fire = (GameObject)Instantiate (jian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jian.transform.rotation);
					// At ACTLV2 the three pairs are (0.5, 0.5), (-0.5, -1) and (0, -0.3), so
					// unlike the tier below they are not mirror images.
					fire.GetComponent<jianSc>().SetInit(0.5f,0.5f);
					fire = (GameObject)Instantiate (jian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jian.transform.rotation);
					fire.GetComponent<jianSc>().SetInit(-0.5f,-1);
					fire = (GameObject)Instantiate (jian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jian.transform.rotation);
					fire.GetComponent<jianSc>().SetInit(0,-0.3f);
				}else{
					GameObject fire = (GameObject)Instantiate (jian,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), jian.transform.rotation);
				}
			}else if (MainInfro.whatPlayer.Equals("magic")) 
			{
				// Magic normal attack: two fireballs at +6 and -6 degrees from ACTLV1, and at
				// ACTLV2 two at +11 and -11 plus a straight one; below ACTLV1 the else gives a
				// single fireball.
				if (MainInfro.LV_MAGIC >= MainValue.INFO_MAGIC_ACTLV1 && MainInfro.LV_MAGIC < MainValue.INFO_MAGIC_ACTLV2)
				{
					GameObject fire = (GameObject)Instantiate (fireball,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireball.transform.rotation);
					fire.transform.Rotate (0, 0, 6);
					fire = (GameObject)Instantiate (fireball,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireball.transform.rotation);
					fire.transform.Rotate (0, 0, -6);

				}else if(MainInfro.LV_MAGIC>=MainValue.INFO_MAGIC_ACTLV2){
					
					GameObject fire = (GameObject)Instantiate (fireball,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireball.transform.rotation);
					fire.transform.Rotate (0, 0, 11);

					fire = (GameObject)Instantiate (fireball,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireball.transform.rotation);
					fire.transform.Rotate (0, 0, -11);
					fire = (GameObject)Instantiate (fireball,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireball.transform.rotation);
				}else{
					GameObject fire = (GameObject)Instantiate (fireball,new Vector3(mtransform.position.x,mtransform.position.y-0.05f,mtransform.position.z), fireball.transform.rotation);
				}
			} 
		}
	}

    /// <summary>
    /// Reads touch 0 when only one finger is down and touch 1 otherwise, so with two fingers down
    /// only the second counts; touches past index 1 are never read. Update checks touchCount &gt; 0
    /// first, so GetTouch(0) is valid here.
    /// </summary>
    private bool isTouchAny()
    {
        if (Input.touches.Length <= 1)
        {
            anytouch = 0;
            return isTouch(Input.GetTouch(0));
        }
        else{
            anytouch = 1;
            return isTouch(Input.GetTouch(1));
            
        }
    }

    /// <summary>
    /// Counts only on release (Ended), so an attack fires when the finger lifts. The point is
    /// mapped into world space by the main camera, and two zones are rejected.
    /// </summary>
    private bool isTouch(Touch touch){
		if(touch.phase == TouchPhase.Ended){
			Vector3 worldpoint = Camera.mainCamera.ScreenToWorldPoint(touch.position);
			// Bottom-left zone: x less than 2.1 right of the camera and world y at or below -1.5.
			// With the camera at x 10, a release at (11, -2) is rejected but one at (12.5, -2)
			// passes.
			if (worldpoint.x < Camera.mainCamera.transform.position.x + 2.1f && worldpoint.y <= -1.5) {
				return false;
			}
			// Also rejected are a strip within 0.3 right of the camera's x and anything at world y
			// of 1 or above. The y limits here are absolute world values, not offsets from the
			// camera.
			if (worldpoint.x < Camera.mainCamera.transform.position.x + 0.3f || worldpoint.y >= 1) {
				return false;
			}
			return true;
		}
		return false;
	}

    /// <summary>
    /// Uses the same touch-index choice as isTouchAny but does not record it in anytouch.
    /// </summary>
    private bool isLongTouchAny()
    {
        if (Input.touches.Length <= 1)
        {
            return isLongTouch(Input.GetTouch(0));
        }
        else
        {
            return isLongTouch(Input.GetTouch(1));

        }
    }

    private bool isUpTouchAny()
    {
        if (Input.touches.Length <= 1)
        {
            return isUpTouch(Input.GetTouch(0));
        }
        else
        {
            return isUpTouch(Input.GetTouch(1));

        }
    }

    /// <summary>
    /// Public; switches on SkillAction directly, without the MP and state checks that setAct
    /// applies.
    /// </summary>
    public void SetAction()
    {
        SkillAction.SetActive(true);
    }
    /// <summary>
    /// Uses the same zones as isTouch, but passes for every frame a finger is held (Stationary or
    /// Moved) instead of on release.
    /// </summary>
    private bool isLongTouch(Touch touch)
    {
        if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved )
        {
            Vector3 worldpoint = Camera.mainCamera.ScreenToWorldPoint(touch.position);
            if (worldpoint.x < Camera.mainCamera.transform.position.x + 2.1f && worldpoint.y <= -1.5)
            {
                return false;
            }
            if (worldpoint.x < Camera.mainCamera.transform.position.x + 0.3f || worldpoint.y >= 1)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    private bool isUpTouch(Touch touch)
    {
        // Like isTouch, but a cancelled touch also counts as lifted.
        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        {
            Vector3 worldpoint = Camera.mainCamera.ScreenToWorldPoint(touch.position);
            if (worldpoint.x < Camera.mainCamera.transform.position.x + 2.1f && worldpoint.y <= -1.5)
            {
                return false;
            }
            if (worldpoint.x < Camera.mainCamera.transform.position.x + 0.3f || worldpoint.y >= 1)
            {
                return false;
            }
            return true;
        }
        return false;
    }

}
