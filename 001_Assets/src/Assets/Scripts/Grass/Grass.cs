/*
 * Sets up a grass patch drawn from a 4x4 frame sheet. Awake randomizes the texture, mirroring and
 * tint, then reports the patch to the shared LevelStatus. Grow plays the sixteen frames once, and
 * only afterwards does UpdateGrass show frame number ammount or remove the patch.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Grass : MonoBehaviour
{

	public Texture2D Tx1;

	public Texture2D Tx2;

	public int ammount = 16;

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

	public static TerraPoolRes res;

	public static LevelStatus level;

	public virtual void Awake()
	{
		if (!res)
		{
			res = (TerraPoolRes)UnityEngine.Object.FindObjectOfType(typeof(TerraPoolRes));
		}
		if (!level)
		{
			level = (LevelStatus)UnityEngine.Object.FindObjectOfType(typeof(LevelStatus));
		}
		x = UnityEngine.Random.Range(0, 9);
		// Integer Range excludes 9, giving 0 to 8, so Tx2 is picked about one time in nine.
		if (x == 1)
		{
			renderer.material.mainTexture = Tx2;
		}
		else
		{
			renderer.material.mainTexture = Tx1;
		}
		x = UnityEngine.Random.Range(0, 2);
		if (x == 1)
		{
			// Negative X scale mirrors the frame; moffset 0.25 shifts offsets so column 0 samples
			// U from 0.25 down to 0, one whole cell.
			renderer.material.mainTextureScale = new Vector2(0f - frameoffset, frameoffset);
			moffset = frameoffset;
		}
		else
		{
			renderer.material.mainTextureScale = new Vector2(frameoffset, frameoffset);
			moffset = 0f;
		}
		switch (checked((byte)UnityEngine.Random.Range(0, 4)))
		{
		case 0:
		{
			Color color = renderer.material.color;
			color.r = 0.65f;
			renderer.material.color = color;
			break;
		}
		case 1:
		{
			Color color = renderer.material.color;
			color.b = 0.4f;
			renderer.material.color = color;
			break;
		}
		case 2:
		{
			Color color = renderer.material.color;
			color.g = 0.89f;
			renderer.material.color = color;
			break;
		}
		}
		level.UpdateGrass();
		level.tforminglv1 += 1f;
		level.tforminglv1 = Mathf.Clamp(level.tforminglv1, 0f, level.tforminglv1max);
		if (!level.tformingGoal)
		{
			level.gui.StartCoroutine(level.gui.BlinkColor());
			level.StartCoroutine(level.FlowersFly());
		}
		level.UpdateTforming();
	}

	public virtual void Start()
	{
		StartCoroutine(Grow());
	}

	public virtual void UpdateGrass()
	{
		// Grow shares the i and j fields, so frames are chosen only after it finishes and clears
		// isGrowth.
		if (!isGrowth)
		{
			if (ammount <= 0)
			{
				// Destroy takes effect after the current frame, so the tag is changed before the
				// level updates.
				gameObject.tag = "Null";
				level.UpdateGrass();
				UnityEngine.Object.Destroy(gameObject);
				return;
			}
			counter = 0;
			i = 3;
			// Counts cells from the top row, left to right, up to ammount; e.g. ammount 6 stops at
			// i=2, j=1, giving offset (0.25+moffset, 0.5). Values above 16 keep the last cell.
			while (i > -1)
			{
				offsetY = (float)i * frameoffset;
				j = 0;
				while (j < 4)
				{
					counter++;
					offsetX = (float)j * frameoffset + moffset;
					if (counter == ammount)
					{
						break;
					}
					j++;
				}
				if (counter == ammount)
				{
					break;
				}
				i--;
			}
			renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
		}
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
		isGrowth = false;
	}

	public virtual void Main()
	{
	}
}
