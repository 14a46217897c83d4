/*
 * Shows the first three textures of Tx in turn, 0.08 seconds each, forever. Tx needs at least
 * three entries.
 */
using System;

[Serializable]
public class Fan : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D[] Tx;
	
	public virtual void Awake()
	{
		StartCoroutine(Roll());
	}

	public virtual System.Collections.IEnumerator Roll()
	{
		while (true)
		{
			for (int i=0; i<3; i++)
			{
				renderer.material.mainTexture = Tx[i];
				yield return new UnityEngine.WaitForSeconds(0.08f);
			}
			yield return null;
		}
	}
}
