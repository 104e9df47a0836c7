/*
 * Drives the runner: tap and key input make it jump, physics velocity and collisions move it
 * between action states, each state change plays its animation and sound once, and timed modes are
 * counted down. Other scripts steer it through static fields: Action holds the state code, Pspeed
 * is read by spawners and moving objects, isFireRun and isXi are set by pickups, and setHurt
 * applies damage or healing. Each Update compares Action with action_now so a clip starts only on
 * change, and oldAc keeps the movement state to return to after an attack. Pspeed is recomputed at
 * the end of every Update.
 */
using UnityEngine;

public class Player_Sc : MonoBehaviour {
	// Player动作 1跑 2跳 3下坠 4攻击 5死亡 6复活
	public static int AC_RUN = 1,AC_JUMP = 2,AC_DOWN = 3,AC_ACTEK = 4,AC_DEAD = 5,AC_RELI = 6,
			AC_SLOW = 8,AC_JUMP2 = 9,AC_FLY = 10,AC_DART = 11;
	public ParticleSystem chen;
	public static bool isAct; 									// 判断技能播放的时间
	private float supertime = 0;
	private float Jumptime = 0;
	private float HighTime = 0;
	private float SlowClickTime = 0;
	private float actTime;
	public static bool isFireRun ,isXi;
	private bool isHigh;
	private int action_now = 0;									// 判断player当前状态
	public static int Action;  									// 设置player当前状态
	public static float Pspeed;									// 设置player当前速度
	private float Force;										// 设置player跳的高度
	private int jumpcount;										// 设置player跳的次数
	private static bool isSuper = false; 						// 判断player是否处于不是否被攻击状态
	public static Color playcolor;								// 设置player在无敌模式下颜色
	private float Goldtime;										// 判断player是否得到金币状态
	private GameObject goldstar;								// 得到金币特效
	public string Pname;										// player当名称
	private Transform ptransform;								// 获取gameObject关联的Transform,加快调用效率
	private Rigidbody body;
	public AudioSource music;
    public int playMade;
	public AudioClip[] Mact;
	private int oldHard;
	public ParticleSystem shadows;
	public GameObject text_fever;
	public tk2dSpriteAnimator P_ani;
	float fps = 20;
	/// <summary>
	/// Movement state (run, jump, jump2, down, slow) to go back to when an attack or dart animation
	/// ends.
	/// </summary>
	private int oldAc = AC_RUN;
	private float xiTime = 0;
	private float xiTimeLimt = 5;
	// Use this for initialization
	void Start () {
		// Update overwrites this speed every frame from the mode and speed level.
		Pspeed = 0.055f;
		Action = AC_RUN;
		action_now = AC_RUN;
		Force = 4.8f;
		P_ani = this.GetComponent<tk2dSpriteAnimator>();
		ptransform = transform;
		body = rigidbody;
		P_ani.AnimationCompleted = AnimationCompleteDelegate;
		goldstar = GameObject.Find ("GoldStar");
	}
	public static float powertime = -1;
	// Update is called once per frame
	void Update () {
		if (!MainUi.isPuse) {
			if (isTouchAny () == 1 || Input.GetKeyDown (KeyCode.Space)||Input.GetKeyDown(KeyCode.UpArrow)) {
				if (Action != AC_DEAD && Action != AC_FLY) {
					// During the tutorial (is_New_Player < 6) only step 1 reacts to a tap: it sets
					// the jump state and advances the help step, without velocity or a jump count.
					if (MainInfro.is_New_Player < 6) {
						if (MainInfro.is_New_Player == 1) {
							Action = AC_JUMP;
							MainUi.intence.Help.SendMessage ("SetStep", 2);
						}
					} else if (jumpcount == 0) {
						// During an attack the state is kept so its animation finishes, but the
						// jump velocity still applies.
						if (Action != AC_ACTEK) {
							Action = AC_JUMP;
						}
						jumpcount++;
						if (!MainUi.isGameStar) {
							MainUi.isNoEnmy = false;
							MainUi.isNoFall = false;
							MainUi.isGameStar = true;
						}
						body.velocity = new Vector3 (0, Force);
					} else if (jumpcount == 1) {
						jumpcount++;
						body.velocity = new Vector3 (0, Force * 3 / 4);
					} else if (MainInfro.whatPlayer == "acher" && jumpcount == 2) {
						jumpcount++;
						body.velocity = new Vector3 (0, Force * 3 / 4);
					}
				}
			}
			
			// In playMade 1, holding for more than 0.5 s and less than 1.6 s forces a slow -0.3
			// fall; from 2 s on a glide returns to falling; releasing resets the hold timer.
			if (playMade == 1) {
					if (isTouchAny () == 3 || Input.GetKey (KeyCode.Space)) {
						if (Action != AC_DEAD && Action != AC_FLY) {
							SlowClickTime = SlowClickTime + Time.deltaTime;
							if (SlowClickTime > 0.5f && SlowClickTime < 1.6f) {
								if (Action == AC_DOWN) {
									Action = AC_SLOW;
								}
								body.velocity = new Vector3 (0, -0.3f);
							} else if (SlowClickTime >= 2 && Action == AC_SLOW) {
								Action = AC_DOWN;
							}
						}
					} else if (isTouchAny () == 2 || Input.GetKeyUp (KeyCode.Space)) {
						if (Action != AC_DEAD && Action != AC_FLY) {
							SlowClickTime = 0;
							if (Action == AC_SLOW) {
								Action = AC_DOWN;
							}
						}
					}
			}

			// 检测飞行状态


		if (Action == AC_FLY && body.useGravity == true) {
						body.useGravity = false;
						body.velocity = new Vector3 (0, 0);
						ptransform.position = new Vector3 (ptransform.position.x, MainUi.P_y + 1.5f, ptransform.position.z);
				}

			// 速度过慢触发下降动作检测    
			if (Action == AC_JUMP || Action == AC_JUMP2) {
				// Vertical speed below 0.5 ends a rise; above 0.5 while running or falling starts
				// one, as a double jump once two jumps are used.
				if (body.GetPointVelocity (ptransform.position).y < 0.5f) {
					Action = AC_DOWN;
				}
			// 下降时检测跳动
			} else if (Action == AC_RUN || Action == AC_DOWN) {
				if (body.GetPointVelocity (ptransform.position).y > 0.5f) {
					if (jumpcount >= 2) {
						Action = AC_JUMP2;
					} else {
						Action = AC_JUMP;
					}
				}
			}

			// 动作设置
				
			if (Action == AC_JUMP) {
					if (action_now != AC_JUMP) {
						playYin (Mact [6]);
						P_ani.Play (Pname + "_Jump");
						action_now = AC_JUMP;
						oldAc = AC_JUMP;
					}
			} else if (Action == AC_DOWN) {
					if (action_now != AC_DOWN) {
						P_ani.Play (Pname + "_Down");
						action_now = AC_DOWN;
						oldAc = AC_DOWN;
					}
			} else if (Action == AC_RUN) {
					if (action_now != AC_RUN) {
							P_ani.Play (Pname + "_Run");
							action_now = AC_RUN;
							oldAc = AC_RUN;
					}
			} else if (Action == AC_ACTEK) {
					if (action_now != AC_ACTEK) {
						playYin (Mact [4]);
						action_now = AC_ACTEK;
						P_ani.Play (Pname + "_Act");
					}
			} else if (Action == AC_DART) {
					if (action_now != AC_DART) {
						playYin (Mact [0]);
						action_now = AC_DART;
						P_ani.Play (Pname + "_Act");
					}
			} else if (Action == AC_RELI) {
					if (action_now != AC_RELI) {
						P_ani.Play (Pname + "_Down");
						action_now = AC_RELI;
					}
			} else if (Action == AC_SLOW) {
					if (action_now != AC_SLOW) {
						P_ani.Play (Pname + "_Down");
						action_now = AC_SLOW;
						oldAc = AC_SLOW;
					}
			} else if (Action == AC_JUMP2) {
					if (action_now != AC_JUMP2) {
						playYin (Mact [6]);
						P_ani.Play (Pname + "_Jump");
						action_now = AC_JUMP2;
						oldAc = AC_JUMP2;
					}
			} else if (Action == AC_FLY) {
					if (action_now != AC_FLY) {
						P_ani.Play (Pname + "_Jump");
						action_now = AC_FLY;
					}
			} else if (Action == AC_DEAD) {
				if (action_now != AC_DEAD) {
							P_ani.Play (Pname + "_Down");
							action_now = AC_DEAD;
					}
			}

	// An attack or dart state returns to oldAc after 0.5 s even if the animation callback has not
	// fired; actTime resets outside these states.
	if (Action == AC_ACTEK || Action == AC_DART) {
			if (actTime > 0.5f) {
					Action = oldAc;
			} else {
					actTime += Time.deltaTime;
			}
		} else {
				if (actTime != 0)
						actTime = 0;
		}

		// player无敌攻击时间检测
		if (isSuper) {
						// Invulnerability set by setHurt lasts 1.5 s.
						if (supertime >= 1.5f) {
								isSuper = false;
								supertime = 0;
						} else {
								supertime = supertime + Time.deltaTime;
						}
		}

		// 超级power检测
		powerIs ();

		// 高度检测
		IsHigh ();

		// 火力检测
		IsFireR ();

		// 检测player吸金币
		IsXi();

		// 更新金币
		UpdataGold ();

		if (Action == AC_RUN) {
			// Run animation speed follows Pspeed*267, clamped to 15..30: 0.07 gives about 18.7
			// fps, 0.1 gives 26.7; every other state uses 15.
			if (fps != Pspeed * 267) {
				fps = Pspeed * 267;
			}
			if (fps < 15) {
				fps = 15;
			} else if (fps > 30) {
				fps = 30;
			}
			if (P_ani.ClipFps != fps) {
				P_ani.ClipFps = fps;
			}
		} else {
			if(fps != 15){
				fps = 15;
				P_ani.ClipFps = fps;
			}
		}
}
	// Runs even while paused. With SpeedLv 5 outside isCom, speed is 0.07 + 0.015 = 0.085; during
	// flight isHigh is true, so only the AC_FLY branch can change it, and otherwise it keeps its
	// last value.
	if (MainUi.isPuse) {
				Pspeed = 0;
		} else if (Action == AC_DEAD) {
						Pspeed = 0;
				} else if (isFireRun) {
						Pspeed = 0.1f;
				} else if (!isHigh) {
				if (MainUi.isCom) {
						Pspeed = 0.08f + 0.005f * MainUi.SpeedLv;
				} else {
						Pspeed = 0.07f + 0.003f * MainUi.SpeedLv;
				}
			} else if (Action == AC_FLY) {
						Pspeed = 0.2f;
				}


		// 死亡检测
		if (Action != AC_DEAD && Action != AC_RELI) {
				// Falling more than 1 unit below MainUi.P_y kills at once: HP 0, gravity off and
				// velocity zeroed.
				if (ptransform.position.y < MainUi.P_y - 1) {
					MainUi.Hp = 0;
					Action = AC_DEAD;
					body.useGravity = false;
					body.velocity = new Vector3 (0, 0);
				}
		}
}

