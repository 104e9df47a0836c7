using UnityEngine;

/// <summary>
/// Hides itself when the clip ends, and replays it with sound if enabled on the first Update after
/// reactivation.
/// </summary>
public class BaseAnimo : MonoBehaviour {
	public tk2dAnimatedSprite Anim;

	private bool isend;

	public AudioSource aud;
	// Use this for initialization
	void Start () {
		Anim.animationCompleteDelegate = AnimComplete;
	}
	
	// Update is called once per frame
	void Update () {
		if(isend){
			Anim.Play();
			isend =false;
			if(aud && MainInfro.isYinxiao){
				aud.Play();
			}
		}
	}

	void AnimComplete(tk2dAnimatedSprite sprite, int clipId){
		isend = true;
        gameObject.SetActive(false);
	}
}
