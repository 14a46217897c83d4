/*
 * Picks Tx[0] or Tx[1] at random, then plays one 32-frame pass over an 8-by-4 sheet grid before
 * picking again. Stop halts both the loop and the pass that is running.
 */
using System;
using System.Collections;

[Serializable]
public class Hatch : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D[] Tx;
	private float offsetX;
	private float offsetY;
	private byte rande;

	public virtual void Start()
	{
		StartCoroutine("WaitLoop");
	}

	public virtual IEnumerator WaitLoop()
	{
		while (true)
		{
			// With int arguments Range excludes 2, so the result is 0 or 1.
			rande = (byte)UnityEngine.Random.Range(0, 2);
			renderer.material.mainTexture=Tx[rande];
			yield return StartCoroutine("AnimationOnce", 0.1f);
			yield return null;
		}
	}

	public virtual void Stop()
	{
		// Stopping by name works because both coroutines were started by name.
		StopCoroutine("WaitLoop");
		StopCoroutine("AnimationOnce");
	}

	public virtual IEnumerator AnimationLoop(float framespeed)
	{
		// Unlike the single pass, this loop always uses Tx[2] and does not reset the offset first.
		renderer.material.mainTexture=Tx[2];
		while (true)
		{
			for (int i=3; i>-1; i--)
			{
				offsetY=i*0.25f;
				for (int j=0; j<8; j++)
				{
					yield return new UnityEngine.WaitForSeconds(framespeed);
					offsetX=j*0.125f;
					renderer.material.mainTextureOffset=new UnityEngine.Vector2(offsetX, offsetY);
				}
			}
			yield return null;

		}
	}

	public virtual IEnumerator AnimationOnce(float framespeed)
	{
		// Sets the first cell at once, so the new texture isn't shown at the last pass's offset
		// during the first wait.
		offsetY=0.75f;
		offsetX=0;
		renderer.material.mainTextureOffset=new UnityEngine.Vector2(offsetX, offsetY);
		for (int i=3; i>-1; i--)
		{
			offsetY=i*0.25f;
			for (int j=0; j<8; j++)
			{
				yield return new UnityEngine.WaitForSeconds(framespeed);
				offsetX=j*0.125f;
				renderer.material.mainTextureOffset=new UnityEngine.Vector2(offsetX, offsetY);
			}
		}
	}
}
