/*
 * Clickable animated sprite that costs level.twirlprice. Hovering shows a price hint through
 * OnGUI. A click deducts the price, adds one to level.ResCount[24], updates goals, floats a
 * "-price" text, and fades the object out before destroying it. With isblocker set, its particle
 * emitters start once the renderer is enabled, and buying may reveal the TableBy with the same id.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Twirl : MonoBehaviour {
	private bool isPressed;
	public int id;
	public bool isblocker;
	private float offsetY;
	private float offsetX;
	public bool hint;
	private Vector3 pos;
	public Transform txt;
	public ParticleEmitter[] prt;
	private LevelStatus level;
		
	public virtual void Awake () {
		level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
		StartCoroutine(AnimationLoop());
		if (isblocker) StartCoroutine(WaitForRender());
	}

	public virtual void Start () {
		audio.volume = level.account.sndvol;
	}

	public virtual IEnumerator WaitForRender () {
		while (true) {
			if (renderer.enabled) {
				prt[0].emit = prt[1].emit = true;
				break;
			}
			yield return null;
		}
	}

	public virtual void OnMouseOver () {
		// isPressed keeps the purchase to a single click until Dissapear destroys the object.
		if (Input.GetButtonDown("Fire1") && (!isPressed && !level.gui.isGUI) && !level.isCtpld) {
			if (level.credits >= level.twirlprice) {
				isPressed = true;
				hint = false;
				level.credits -= level.twirlprice;
				StartCoroutine(Byed());
				level.ResCount[24] += 1;
				level.UpdateGoals();
				// The table is shown only when BAvail holds 1 at this id.
				if (isblocker && level.BAvail[id] == 1) {
					TableBy table = (TableBy)level.tables[id].GetComponent(typeof(TableBy));
					table.StartCoroutine(table.Appear());
				}
				StartCoroutine(Dissapear());
			} else {
				level.gui.StartCoroutine(level.gui.NenMnMessage());
				level.gui.StartCoroutine(level.gui.CreditsBlink(false));
			}
		}
	}

	public virtual void OnMouseEnter () {
		if (!hint && !isPressed) {
			hint = true;
			pos = Camera.main.WorldToScreenPoint(transform.position);
			// Screen-space y counts up from the bottom while GUI rects count from the top, so it
			// is flipped; the position is captured on entry and not tracked afterwards.
			pos.y = Screen.height-pos.y;
		}
	}
	public virtual void OnMouseExit () {
		hint = false;
	}
	public virtual void OnGUI () {
		GUI.skin = level.gui.GzSkin;
		GUI.depth = 11;
		if (hint) {
			GUI.DrawTexture(new Rect(pos.x-40, pos.y-15, 80f, 35f), level.gui.hinttx, ScaleMode.StretchToFill, true, 0);
			level.gui.Zeichnungsnummer(new Rect(pos.x-40, pos.y-15, 80f, 30f), "" + "$"+level.twirlprice, new Vector2(12f,24f), level.gui.ZahlFrb);
		}
	}

	public virtual IEnumerator Dissapear () {
		yield return StartCoroutine(Dissapear2(0f));
		Destroy(gameObject);
	}

	public virtual IEnumerator AnimationLoop () {
		// sty is -1 to 4. At -1 the first pass is skipped; otherwise playback starts at a random
		// frame of the 5 by 5 sheet, so copies do not animate in step. Each frame lasts 0.03 s, so
		// a 25-frame cycle takes about 0.75 s.
		int sty = Random.Range(-1, 5);
		int stx = Random.Range(0, 5);
		for (int i = sty; i > -1; i--) {
			offsetY = (float)i/5f;
			for (int j = stx; j < 5; j++) {
				yield return new WaitForSeconds(0.03f);
				offsetX = (float)j/5f;
				renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
			}
			stx = 0;
		}
		for (;;) {
			for (int i = 4; i > -1; i--) {
				offsetY = (float)i/5f;
				for (int j = 0; j < 5; j++) {
					yield return new WaitForSeconds(0.03f);
					offsetX = (float)j/5f;
					renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
				}
			}
			yield return null;	
		}
	}
		
	public virtual IEnumerator Dissapear2 ( float del ) {
		prt[0].emit = prt[1].emit = false;
		yield return new WaitForSeconds(del);
		while (true) {
			// Alpha falls 0.8 per second, so from 1 the fade takes about 1.25 s; it is clamped to
			// exactly 0 at the end.
			if (renderer.material.color.a > 0) {
				Color color = renderer.material.color;
				color.a = renderer.material.color.a - Time.deltaTime * 0.8f;
				renderer.material.color = color;
				yield return null;
			}
			else {
				Color color = renderer.material.color;
				color.a = 0;
				renderer.material.color = color;
				break;	
			}
		}
	}
	public virtual IEnumerator Byed () {
		Vector3 pos = new Vector3();
		audio.PlayOneShot(level.mnyspnd);
		txt.guiText.enabled = true;
		txt.guiText.text = "-"+level.twirlprice;
		pos=Camera.main.WorldToScreenPoint(transform.position);
		// Divides by screen size because the GUIText transform position uses 0 to 1 viewport
		// units.
		pos.x/=Screen.width;pos.y/=Screen.height;
		Vector3 txtPosX = txt.position; txtPosX.x = pos.x; txt.position = txtPosX;
		Vector3 txtPosY = txt.position; txtPosY.y = pos.y; txt.position = txtPosY;
		float oldposy = pos.y;
		StartCoroutine("AppDis");
		// The text rises 0.13 units at 0.09 per second, about 1.4 s, then AppDis is stopped if
		// still running.
		while ( txt.position.y < oldposy + 0.13f) {
			Vector3 raisedPos = txt.position; raisedPos.y = txt.position.y + 0.09f*Time.deltaTime; txt.position = raisedPos;
			yield return null;
		}
		txt.guiText.enabled = false;
		StopCoroutine("AppDis");
	}
				
	public virtual IEnumerator AppDis () {
		Color color = txt.guiText.material.color;
		color.a = 0.5f;
		txt.guiText.material.color = color;
		// Alpha climbs from 0.5 to 1.2, about 0.56 s at 1.25 per second, then falls to 0 in about
		// 0.96 s.
		while ( txt.guiText.material.color.a < 1.2f) {
			Color color1 = txt.guiText.material.color;
			color1.a = txt.guiText.material.color.a + 1.25f*Time.deltaTime;
			txt.guiText.material.color = color1;
			yield return null;
		}
			while ( txt.guiText.material.color.a > 0) {
				Color color1 = txt.guiText.material.color;
				color1.a = txt.guiText.material.color.a - 1.25f*Time.deltaTime;
				txt.guiText.material.color = color1;
				yield return null;
			}
	}
}
