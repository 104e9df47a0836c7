/*
 * Drives a pause menu's four buttons. Start finds them by scene name, sets the music and yinxiao
 * icons from the shared MainInfro flags, and wires the click handlers. Each handler reports its
 * press through SendToAndroid. The replay and back handlers spend a heart when hearts are limited,
 * then reload the level or return to the menu through MainUi.
 */
using UnityEngine;
using System;

public class PuseButton : MonoBehaviour {
	private GameObject Bu_Yinxiao;
	private GameObject Bu_Music;
	private GameObject Bu_Back;
	private GameObject Bu_Return;
	private UISprite yinxiao;
	private UISprite music;
	private MainUi ui;

	// Use this for initialization
	void Start () {
		Bu_Yinxiao = GameObject.Find("Yinxiao_puse");
		Bu_Music = GameObject.Find("Music_puse");
		Bu_Return = GameObject.Find("Retrun_puse");
		Bu_Back = GameObject.Find("Back_puse");
		yinxiao = Bu_Yinxiao.GetComponentInChildren<UISprite>();
		music = Bu_Music.GetComponentInChildren<UISprite>();
		ui = Camera.mainCamera.GetComponent<MainUi>();
		if(!MainInfro.isMusic) {
			music.spriteName = "music_p";
		} else {
			music.spriteName = "music";
		}
		if(!MainInfro.isYinxiao) {
			yinxiao.spriteName = "yinxiao_p";
		} else {
			yinxiao.spriteName = "yinxiao";
		}
		UIEventListener.Get(Bu_Yinxiao).onClick = PressYinxiao;
		UIEventListener.Get(Bu_Music).onClick = PressMusic;
		UIEventListener.Get(Bu_Return).onClick = PressRetu;
		UIEventListener.Get(Bu_Back).onClick = PressBack;
	}

	/// <summary>
	/// The music flag is toggled inside MainUi.MusicControl, so its returned state, not a local
	/// flag, picks the icon; false shows the "_p" sprite.
	/// </summary>
	void PressMusic(GameObject obj) {
		SendToAndroid.Instance.Send(SendToAndroid.Instance.MusicBtnPause);
		bool v = ui.MusicControl();
		if(v == false) {
			music.spriteName = "music_p";
		} else {
			music.spriteName = "music";
		}
	}

	/// <summary>
	/// Unlike music, the sound-effect flag is flipped here directly on MainInfro.
	/// </summary>
	void PressYinxiao(GameObject obj) {
		SendToAndroid.Instance.Send(SendToAndroid.Instance.SoundBtnPause);
		if(MainInfro.isYinxiao) {
			MainInfro.isYinxiao = false;
			yinxiao.spriteName = "yinxiao_p";
		} else {
			MainInfro.isYinxiao = true;
			yinxiao.spriteName = "yinxiao";
		}
	}

	void PressRetu(GameObject obj) {
		SendToAndroid.Instance.Send(SendToAndroid.Instance.ReplayBtnPause);
		// Time.timeScale survives a scene load, so it is put back to normal speed first. This
		// happens even when no heart is available and the level is not reloaded.
		Time.timeScale = 1;
		if(MainInfro.is_Heart_infinite == 1 || MainInfro.Heart_Number >= 1) {
			if (MainInfro.is_Heart_infinite == 0) {
				// Full hearts mean no refill countdown was running, and a passed deadline is
				// already spent. In either case a fresh 15-minute deadline, in whole seconds,
				// starts as the heart is used.
				if(MainInfro.Heart_Number == 5 || MainInfro.Heart_SaveTime - (int)(DateTime.Now.Ticks / 10000000) <= 0) {
					MainInfro.Heart_SaveTime = (int)(DateTime.Now.AddMinutes(15).Ticks / 10000000);
					PlayerPrefs.SetInt(MainValue.TIME_HEART,(int)(DateTime.Now.AddMinutes(15).Ticks / 10000000));
				}
				MainInfro.Heart_Number --;
				PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
			}
			Application.LoadLevel(MainInfro.Sence);
		}
	}

	void PressBack(GameObject obj) {
		SendToAndroid.Instance.Send(SendToAndroid.Instance.BackMainMenuBtnPause);
		// Leaving mid-level also costs a heart, but only when one remains; the menu is reached
		// either way.
		if (MainInfro.is_Heart_infinite == 0 && MainInfro.Heart_Number > 0) {
			if(MainInfro.Heart_Number == 5 || MainInfro.Heart_SaveTime - (int)(DateTime.Now.Ticks / 10000000) <= 0) {
				MainInfro.Heart_SaveTime = (int)(DateTime.Now.AddMinutes(15).Ticks / 10000000);
				PlayerPrefs.SetInt(MainValue.TIME_HEART,(int)(DateTime.Now.AddMinutes(15).Ticks / 10000000));
			}
			MainInfro.Heart_Number --;
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
		}
		ui.BackMenu();
	}
}
