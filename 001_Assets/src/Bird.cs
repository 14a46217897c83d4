/*
 * Animates a bird sprite flying back and forth along the z axis. Awake starts two coroutines that
 * run together: one steps the texture offset through a sheet of 4 columns and 2 rows, and one
 * moves the bird. Flight alternates between FlyRight and FlyLeft. Each one sets the scale and the
 * column base moffset that the animation loop reads, then hands over to the other once it passes a
 * random z turn point.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bird : MonoBehaviour
{
    private float offsetY;
    private float offsetX;
    private float moffset;

    private float flyspeed;

    public Bird()
    {
        flyspeed = 40f;
    }

    // Use this for initialization
    public virtual void Awake()
    {
        // The string form is used so that FlyRight and FlyLeft can stop and restart each other by
        // name.
        StartCoroutine("FlyRight");
        StartCoroutine_Auto(AnimationLoop());
    }
	
	public virtual IEnumerator AnimationLoop() {
        while (true)
        {
        	int i = 1;
	        // Row offset goes 0.5 then 0, and each row shows 4 frames at 0.05 s, so one full cycle
	        // takes 0.4 s.
	        while (i>-1) {
                offsetY = i*(0.5f);//одна 2-я
	            int j = 0;
	            while (j<4) {
		            yield return new WaitForSeconds(0.05f);
                    // With moffset 0.25 and j = 2, offsetX = 0.75. When the scale is negative,
                    // this offset reads the mirrored frame.
                    offsetX = j * 0.25f + moffset;//одна 4-я
                    renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
                    j++;
                }
                i--;
            }
            yield return null;
        }
    }

    public virtual IEnumerator FlyRight()
    {
        renderer.material.mainTextureScale = new Vector2(0.25f, 0.5f);
        moffset = 0; //одна 4-я
        // The turn point is drawn between -330 and -420. The bird moves toward it at flyspeed (40)
        // units per second.
        float dest = UnityEngine.Random.Range(-330, -420);
        while (true)
        {
            if (transform.position.z < dest)
            {
                StopCoroutine("FlyRight");
                StartCoroutine("FlyLeft");
                yield break;
            }
            transform.position = new Vector3( transform.position.x,transform.position.y,
                                                             transform.position.z - flyspeed * Time.deltaTime);
            yield return null;
        }
    }

    public virtual IEnumerator FlyLeft()
    {
        // The negative x scale flips the sprite to face the other way.
        renderer.material.mainTextureScale = new Vector2(-0.25f, 0.5f);
        moffset = 0.25f; //одна 4-я
        float dest = UnityEngine.Random.Range(330, 420);
        while (true)
        {
            if (transform.position.z > dest)
            {
                StopCoroutine("FlyLeft");
                StartCoroutine("FlyRight");
                yield break;
            }
            transform.position = new Vector3(transform.position.x, transform.position.y,
                                                 transform.position.z + flyspeed * Time.deltaTime);
            yield return null;
        }
    }

}
