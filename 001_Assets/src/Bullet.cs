/*
 * Ammo object that fades in, pulses in size and sways sideways, and can be clicked only after
 * Growth finishes. A click while the level has nothing loaded moves it onto the catapult, marks
 * the catapult as carrying it with a shot count and triple-shot flag, and starts aim rotation.
 * Releasing the button then marks the catapult as loaded.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Bullet : MonoBehaviour {
	public Renderer shd;
	/// <summary>
	/// Starts true, so clicks are ignored until Growth sets it false.
	/// </summary>
	private bool isBlocked = true;
	private LevelStatus level;
	public Texture2D[] tx;
	private float oldx;
	private float coeff;

	public virtual void Awake () {
		level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
		audio.volume = level.account.sndvol;
		// Gadget slot 7 picks the texture here and also turns on triple-shot in OnMouseOver.
		if (level.account.GadjetsAv[7]) {
			renderer.material.mainTexture = tx[1];
		} else {
			renderer.material.mainTexture = tx[0];
		}
	}

	public virtual void OnMouseOver () {
		if ((Input.GetButtonDown("Fire1") && !level.isCtpld) && !isBlocked) {
			isBlocked = true;
			// Swim has to stop first, or it would keep overwriting x after the move below.
			StopCoroutine("Swim");
			Vector3 posX = transform.position; posX.x = -93.8f; transform.position = posX;
			Vector3 posZ =transform.position; posZ.z = 217.6f; transform.position = posZ;
			shd.enabled = false;
			Vector3 posY = transform.position; posY.y = level.catapult.shothight; transform.position = posY;
			level.catapult.cargoobject = gameObject;
			// Waits for the release of this same click before marking the catapult loaded.
			StartCoroutine(RetDel());
			level.isCtpld = true;
			level.gui.cursortx = level.gui.cursor5tx;
			
			level.catapult.isBulletCargo = true;
			
			level.catapult.ShotsCount = level.catapult.BulletShotTimes;
			if (level.account.GadjetsAv[7]) level.catapult.isTrippleShot = true; else level.catapult.isTrippleShot = false;
			level.cursor.StartCoroutine("RotateAim");
		}
	}


	public virtual IEnumerator RetDel () {
		while (true) {
			if (Input.GetButtonUp("Fire1")) {
				((BuildingCatapult)level.catapult.GetComponent(typeof(BuildingCatapult))).isLoaded = true;
				break;
			}
			yield return null;
		}
	}

	public virtual IEnumerator Growth () {
		// With an original scale of 1, it drops to 0.1, grows at 2.5 per second to 1.2, then
		// shrinks back to exactly 1.
		Vector3 ss = transform.localScale/10;
		transform.localScale = ss;
		while (true) {
			if (transform.localScale.x < ss.x*12) transform.localScale += ss*25*Time.deltaTime;
			else {transform.localScale = ss*12;break;}
			yield return null;
		}
		while (true) {
			if (transform.localScale.x > ss.x*10) transform.localScale -= ss*25*Time.deltaTime;
			else {transform.localScale = ss*10;isBlocked = false;break;}
			yield return null;
		}
	}

	public virtual IEnumerator Swim () {
		oldx = transform.position.x;
		coeff = Random.Range(0, 90.0f);
		while (true) {
			// Sways 1.3 units either side of the start x, and the random phase keeps bullets out
			// of step.
			Vector3 position = transform.position; position.x = oldx + Mathf.Sin(Time.time + coeff)*1.3f; transform.position = position;
			yield return null;
		}
	}

	public virtual IEnumerator Appear () {
		renderer.material.color = new Color(1f, 1f, 1f, 0f);
		while (true) {
			if (renderer.material.color.a < 1.0f) {
				Color color = renderer.material.color;
				// Alpha rises by 1 per second, so it is fully opaque after about one second.
				color.a = renderer.material.color.a + Time.deltaTime * 1f;
				renderer.material.color = color;
				yield return null;
			} else yield break;
		}
	}
}
