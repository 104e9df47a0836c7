/*
 * Plays a sprite-sheet animation by shifting the material's main texture offset across a grid of
 * colcount columns by rawcount rows at fps frames per second. Frames advance only while a camera
 * sees the object. After the last row the sheet either wraps to the start or, when isLoop is
 * false, the object is destroyed.
 */
using UnityEngine;

public class BasePlay : MonoBehaviour {
	public int rawcount;
	public int colcount;
	private int colcur;
	private int rawcur;
	public int fps;
	private float curtime;
    public bool isLoop;

    private bool visable;

	// Use this for initialization
	void Start () {		

	}
	
	// Update is called once per frame
	void Update () {
        if (visable)
        {
            // The frame interval is 1/fps, so fps 10 advances one cell every 0.1 seconds.
            if (curtime >= 1f / fps)
            {
                colcur++;
                if (colcur >= colcount)
                {
                    colcur = 0;
                    rawcur++;
                    if (rawcur >= rawcount)
                    {
                        if (isLoop)
                        {
                            rawcur = 0;
                        }
                        else
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                // Offsets are cell fractions: with colcount 4 and colcur 2, x is 2/4 = 0.5.
                renderer.material.SetTextureOffset("_MainTex", new Vector2(colcur * 1f / colcount, rawcur * 1f / rawcount));
                curtime = 0;
            }
            else
            {
                curtime += Time.deltaTime;
            }
        }

	}
    /// <summary>
    /// Unity calls these as renderers enter or leave any camera's view, pausing the animation
    /// offscreen.
    /// </summary>
    void OnBecameVisible()
    {
        visable = true;
    }
    void OnBecameInvisible()
    {
        visable = false;
    }
}