	/// <summary>
	/// Called when a clip ends: attack returns to oldAc and resets jumps only if that is running,
	/// revive ends in falling with jumps reset, and jump and down clips are replayed so they loop.
	/// </summary>
	void AnimationCompleteDelegate(tk2dSpriteAnimator ta,tk2dSpriteAnimationClip tac)
    {
		if (Action == AC_ACTEK || Action == AC_DART) {
				Action = oldAc;
				if (Action == AC_RUN) {
						jumpcount = 0;
				}
        }else if (Action == AC_RELI) {
				Action = AC_DOWN;
				jumpcount = 0;
    } else if(Action == AC_JUMP ||Action == AC_JUMP2) {
			P_ani.Play(Pname + "_Jump");
    } else if(Action == AC_DOWN){
			P_ani.Play(Pname + "_Down");	
        }
    }

	void OnCollisionEnter(Collision collision) 
	{		
		string name = collision.gameObject.name;
		// Ground is recognised by object name; landing mid-attack sets oldAc so the attack ends in
		// running. jumpcount resets on any collision, ground or not.
		if (name.Equals ("G_L(Clone)") || name.Equals ("G_R(Clone)") || name.Equals ("G_mi(Clone)") || name.Equals ("G_T")) {
						if (Action == AC_DOWN || Action == AC_SLOW || Action == AC_JUMP || Action == AC_JUMP2) {
								Action = AC_RUN;
								chen.Play ();
						} else if (Action == AC_ACTEK || Action == AC_DART) {

								oldAc = AC_RUN;
						}
				}
		jumpcount = 0;

	}

