/*
 * Animates a sprite sheet by stepping this object's material texture offset through a grid of
 * frames on a timer. Awake sets the grid size, frame step and delay from id, and for id 0 starts
 * Blink, which loops forever. With playOnce set, Blink hides the renderer after one pass and ends.
 */
using System;
using UnityEngine;

[Serializable]
public class Addon : MonoBehaviour
{
    private float offsetX;

    private float offsetY;

    public int id;

    private bool playOnce;

    private int oymax;

    private int oxmax;

    private float frameoffsetx;

    private float frameoffsety;

    private float timedelay;

    public Addon()
    {
    }

    public virtual void Awake()
    {
        if (id == 0)
        {
            oymax = 1;
            oxmax = 4;
            frameoffsetx = 0.25f;
            frameoffsety = 0.5f;
            timedelay = 0.07f;
            StartCoroutine(Blink());
        }
        else if (id == 1)
        {
            oymax = 1;
            oxmax = 8;
            frameoffsetx = 0.125f;
            frameoffsety = 0.5f;
            timedelay = 0.07f;
            playOnce = true;
        }
    }

    public virtual System.Collections.IEnumerator Blink()
    {
        for (; ; )
        {
            // Rows run from oymax down to 0, so oymax 1 gives two rows: offsetY is 0.5, then 0.
            for (var oy = oymax; oy > -1; oy--)
            {
                offsetY = oy * frameoffsety;
                for (var ox = 0; ox < oxmax; ox++)
                {
                    // The wait comes before each frame is shown, so for id 0 one pass takes 8 ×
                    // 0.07 = 0.56 s.
                    yield return new WaitForSeconds(timedelay);
                    offsetX = ox * frameoffsetx;
                    this.renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
                }
            }
            if (playOnce)
            {
                this.renderer.enabled = false;
                yield break;
            }
            yield return null;
        }
    }
}
