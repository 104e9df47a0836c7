/*
 * Drives one button on the pause panel, chosen by the Button field: a music or sound-effect
 * toggle, a restart of the current scene, or a return to the menu. Start sets the button sprite
 * from the shared MainInfro flags, and OnClick performs the action. Restarting and leaving both
 * spend one heart unless hearts are infinite, and they persist the heart count and refill timer
 * through PlayerPrefs.
 */
using System;
using UnityEngine;

public class PusePanelButton : MonoBehaviour {
    public enum Button
    {
        music,yinxiao,retu,back
    }
    public Button button;
    MainUi ui;
    /// <summary>
    /// Sprite whose name is switched between the normal and "_p" variant to show whether the option
    /// is on.
    /// </summary>
    public UISprite bc;
	// Use this for initialization
	void Start () {
        // MainUi is looked up on the main camera, so that component must exist there before any
        // click reaches OnClick.
        ui = Camera.mainCamera.GetComponent<MainUi>();
        if (button == Button.music)
        {
            if (!MainInfro.isMusic)
            {
                bc.spriteName = "music_p";
            }
            else
            {
                bc.spriteName = "music";
            }
        }
        else if (button == Button.yinxiao)
        {
            if (!MainInfro.isYinxiao)
            {
                bc.spriteName = "yinxiao_p";
            }
            else
            {
                bc.spriteName = "yinxiao";
            }
        }
	}

    void OnClick()
    {
        if (button == Button.music)
        {
            // MainUi.MusicControl does the toggling and returns the new state; false selects the
            // "_p" sprite, matching the Start logic.
            bool con = ui.MusicControl();
            if (!con)
            {
                bc.spriteName = "music_p";
            }
            else
            {
                bc.spriteName = "music";
            }
        }
        else if (button == Button.yinxiao)
        {
            // Sound effects are toggled directly on the shared flag here, unlike music, which goes
            // through MainUi.
            if (MainInfro.isYinxiao)
            {
                MainInfro.isYinxiao = false;
                bc.spriteName = "yinxiao_p";
            }
            else
            {
                MainInfro.isYinxiao = true;
                bc.spriteName = "yinxiao";
            }
        }
        else if (button == Button.retu)
        {
            // The time scale is restored before anything else, so it is reset even when no heart
            // is left and the scene is not reloaded.
            Time.timeScale = 1;
            if (MainInfro.is_Heart_infinite == 1 || MainInfro.Heart_Number >= 1)
            {
                if (MainInfro.is_Heart_infinite == 0)
                {
                    // A new 15-minute refill deadline starts only when hearts were full (5) or the
                    // stored deadline has passed. Both times are the tick count divided by
                    // 10,000,000 (ticks per second) and cast to int, so they are compared on the
                    // same scale.
                    if (MainInfro.Heart_Number == 5 ||
                        MainInfro.Heart_SaveTime - (int)(DateTime.Now.Ticks / 10000000L) <= 0)
                    {
                        MainInfro.Heart_SaveTime = (int)(DateTime.Now.AddMinutes(15).Ticks/
                                                   10000000L);
                        PlayerPrefs.SetInt(MainValue.TIME_HEART,
                                           (int)(DateTime.Now.AddMinutes(15).Ticks/
                                           10000000L));
                    }
                    // The decrement follows the timer check, so a full count of 5 is still seen as
                    // full when the timer is decided.
                    MainInfro.Heart_Number--;

                    PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
                }
                Application.LoadLevel(MainInfro.Sence);
            }
        }
        else if (button == Button.back)
        {
            // Leaving costs a heart only when hearts are finite and at least one remains. The menu
            // return below happens in every case.
            if (MainInfro.is_Heart_infinite == 0 && MainInfro.Heart_Number > 0)
            {
                if (MainInfro.Heart_Number == 5 ||
                    MainInfro.Heart_SaveTime - (int)(DateTime.Now.Ticks / 10000000L) <= 0)
                {
                    MainInfro.Heart_SaveTime = (int)(DateTime.Now.AddMinutes(15).Ticks/
                                               10000000L);
                    PlayerPrefs.SetInt(MainValue.TIME_HEART,
                                       (int)(DateTime.Now.AddMinutes(15).Ticks/10000000L));
                }
                MainInfro.Heart_Number--;

                PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
            }
            
            ui.BackMenu();
        }

        
    }
}
