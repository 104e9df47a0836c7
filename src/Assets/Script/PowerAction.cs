/*
 * Each frame, fills the energy sprite. While MainUi.isCom is set, the fill comes from comtime out
 * of 10; otherwise it is MP over MPMAX. Both are scaled to at most 0.614.
 */
using UnityEngine;

public class PowerAction : MonoBehaviour {

    public float TimeLimit;
    private int isScale;
    private int count;
    private Vector3 mScale;
    private float timecount;
    private Transform mtransform;

    public UISprite sprite;
	
	// Use this for initialization
	void Start () {
        mtransform = this.transform; 
	}
	
	// Update is called once per frame
	void Update () {
        //当前能量值/能量上限
        if (MainUi.isCom)
        {
            // For example, a comtime of 4 gives (10 - 4) / 10 * 0.614 = 0.3684.
            sprite.fillAmount = (10f - MainUi.comtime) / 10f * 0.614f;
        }
        else if (MainUi.MP <= MainInfro.MPMAX)
        {
            sprite.fillAmount = (MainUi.MP / MainInfro.MPMAX) * 0.614f;
        }
	}
}
