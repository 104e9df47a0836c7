/*
 * Pulses the object's scale when one watched counter rises; wich picks it: 1 MainInfro.CryNumber,
 * 2 MainUi.DartCount, 3 GameStatic.R_gold. A rise tweens the scale up to Local times ScaleDu, and
 * after TimeLimit seconds tweens it back to Local. A drop only updates the remembered count, with
 * no animation.
 */
using UnityEngine;

public class BaseScale : MonoBehaviour {
	public Vector3 ScaleDu;
	public float TimeLimit;
	private float timecount;
	private int count;
    private bool isScale;

    //1剑的数目，2符达的数目
	public int wich;

	private Vector3 Local;

	// Use this for initialization
	void Start () {
		if(wich==1){
			// The starting value becomes the baseline, so counts present at load trigger no pulse.
			count = MainInfro.CryNumber;
		}else if(wich==2){
			count = MainUi.DartCount;
        }else if(wich==3){
            count = GameStatic.R_gold;
        }
		// The rest scale is captured once, and every pulse returns to it.
		Local = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {

		if(wich==1){
            if (MainInfro.CryNumber > count)
            {
                Animo();
                count = MainInfro.CryNumber;
            
            }
            else if (MainInfro.CryNumber < count)
            {
                count = MainInfro.CryNumber;
            }
		}else if(wich==2){
            if (MainUi.DartCount > count)
            {
                Animo();
                count = MainUi.DartCount;

            }
            else if (MainUi.DartCount < count)
            {
                count = MainUi.DartCount;
            }
		}else if(wich==3){
            if (GameStatic.R_gold > count)
            {
                Animo();
                count = GameStatic.R_gold;

            }
            else if (GameStatic.R_gold < count)
            {
                count = GameStatic.R_gold;
            }
		} 

		if(isScale){
			// With TimeLimit 0.2, the scale grows for 0.2 s and then starts shrinking back over
			// another 0.2 s.
			if(timecount>=TimeLimit){
				TweenScale.Begin(gameObject,TimeLimit,Local);
				timecount = 0;
				isScale = false;
			}else{
				timecount+=Time.deltaTime;
			}
		}
	}

	void Animo(){
        isScale = true;
        // Vector3.Scale multiplies per axis: Local (1,1,1) with ScaleDu (1.5,1.5,1) gives
        // (1.5,1.5,1).
        TweenScale.Begin(gameObject, TimeLimit, Vector3.Scale(Local, ScaleDu));
	}
}
