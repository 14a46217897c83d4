/*
 * Ping-pongs the texture offset across six horizontal strips of a sheet, 0.1 seconds per step, in
 * an endless coroutine started from Awake.
 */
using System;

[Serializable]
public class ElectroGun : UnityEngine.MonoBehaviour
{
	public virtual void Awake()
	{
		StartCoroutine(Blink());
	}

	public virtual System.Collections.IEnumerator Blink()
	{
		while (true)
		{
			for (int i=0; i<6; i++)
			{
				renderer.material.mainTextureOffset=new UnityEngine.Vector2(i*0.125f, 0);
				yield return new UnityEngine.WaitForSeconds(0.1f);
			}
			// Starting at 5 repeats strip 5, so each end strip holds for two steps.
			for (int i=5; i>-1; i--)
			{
				renderer.material.mainTextureOffset=new UnityEngine.Vector2(i*0.125f, 0);
				yield return new UnityEngine.WaitForSeconds(0.1f);
			}
			yield return null;
		}
	}
}
