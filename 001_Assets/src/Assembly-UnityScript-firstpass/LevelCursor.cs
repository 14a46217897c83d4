/*
 * Draws a custom 50x50 cursor texture at the mouse in OnGUI and registers itself as the cursor of
 * the level's LevelStatus. RotateAim turns it into a spinning, pulsing aim marker centred on the
 * pointer, and StopRotation restores the plain pointer.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class LevelCursor : MonoBehaviour
{
	private GUIGroup gui;

	private Vector2 ray;

	private bool isminimized;

	public bool isrot;

	private float angleA;

	public LevelStatus level;

	private Vector2 aimoff;

	private Vector2 stdoff;

	private Vector2 tmpoff;

	private Vector2 cscale;

	public LevelCursor()
	{
		aimoff = new Vector2(25f, 25f);
		stdoff = new Vector2(7f, 5f);
		tmpoff = new Vector2(0f, 0f);
		cscale = new Vector2(1f, 1f);
	}

	public virtual void Awake()
	{
		gui = (GUIGroup)GameObject.FindObjectOfType(typeof(GUIGroup));
		if (!level)
		{
			level = (LevelStatus)GameObject.FindObjectOfType(typeof(LevelStatus));
		}
		level.cursor = this;
		tmpoff = stdoff;
	}

	public virtual void Start()
	{
		// The system cursor is hidden only while the custom one is drawn.
		if (!level.account.tglcursor)
		{
			Screen.showCursor = true;
		}
		else
		{
			Screen.showCursor = false;
		}
	}

	public virtual IEnumerator RotateAim()
	{
		isrot = true;
		tmpoff = aimoff;
		angleA = 0f;
		StartCoroutine("ScaleAim");
		while (true)
		{
			if (angleA >= 360f)
			{
				angleA -= 360f;
			}
			// 240 degrees per second, one full turn every 1.5 s.
			angleA += 240f * Time.deltaTime;
			yield return null;
		}
	}

	public virtual IEnumerator ScaleAim()
	{
		while (true)
		{
			// Scale swings between 0.8 and 1 at 0.4 per second, about 0.5 s each way.
			while (cscale.x > 0.8f)
			{
				cscale.y -= Time.deltaTime * 0.4f;
				cscale.x = cscale.y;
				yield return null;
			}
			while (cscale.x < 1f)
			{
				cscale.y += Time.deltaTime * 0.4f;
				cscale.x = cscale.y;
				yield return null;
			}
		}
	}

	public virtual void StopRotation()
	{
		// Stopping by name only halts coroutines that were started with a name string, so
		// RotateAim must be started as StartCoroutine("RotateAim") for this to end it.
		StopCoroutine("RotateAim");
		StopCoroutine("ScaleAim");
		cscale = new Vector2(1f, 1f);
		angleA = 0f;
		tmpoff = stdoff;
		isrot = false;
	}

	public virtual void OnGUI()
	{
		GUI.depth = -10;
		ray = GUIUtility.ScreenToGUIPoint(Input.mousePosition);
		ray.y = -ray.y + Screen.height;
		if (isrot)
		{
			GUIUtility.RotateAroundPivot(angleA, new Vector2(ray.x, ray.y));
			GUIUtility.ScaleAroundPivot(cscale, new Vector2(ray.x, ray.y));
		}
		if (level.account.tglcursor)
		{
			// tmpoff sets the hotspot: stdoff places it near the top-left corner, and aimoff at
			// the texture's centre, which is also the rotation pivot.
			GUI.DrawTexture(new Rect(ray.x - tmpoff.x, ray.y - tmpoff.y, 50f, 50f), gui.cursortx);
		}
	}

	public virtual void Main()
	{
	}
}
