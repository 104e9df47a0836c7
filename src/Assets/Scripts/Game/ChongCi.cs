/*
 * Loops a sprite-sheet animation endlessly by stepping the texture offset through a colcount by
 * rawcount grid at fps frames per second. Unlike a visibility-gated player, it runs every frame
 * from the start, since isrun begins true and nothing in the shown code changes it.
 */
using UnityEngine;

public class ChongCi : MonoBehaviour {
    public int rawcount;
    public int colcount;
    private int colcur;
    private int rawcur;
    public int fps;
    private float curtime;
    bool isrun = true;
    private GameObject cam;
    public GameObject power;
    float whe;

    private GameObject player;
    private GameObject Cam;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isrun)
        {

            if (curtime >= 1f / fps)
            {
                colcur++;
                if (colcur >= colcount)
                {
                    colcur = 0;
                    rawcur++;
                    if (rawcur >= rawcount)
                    {
                        // Wrapping the row back to 0 means the cycle never ends.
                        rawcur = 0;
                    }
                }
                // Each axis is the cell index divided by its count; row 1 of 4 gives y 0.25.
                renderer.material.SetTextureOffset("_MainTex", new Vector2(colcur * 1f / colcount, rawcur * 1f / rawcount));
                curtime = 0;
            }
            else
            {
                curtime += Time.deltaTime;
            }
        }

    }
}
