using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Kid : MonoBehaviour {

	private float offsetX = 0.0f;
	private float offsetY = 0.0f;
	
	public Texture2D[] Tx;
	
	public virtual void Awake()					//Call co-routine 
	{
		StartCoroutine("WaitLoop");	
	}

	public virtual void Stop()					//Stop all co-routine
	{
		// Both coroutines were started by name, which is what lets these string calls stop them.
		StopCoroutine("WaitLoop");	
		StopCoroutine("AnimationOnce");	
	}

	public virtual IEnumerator WaitLoop() 						//Pick a random texture and play its animation repeatedly	
	{	
		while(true)
		{	
			// Integer Range excludes the upper bound, so only indices 0, 1 and 2 are picked, and
			// Tx needs at least three textures.
			int rande = UnityEngine.Random.Range(0,3);
			renderer.material.mainTexture = Tx[rande];
				
			// Yielding the nested coroutine makes the loop wait for the whole animation (32
			// frames, about 2.9 s at 0.09 s each) before picking the next texture.
			yield return StartCoroutine("AnimationOnce", 0.09f);
			
			yield return null;
		}
	}
	
	public virtual IEnumerator AnimationOnce(float framespeed) 	//Play animation once and stand at last frame	
	{
		// The texture is read as a grid of 8 columns by 4 rows, so offsetX steps by 1/8 and
		// offsetY by 1/4, and row 3 (offset 0.75) is shown first.
		offsetY = 3*0.25f;
		offsetX = 0;	
		renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
			
		for(int k=3;k>-1;k--)
		{	
			offsetY = k*0.25f;	
				
			for(int i=0;i<8;i++)
			{
				yield return new WaitForSeconds(framespeed);
				offsetX = i*0.125f;	
						
				renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
			}
		}
	}

	public virtual IEnumerator AnimationLoop() 					//Play animation continuously	
	{	
		while(true)
		{	
			for(int k=3;k>-1;k--)
			{	
				offsetY = k*0.25f;	
				
				for(int i=0;i<8;i++)
				{
					// Each frame is held for a fixed 0.11 s.
					yield return new WaitForSeconds(0.11f);
					offsetX = i*0.125f;	
						
					renderer.material.mainTextureOffset = new Vector2(offsetX,offsetY);
				}
			}
			yield return null;
		}
	}

	public virtual void Main (){}
}
