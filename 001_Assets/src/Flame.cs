/*
 * Steps the texture offset through a 4-by-2 grid of sheet cells every 0.1 seconds, forever.
 */
using System;
using System.Collections;

[Serializable]
public class Flame : UnityEngine.MonoBehaviour
{
	private float offsetX;
	private float offsetY;

	public virtual IEnumerator AnimationLoop()
	{
		while (true)
		{
			// Row i=1 plays first with offsetY 0.5, then offsetY 0; x runs 0, 0.25, 0.5, 0.75.
			for (int i=1; i>-1; i--)
			{
				offsetY=i*0.5f;
				for (int j=0; j<4; j++)
				{
					yield return new UnityEngine.WaitForSeconds(0.1f);
					offsetX=j*0.25f;
					renderer.material.mainTextureOffset=new UnityEngine.Vector2(offsetX, offsetY);
				}
			}
			yield return null;
		}
	}
}
