/*
 * Starts the assigned AudioSource at scene start, only if MainInfro.isYinxiao is true.
 */
using UnityEngine;

public class MusicPlay : MonoBehaviour {
    public AudioSource music;

	// Use this for initialization
	void Start () {
        if (MainInfro.isYinxiao)
        {
            music.Play();
        }
	}	
}
