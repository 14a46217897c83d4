using UnityEngine;
using System.Collections;

public class Blob : MonoBehaviour {
	
	private float offsetY;
	private float offsetX;
	private float framespeed = 0.05f;
 	private float frameoffset = 0.25f;
	
	public  IEnumerator AnimationLoop()
	{
		while (true)
		{
			// Rows count down 3 to 0 while columns count up, stepping offsets by 0.25 over a 4x4
			// sheet: 16 frames, one per 0.05 s.
			for(int i = 3; i>-1; i--)
			{
				offsetY = i * frameoffset;
				for(int j = 0; j<4; j++)
				{
					yield return new WaitForSeconds (framespeed);
					offsetX = j * frameoffset+0.0f ;       			    //Change UV
					renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
				}
			}
			yield return null;	
		}   	
	}

	public IEnumerator Arise()
	{
		Color clr = renderer.material.color;
		clr.a=0;
		renderer.material.color = clr;
		// Ten steps of 0.1 raise alpha from 0 to about 1 in roughly 0.2 s.
		for (int i =0; i<10;i++)
		{
		clr = renderer.material.color;
		clr.a +=0.1f;	
		renderer.material.color = clr;
		yield return new WaitForSeconds(0.02f);
		}
		
	}
	public IEnumerator Dissapear()
	{
		
		
		// Alpha is not reset first, so it falls 1.0 from whatever it currently is.
		for (int i =0; i<10;i++)
		{
		Color clr = renderer.material.color;
		clr.a -=0.1f;	
		renderer.material.color = clr;
		yield return new WaitForSeconds(0.02f);
	}
		
	}
}