	// 无敌(HP 0  isadd: false是掉血 true是加血 攻击)
	public static void setHurt(int HP,bool isadd)
	{
		if (isadd == false) {
			// While not invulnerable, a hit is absorbed first by fire run, then by one shield
			// (isDefan), and only then costs 1 HP clamped at 0; in all three cases 1.5 s of
			// invulnerability follows.
			if (!isSuper) { 
					if(isFireRun){
					}else if (MainUi.isDefan > 0){
							MainUi.isDefan--;
					}else{
					MainUi.hpchange = -1;
					MainUi.Hp -= 1;
					GameStatic.R_Nodem = 0;
					if (MainUi.Hp < 0) {
							MainUi.Hp = 0;
					}
				}
					isSuper = true;	
					playcolor = MainUi.hcolor;
					powertime = 0;
					if (MainUi.hurtime == -1) {
						MainUi.hurtime = 0;
				}
					MainUi.isHpChange = true;
					if (MainUi.Hp <= 0) {
							Action = AC_DEAD;
					} 
			}
		}else{
			// HP is only used in the cap check; healing always adds 1. With Hp 3, HPMAX 3 and HP
			// 1, 4 exceeds the cap, so Hp stays at 3 and hpchange is not set.
			if (MainUi.Hp + HP > MainInfro.HPMAX) {
				MainUi.Hp = (int)MainInfro.HPMAX;
			}else{
				MainUi.hpchange = 1;
				MainUi.Hp += 1;
			}
			playcolor = MainUi.hcolor;
			powertime = 0;
			MainUi.isHpChange = true;

			}
		}

