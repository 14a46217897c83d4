/*
 * Plays a cutscene of pictures and captions chosen by account.lastlevel, then loads MapScreen.
 * Level 5 shows two captions, level 6 five panels, and any other level a single panel. Each panel
 * fades in through Appear, waits for a click, Return or about three seconds, then fades out. Start
 * runs alongside and lets Escape or Space skip: it sets can, fades out and loads the map
 * asynchronously. OnGUI draws the current Tx centred at scalefactor and tints both picture and
 * caption with the fade colour gcolor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ComicsScreen : MonoBehaviour
{
	public GUIText gtext;

	public string[] Messages5;

	public string[] Messages6;

	public string[] MessagesLast;

	public Texture2D[] Pictures;

	private float scalefactor;

	private Color gcolor;

	public Texture2D Tx;

	public string[] tmpstr;

	private float accum;

	/// <summary>
	/// Seconds a panel stays up with no input before it advances.
	/// </summary>
	private float accumval;

	/// <summary>
	/// Set once the player skips. It cuts short a running fade-in, and after that the panel wait
	/// loops end only by timeout.
	/// </summary>
	private bool can;

	private TTrdg account;

	private LocLang LL;

	private SharedWindows shrdwnd;

	public ComicsScreen()
	{
		gcolor = new Color(1f, 1f, 1f, 0f);
		accumval = 3f;
	}

	public virtual void Awake()
	{
		account = (TTrdg)UnityEngine.Object.FindObjectOfType(typeof(TTrdg));
		shrdwnd = (SharedWindows)UnityEngine.Object.FindObjectOfType(typeof(SharedWindows));
		ComixPos();
		if (account.lastlevel == 5)
		{
			StartCoroutine(Comics5());
		}
		else if (account.lastlevel == 6)
		{
			StartCoroutine(Comics6());
		}
		else
		{
			StartCoroutine(ComicsLast());
		}
	}

	/// <summary>
	/// Fullscreen scales pictures by the current resolution height, e.g. 1080 * 1.2 / 1200 = 1.08;
	/// windowed mode uses 0.75. The caption is then placed in viewport space 10 px below the
	/// picture's bottom edge. With a 600 px camera, a 400 px picture and 0.75 this gives 1 - (300 +
	/// 150 + 10) / 600 ≈ 0.23.
	/// </summary>
	public virtual void ComixPos()
	{
		if (account.tglfullscr)
		{
			scalefactor = account.curres.height * 1.2f / 1200f;
		}
		else
		{
			scalefactor = 0.75f;
		}
		Vector3 position = gtext.transform.position;
		position.y = 1f - (0.5f * Camera.main.pixelHeight + Tx.height * scalefactor * 0.5f + 10f) / Camera.main.pixelHeight;
		gtext.transform.position = position;
	}

	public virtual IEnumerator Start()
	{
		// Skip keys are ignored for the first 0.3 s of the scene.
		yield return new WaitForSeconds(0.3f);
		while (true)
		{
			if (!SysInter.iswndmdtgl && (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Space)))
			{
				can = true;
				yield return StartCoroutine(Appear(false));
				Application.LoadLevelAsync("MapScreen");
				break;
			}
			yield return null;
		}
	}

	public virtual IEnumerator Comics5()
	{
		Tx = Pictures[0];
		gtext.text = Messages5[0];
		yield return StartCoroutine(Appear(true));
		yield return new WaitForSeconds(1f);
		accum = 0f;
		while (true)
		{
			// Exits when Fire1 or Return is pressed while no modal window is open and no skip is
			// under way, or once accum reaches accumval.
			if (!((!Input.GetButtonDown("Fire1") && !Input.GetKey(KeyCode.Return)) || SysInter.iswndmdtgl || can) || !(accum < accumval))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		yield return StartCoroutine(Appear(false));
		// Tx is left unchanged, so the second caption reuses Pictures[0].
		gtext.text = Messages5[1];
		yield return StartCoroutine(Appear(true));
		accum = 0f;
		while (true)
		{
			if (!((!Input.GetButtonDown("Fire1") && !Input.GetKey(KeyCode.Return)) || SysInter.iswndmdtgl || can) || !(accum < accumval))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		yield return StartCoroutine(Appear(false));
		if (shrdwnd.exwnd)
		{
			shrdwnd.exwnd = false;
		}
		Application.LoadLevel("MapScreen");
	}

	public virtual IEnumerator Comics6()
	{
		Tx = Pictures[1];
		gtext.text = Messages6[0];
		yield return StartCoroutine(Appear(true));
		yield return new WaitForSeconds(1f);
		accum = 0f;
		while (true)
		{
			if (!((!Input.GetButtonDown("Fire1") && !Input.GetKey(KeyCode.Return)) || SysInter.iswndmdtgl || can) || !(accum < accumval))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		yield return StartCoroutine(Appear(false));
		Tx = Pictures[2];
		gtext.text = Messages6[1];
		yield return StartCoroutine(Appear(true));
		accum = 0f;
		while (true)
		{
			if (!((!Input.GetButtonDown("Fire1") && !Input.GetKey(KeyCode.Return)) || SysInter.iswndmdtgl || can) || !(accum < accumval))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		yield return StartCoroutine(Appear(false));
		Tx = Pictures[3];
		gtext.text = Messages6[2];
		yield return StartCoroutine(Appear(true));
		accum = 0f;
		while (true)
		{
			if (!((!Input.GetButtonDown("Fire1") && !Input.GetKey(KeyCode.Return)) || SysInter.iswndmdtgl || can) || !(accum < accumval))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		yield return StartCoroutine(Appear(false));
		Tx = Pictures[4];
		gtext.text = Messages6[3];
		yield return StartCoroutine(Appear(true));
		accum = 0f;
		while (true)
		{
			if (!((!Input.GetButtonDown("Fire1") && !Input.GetKey(KeyCode.Return)) || SysInter.iswndmdtgl || can) || !(accum < accumval))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		yield return StartCoroutine(Appear(false));
		Tx = Pictures[5];
		gtext.text = Messages6[4];
		yield return StartCoroutine(Appear(true));
		accum = 0f;
		while (true)
		{
			if (!((!Input.GetButtonDown("Fire1") && !Input.GetKey(KeyCode.Return)) || SysInter.iswndmdtgl || can) || !(accum < accumval))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		yield return StartCoroutine(Appear(false));
		if (shrdwnd.exwnd)
		{
			shrdwnd.exwnd = false;
		}
		Application.LoadLevel("MapScreen");
	}

	public virtual IEnumerator ComicsLast()
	{
		Tx = Pictures[6];
		gtext.text = MessagesLast[0];
		yield return StartCoroutine(Appear(true));
		yield return new WaitForSeconds(1f);
		accum = 0f;
		while (true)
		{
			if (!((!Input.GetButtonDown("Fire1") && !Input.GetKey(KeyCode.Return)) || SysInter.iswndmdtgl || can) || !(accum < accumval))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		yield return StartCoroutine(Appear(false));
		if (shrdwnd.exwnd)
		{
			shrdwnd.exwnd = false;
		}
		Application.LoadLevel("MapScreen");
	}

	/// <summary>
	/// Moves gcolor alpha at 0.7 per second, so a full fade takes about 1.4 s. Passing true fades
	/// in and stops early once can is set; passing false always fades out to 0. Fading in first
	/// re-places the caption under the current Tx, whose height may differ from the one ComixPos
	/// used.
	/// </summary>
	public virtual IEnumerator Appear(bool @is)
	{
		if (@is)
		{
			Vector3 position = gtext.transform.position;
			position.y = 1f - (0.5f * Camera.main.pixelHeight + Tx.height * scalefactor * 0.5f + 10f) / Camera.main.pixelHeight;
			gtext.transform.position = position;
			while (true)
			{
				// Clamps the last frame's overshoot to exactly 1.
				if (!(gcolor.a < 1f))
				{
					gcolor.a = 1f;
					yield break;
				}
				if (!can)
				{
					gcolor.a += 0.7f * Time.deltaTime;
					yield return null;
					continue;
				}
				yield break;
			}
		}
		while (true)
		{
			if (!(gcolor.a > 0f))
			{
				gcolor.a = 0f;
				yield break;
			}
			gcolor.a -= 0.7f * Time.deltaTime;
			yield return null;
		}
	}

	public virtual void OnGUI()
	{
		gtext.material.color = gcolor;
		GUI.color = gcolor;
		// The rect is centred on screen and sized to Tx times scalefactor; GUI.color carries the
		// fade alpha.
		GUI.DrawTexture(new Rect(0.5f * Screen.width - Tx.width * scalefactor * 0.5f, 0.5f * Screen.height - Tx.height * scalefactor * 0.5f, Tx.width * scalefactor, Tx.height * scalefactor), Tx);
	}

	public virtual void Main()
	{
	}
}
