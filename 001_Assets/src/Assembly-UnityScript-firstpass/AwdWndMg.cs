/*
 * Shows an award popup. On creation it loads the icon texture and caption at index id and plays a
 * sound, and Start fades the icon, caption and window in over 50 frames. The OK button sits at the
 * screen point of btpos. Pressing it sets Time.timeScale to 1 and runs Kill, which fades
 * everything out over 50 frames and destroys the object.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AwdWndMg : MonoBehaviour
{
	public Transform txt;

	public Transform ico;

	public Transform btpos;

	public Texture2D[] txs;

	/// <summary>
	/// Static, so every popup shares it; it must have an entry at index id before Awake runs.
	/// </summary>
	public static string[] txts;

	public Texture2D txbtOk;

	private Vector3 pos;

	public GUISkin BrefingSkin;

	public byte id;

	private Color GClr;

	private bool isrdy;

	public AudioClip AppSnd;

	private TTrdg account;

	public AwdWndMg()
	{
		GClr = new Color(1f, 1f, 1f, 0f);
		isrdy = true;
	}

	public virtual void Awake()
	{
		account = (TTrdg)UnityEngine.Object.FindObjectOfType(typeof(TTrdg));
		audio.volume = account.sndvol;
		audio.PlayOneShot(AppSnd);
		ico.renderer.material.mainTexture = txs[id];
		RuntimeServices.SetProperty(txt.GetComponent(typeof(TextMesh)), "text", txts[id]);
		Color color = txt.renderer.material.color;
		// The caption starts fully transparent, so fifty steps of 0.02 in Start bring it to full
		// opacity.
		color.a = 0f;
		txt.renderer.material.color = color;
		pos = Camera.main.WorldToScreenPoint(btpos.position);
		// Screen points have y pointing up and OnGUI has y pointing down, so the value is flipped
		// against the screen height.
		pos.y = Screen.height - pos.y;
	}

	public virtual IEnumerator Start()
	{
		isrdy = true;
		ico.renderer.enabled = true;
		txt.renderer.enabled = true;
		renderer.enabled = true;
		for (int _ = 0; _ <= 49; _++)
		{
			Color icoclr = ico.renderer.material.color;
			icoclr.a += 0.02f;
			ico.renderer.material.color = icoclr;
			Color txtclr = txt.renderer.material.color;
			txtclr.a += 0.02f;
			txt.renderer.material.color = txtclr;
			Color wndclr = renderer.material.color;
			wndclr.a += 0.02f;
			renderer.material.color = wndclr;
			GClr.a += 0.02f;
			yield return null;
		}
	}

	public virtual IEnumerator Kill()
	{
		// Clearing isrdy hides the button at once, so it cannot start a second Kill during the
		// fade-out.
		isrdy = false;
		for (int _ = 0; _ <= 49; _++)
		{
			Color icoclr = ico.renderer.material.color;
			icoclr.a -= 0.02f;
			ico.renderer.material.color = icoclr;
			Color txtclr = txt.renderer.material.color;
			txtclr.a -= 0.02f;
			txt.renderer.material.color = txtclr;
			Color wndclr = renderer.material.color;
			wndclr.a -= 0.02f;
			renderer.material.color = wndclr;
			GClr.a -= 0.02f;
			yield return null;
		}
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnGUI()
	{
		GUI.depth = 11;
		GUI.skin = BrefingSkin;
		if (isrdy)
		{
			// A 180x80 rect centred horizontally on pos.x, with its top edge at pos.y.
			if (GUI.Button(new Rect(pos.x - 90f, pos.y, 180f, 80f), string.Empty))
			{
				audio.Play();
				Time.timeScale = 1f;
				StartCoroutine(Kill());
			}
			GUI.DrawTexture(new Rect(pos.x - 90f, pos.y, 180f, 80f), txbtOk);
		}
	}

	public virtual void Main()
	{
	}
}