	// 吃到金币 动画显示 金币个数增加
	public void GoldAdd()
	{
		// Goldtime -1 means idle; a new coin does not restart a star effect that is still running.
		if (Goldtime <= -1) {
			Goldtime = 0;
		}
		playYin (Mact [3]);
	}
	
	// 更新金币
	private void UpdataGold()
	{
		// 0 shows the star, which then counts to just over 1 s before hiding and going back to -1;
		// Goldtime starts at 0, so the star also shows for about a second when play begins.
		if (Goldtime == 0) {
			goldstar.SetActive (true);
			Goldtime += Time.deltaTime;
		}
		else if (Goldtime <= 1 && Goldtime > -1) {
			Goldtime += Time.deltaTime;
		}else if(Goldtime > 1){
			Goldtime = -1;
			goldstar.SetActive(false);
		}
	}

	// =============无敌的颜色变化============================
	// 吃到power 变量色
	private void powerIs()
	{
		// setHurt sets powertime to 0, so the sound plays once and the value goes back to -1.
		if (powertime >= 0) {
			if(powertime == 0){
					playYin(Mact[3]);
			}
			powertime = -1;
			}
	}

	private void IsXi()
	{
		// Attraction lasts 5 s, and the timer pauses while flying.
		if (isXi && Action != AC_FLY) {
			if (xiTime < xiTimeLimt) {
				xiTime += Time.deltaTime;
			}else{
				isXi = false;
				xiTime = 0;
			}
		}
	}

	// 高度检测
	private void IsHigh()
	{
		// Flight lasts 1.5 s: on entry HardLv is saved and set to 1, and attraction and no-fall
		// are turned on; on exit those values and gravity are restored.
		if (isHigh) {
						if (HighTime >= 1.5f) {
								HighTime = 0;
								isHigh = false;
								isXi = false;
								MainUi.isNoFall = false;
								MainUi.HardLv = oldHard;
								if (Action == AC_FLY) {
										Action = AC_RUN;
								}
							
							body.useGravity = true;
							if (!MainUi.isCom && isFireRun == false && shadows.gameObject.activeSelf == true) {
								shadows.gameObject.SetActive (false);
							}
						} else {
								HighTime = HighTime + Time.deltaTime;
						}
				} else {
						if ( Action == AC_FLY) {
								MainUi.isNoFall = true;
								isAct = true;
								isHigh = true;
								isXi = true;
									oldHard = MainUi.HardLv;
									MainUi.HardLv = 1;
									if (shadows.gameObject.activeSelf == false) {
											shadows.gameObject.SetActive (true);
									}
							
						}
				}
	}

