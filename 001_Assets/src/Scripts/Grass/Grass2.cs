/*
 * Plays a one-shot grass effect: Start randomly mirrors the 4x4 frame sheet, then runs two
 * coroutines side by side. Grow steps through all sixteen frames every 0.02 s, fades the material
 * out and destroys the object, while SetGrass spawns a single Grassprefab offset from it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Grass2 : MonoBehaviour
{

	public GameObject Grassprefab;

	public int ammount = 16;

	private float coloroffset = 1f;

	private int grasscount = 1;

	private float frameoffset = 0.25f;

	private float offsetX;

	private float offsetY;

	private float moffset;

	private int counter;

	private bool isGrowth = true;

	private float growthspeed = 0.03f;

	private int x;

	private int i;

	private int j;

	private TerraPoolRes res;

	private LevelStatus level;

	public virtual void Awake()
	{
		// Each instance looks up its own references, and a missing one is only logged.
		res = (TerraPoolRes)UnityEngine.Object.FindObjectOfType(typeof(TerraPoolRes));
		if (!res)
		{
			print("No Link To TerraPoolRes");
		}
		level = (LevelStatus)UnityEngine.Object.FindObjectOfType(typeof(LevelStatus));
		if (!level)
		{
			print("No Link To Level");
		}
	}

	public virtual void Start()
	{
		x = UnityEngine.Random.Range(0, 2);
		if (x == 1)
		{
			renderer.material.mainTextureScale = new Vector2(0f - frameoffset, frameoffset);
			moffset = frameoffset;
		}
		else
		{
			renderer.material.mainTextureScale = new Vector2(frameoffset, frameoffset);
			moffset = 0f;
		}
		StartCoroutine(SetGrass());
		StartCoroutine(Grow());
	}

	public virtual IEnumerator Grow()
	{
		i = 3;
		while (i > -1)
		{
			offsetY = (float)i * frameoffset;
			j = 0;
			while (j < 4)
			{
				yield return new WaitForSeconds(0.02f);
				offsetX = (float)j * frameoffset + moffset;
				renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
				j++;
			}
			i--;
		}
		i = 0;
		// Eleven steps of 0.1 take alpha from 1 to about -0.1 before the object is destroyed.
		while (i < 11)
		{
			coloroffset -= 0.1f;
			renderer.material.color = new Color(1f, 1f, 1f, coloroffset);
			yield return new WaitForSeconds(0.03f);
			i++;
		}
		UnityEngine.Object.Destroy(transform.gameObject);
	}

	public virtual IEnumerator SetGrass()
	{
		yield return new WaitForSeconds(0.2f);
		Vector3 pos = transform.position;
		pos.y += 1.5f;
		// Spawns 15 units right and 1.5 up after 0.2 s, while Grow is still playing frames.
		pos.x += 15;
		UnityEngine.Object.Instantiate(Grassprefab, pos, Grassprefab.transform.rotation);
	}

	public virtual void Main()
	{
	}
}