	// 是否进入火力模式
	private void IsFireR()
	{
		if(isFireRun){
		  // Fire mode drains PowerP at SuperLv per second and starts once PowerP reaches 100.
		  if(MainUi.PowerP <= 0)
			{
				isFireRun = false;
				isAct = true;
				MainUi.isNoFall = false;
				MainUi.MP = 0;
			}else
			{
				MainUi.PowerP -= MainInfro.SuperLv * Time.deltaTime;
			}
		}
		else
		{
			if(MainUi.PowerP >= 100)
			{
				isFireRun = true;
				MainUi.isNoFall = true;
				isAct = true;
				GameObject fever = (GameObject)Instantiate(text_fever, new Vector3(Camera.mainCamera.transform.position.x,Camera.mainCamera.transform.position.y+0.5f,
				                        transform.position.z),text_fever.transform.rotation);
				// Parenting to the camera keeps the text in view while the camera moves.
				fever.transform.parent = Camera.mainCamera.transform;
				PlaySuperMusic(1);
			}
		}
	}

	// 检测触摸是否在有效屏幕范围内 0 不在有效范围内 1 touch生命周期为start 2 touch生命周期为end
	private int isTouchAny()
	{
		if(Input.touchCount>0)
		{
			 // With two or more touches, the second touch is read.
			 if(Input.touches.Length > 1)
				return isTouch (Input.GetTouch (1));
			return isTouch (Input.GetTouch (0));
		}
		return 0;
	}
	
	private int isTouch(Touch touch)
	{
		Vector3 touchPosition = Camera.mainCamera.ScreenToWorldPoint(touch.position);
		// && binds before ||, so touches are ignored in the lower-right area (x > camera x - 2.1
		// and y ≤ -1.5), anywhere right of camera x - 0.3, or at y ≥ 1; accepted touches give 1
		// for began, 2 for ended, 3 for moved or stationary, and 0 otherwise.
		if(touchPosition.x > Camera.mainCamera.transform.position.x - 2.1f && touchPosition.y <= -1.5f || 
				(touchPosition.x > Camera.mainCamera.transform.position.x - 0.3f || touchPosition.y >= 1))
		{
			return 0;
		}else{
			if(touch.phase == TouchPhase.Began)
				return 1;
			else if(touch.phase == TouchPhase.Ended)
			{
				return 2;
			}
			else if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
			{
				return 3;
			}
		}
		return 0;
	}

	private bool isLongTouchAny()
	{
		if(Input.touchCount>0)
		{
			if(Input.touches.Length > 1)
				return isLongTouch(Input.GetTouch (1));
			return isLongTouch(Input.GetTouch (0));
		}
		return false;
	}
	
	private bool isLongTouch(Touch touch)
	{
		if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
		{
			Vector3 touchPosition = Camera.mainCamera.ScreenToWorldPoint(touch.position);
			if(touchPosition.x > Camera.mainCamera.transform.position.x - 2.1f && touchPosition.y <= -1.5f || 
			   (touchPosition.x > Camera.mainCamera.transform.position.x - 0.3f || touchPosition.y >= 1))
			{
				return false;
			}
			return true;
		}
		return false;
	}

    // 播放声音
    private void playYin(AudioClip clip)
    {
		// Sound effects play only when MainInfro.isYinxiao is on.
		if(MainInfro.isYinxiao)
        music.PlayOneShot(clip);
    }

	// 播放超级技能声音
	public void PlaySuperMusic(int wich)
	{
		// wich indexes Mact; IsFireR passes 1 when fire mode starts.
		playYin(Mact[wich]);
	}
}
