/*
 * Animates one item on a carousel of eight 45° slots, slot 4 at 180° being the front. MoveToPos
 * drives each move frame by frame, while Swim and BlinkCmp run beside it, and the hatch and the
 * controller's table open at the front. Static fields are shared by all items: the item count, the
 * steps of a move, the queue counter, and the Inactive flag that ActTest sets once no item is
 * moving.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class GItem : MonoBehaviour {
	/// <summary>
	/// Slot index: 1 to 7 lie on the visible arc and other values are off it; oldpos holds the slot
	/// before the current move.
	/// </summary>
	public int pos = 0;
	public bool isByed = false;
	public int oldpos = 0;
	private float oldx;
	private float oldy;
	private float oldz;
	private float angle = 0;
	private float stopangle;
	private float tangle;
	private Vector3 oldscale;
	private float tmpang = 0;
	private bool isspeedy = false;
	private float tspd;
	private float timemul = 1f;
	private bool isOpen = false;
	private byte hhtch = 8;
	private float offsetX = 0;
	private float offsetY = 0;
	private float frameoffset = 0.25f;
	private float framespeed = 0.07f;
	private int tcols = 4;
	private int trows = 4;
	public byte id = 0;
	/// <summary>
	/// Next threshold the first item (id 0) must pass during the first fan-out: 7 means 360-45*7 =
	/// 45°.
	/// </summary>
	public static byte chkps = 7;
	public static byte tmpch = 0;
	public static bool ischk = false;
	public static byte st;
	public static int length;
	public static bool isDeployed = false;
	/// <summary>
	/// True while clicks are accepted; cleared while a move or purchase runs, and set again by
	/// ActTest or Bying.
	/// </summary>
	public static bool Inactive = false;
	public static float spd = 60;
	public static float mspd = 280;
	public static float amplitude = 2f;
	public static bool isStress = false;
	private float coeff;
	public bool isMove = false;
	public Transform sdtxt;
	public bool isActive = false;
	public static MapScreen ctrl;
	public Transform[] Arts;
	/// <summary>
	/// ctrl must be assigned before any item wakes, since the texture is taken from it by id; the
	/// start position and scale become the centre of the circular motion.
	/// </summary>
	public virtual void Awake() {
		renderer.material.mainTexture = ctrl.GadjetTx[id];

		oldx = transform.position.x;
		oldy = transform.position.y;
		oldz = transform.position.z;
		tspd = spd;
		oldscale = transform.localScale;

		coeff = Random.Range(0, 90f); //смещение плавания.
		StartCoroutine("Swim");
		StartCoroutine("BlinkCmp");
	}
	public virtual void ResToDef() {
		chkps = 7;
		tmpch = 0;
		ischk = false;
		st = 0;
		length = 0;
		isDeployed = false;
		Inactive = false;
	}
	/// <summary>
	/// Moves from oldpos to pos, with increasing angle when is is true and decreasing otherwise. A
	/// slot on the arc targets 360-45*pos, so pos 4 gives 180°. Leaving the arc targets 360 or 0,
	/// and a move between two off-arc slots only records pos.
	/// </summary>
	public virtual IEnumerator MoveToPos(bool /*boolean*/ @is) {
		
		float alpha;
		int k;
		Color tmpcol;
		
		if (isOpen) this.StartCoroutine(Hatch(false));
		if (oldpos == 4) ctrl.TableBySpwn(false, System.Convert.ToByte(0));
		timemul = 6f;
		isMove = true;
		if (pos >= 1 && pos <= 7) {
			stopangle = (360 - (45 * pos));
			// Adds a full turn so the direction holds: going forward from slot 1 (315°) to slot 6
			// (90°) needs a target of 450°.
			if (@is && 1 <= oldpos && oldpos <= 3 && angle > stopangle) stopangle += 360;
			else if (!@is && 5 <= oldpos && oldpos <= 7 && angle < stopangle) stopangle -= 360;
			else if (oldpos > 7 && !@is) angle = 360;
			if (isDeployed) {
				// Queued items enter one by one: the item at slot 8 (or at length when going back)
				// leads and counts each 45° it passes in tmpch, and the items behind it wait until
				// that count exceeds 0 or 1.
				if (@is && 8 < length && 1 < st) {
					if (oldpos == 8) {
						tmpang = 45;
						ischk = true;
						tmpch = 0;
					} else if (oldpos == 9 && 1 < st) {
						while (!ischk || tmpch <= 0) yield return null;
					} else if (oldpos == 10 && 2 < st) {
						while (!ischk || tmpch <= 1) yield return null;
					}
				} else if (!@is && 8 < length && 1 < st) {
					if (oldpos == length) {
						tmpang = 315;
						ischk = true;
						tmpch = 0;
					} else if (oldpos == (length-1) && 1 < st) {
						while (!ischk || tmpch <= 0) yield return null;
					} else if (oldpos == (length-2) && 2 < st && length > 9) {
						while (!ischk || tmpch <= 1) yield return null;
					}
				}
				
				// Lists of 5, 6 or 7 items crossing from one side of the front to the other turn
				// at 120, 100 or 80; other moves in such lists use spd, and longer lists keep
				// tspd.
				if (length <= 7) if (1 <= oldpos && oldpos <= 3 && 5 <= pos && pos <= 7 && @is || 5 <= oldpos && oldpos <= 7 && 1 <= pos && pos <= 3 && !@is) if (length == 5) tspd = 120; else if (length == 6) tspd = 100; else if (length == 7) tspd = 80; else tspd = spd; else tspd = spd;
				RdyNt(false);
			}
		} else if (oldpos >= 1 && oldpos <= 7) if (@is) stopangle = 360f; else stopangle = 0;
		else {oldpos = pos; isMove = false; yield break;}
		
		while (true) {
			if (!isDeployed && angle >= (360 - (45*chkps)) && id == 0) {
				chkps--;
				ctrl.ischk = true;
			}
			if (ischk) if (@is && oldpos == 8) {
				if (angle > tmpang) {
					tmpang += 45;
					tmpch++;
				}
			} else if (!@is && oldpos == length) {
				if (angle < (tmpang)) {
					tmpang -= 45;
					tmpch++;
				}
			}
			if ((@is && angle >= stopangle) || (!@is && angle <= stopangle)) {
				angle = stopangle;
				// At 0° the item is half size, 20 lower and transparent; at 180° it is 1.5 times
				// bigger and 20 higher, and x swings by 76 with the sine.
				coeff = Mathf.Cos(angle*Mathf.PI/180);
				transform.position = new Vector3(oldx + Mathf.Sin(angle*Mathf.PI/180)*76, transform.position.y, transform.position.z);
				transform.localScale = oldscale + (-coeff*oldscale* 0.5f);
				transform.position = new Vector3(transform.position.x, oldy - coeff*20, transform.position.z);
				
				alpha = 1 - coeff;
				tmpcol = renderer.material.color;
				tmpcol.a = alpha;
				renderer.material.color = tmpcol;
				tmpcol = sdtxt.renderer.material.color;
				tmpcol.a = alpha;
				sdtxt.renderer.material.color = tmpcol;
				for (k=0; k<Arts.Length; k++) {
					tmpcol = Arts[k].renderer.material.color;
					tmpcol.a = 1 - coeff;
					Arts[k].renderer.material.color = tmpcol;
				}
				if (!isDeployed) if (GItem.ctrl.startcount > 0) GItem.ctrl.startcount--;
				// Arrival at the front opens the hatch of an unbought item and shows the table,
				// unless GJRoll is set.
				if (pos == 4 && !ctrl.GJRoll) {
					ctrl.GI = null;
					if (!isByed) {
						this.StartCoroutine(Hatch(true));
						ctrl.GI = this;
					}
					ctrl.TableBySpwn(true, id);
				}
				angle = 360 - (45*pos);
				isActive = true;
				// A stop at 0 or 360 only comes from leaving the arc, so the item is reset and
				// hidden.
				if (stopangle == 0 || stopangle == 360) {
					angle = 0;
					RdyNt(true);
				}
				if (ischk) if (@is && oldpos == 8) ischk = false; else if (!@is && oldpos == length) ischk = false;
				oldpos = pos;
				isMove = false;
				ActTest();
				timemul = 1;
				break;
			}
			
			coeff = Mathf.Cos(angle*Mathf.PI/180);
			transform.position = new Vector3(oldx + Mathf.Sin(angle*Mathf.PI/180)*76, transform.position.y, transform.position.z);
			transform.localScale = oldscale + (-coeff*oldscale* 0.5f);
			transform.position = new Vector3(transform.position.x, oldy - coeff*20, transform.position.z);

			
			alpha = 1 - coeff;
			tmpcol = renderer.material.color;
			tmpcol.a = alpha;
			renderer.material.color = tmpcol;
			tmpcol = sdtxt.renderer.material.color;
			tmpcol.a = alpha;
			sdtxt.renderer.material.color = tmpcol;
			for (k=0; k<Arts.Length; k++) {
				tmpcol = Arts[k].renderer.material.color;
				tmpcol.a = 1 - coeff;
				Arts[k].renderer.material.color = tmpcol;
			}
			// The first fan-out turns at mspd degrees per second and later moves turn at tspd;
			// tangle feeds Swim.
			if (!isDeployed) angle += Time.deltaTime*mspd; else if (@is) angle += Time.deltaTime*tspd; else angle -= Time.deltaTime*tspd;
			tangle = angle;
			yield return null;
		}
	}
	/// <summary>
	/// true hides everything; false shows the item and its first three parts, plus Arts[3] (i is 3
	/// after the loop) only when bought.
	/// </summary>
	public virtual void RdyNt(bool @is) {
		int i;
		if (@is) {
			isActive = false;
			sdtxt.renderer.enabled = false;
			renderer.enabled = false;
			
			for (i=0; i<Arts.Length; i++) Arts[i].renderer.enabled = false;
		} else {
			sdtxt.renderer.enabled = true;
			renderer.enabled = true;
			for (i=0; i<3; i++) Arts[i].renderer.enabled = true;
			if (isByed) Arts[i].renderer.enabled = true;
		}
	}
	public virtual void OnMouseOver() {
		// Clicking a side item rotates the carousel toward it, with st as the step count: slot 6
		// gives 2 and slot 1 gives 3.
		if (Input.GetButtonDown("Fire1") && isActive && isDeployed && Inactive && !ctrl.ishelp) if (pos > 4) {
				Inactive = false;
				st = System.Convert.ToByte(pos - 4);
				ctrl.MoveTo((byte)pos);
			} else if (pos < 4) {
				Inactive = false;
				st = System.Convert.ToByte(4 - pos);
				ctrl.MoveTo((byte)pos);
			} else if (!ctrl.isTblby) {
				if (!isByed) {
					this.StartCoroutine(Hatch(true));
					ctrl.GI = this;
				}
				ctrl.TableBySpwn(true, id);
			}
	}
	/// <summary>
	/// Plays the 4x4 sheet on Arts[3] once, top row first, at 0.07 s a frame (about 1.1 s), then
	/// swaps to the second texture; input stays off until then.
	/// </summary>
	public virtual IEnumerator Bying() {
		Inactive = false;
		isByed = true;
		int i, j;
		
		StopCoroutine("BlinkCmp");
		Arts[3].renderer.material.mainTexture = ctrl.GCmpTx[0];
		Arts[3].renderer.material.mainTextureOffset = new Vector2(0, 3 * frameoffset);
		Arts[3].renderer.enabled = true;
		for (i = trows - 1; i > -1; i--) {
			offsetY = i * frameoffset;
			for (j = 0; j < tcols; j++) {
				yield return new WaitForSeconds(framespeed);
				offsetX = j * frameoffset;
				Arts[3].renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
			}
		}
		Arts[3].renderer.material.mainTexture = ctrl.GCmpTx[1];
		Inactive = true;
		StartCoroutine("BlinkCmp");
	}
	public virtual IEnumerator Halten() {
		// Fades at 10 alpha per second, about 0.1 s from full, then uses id as its index in
		// ItemArr.
		while (renderer.material.color.a > 0) {
			Color col = renderer.material.color;
			col.a = renderer.material.color.a - Time.deltaTime*10;
			renderer.material.color = col;
			yield return null;
		}
		length--;
		ctrl.ItemArr.RemoveAt(id);
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Opening slides Arts[0] and Arts[1] toward z -0.5 at 1 unit per second and steps the Arts[2]
	/// frame one row every 0.044; closing returns to -0.19 twice as fast and clears isOpen, which
	/// stops a running open.
	/// </summary>
	public virtual IEnumerator Hatch(bool /*boolean*/ @is) {
		float htchspd = 1;
		
		if (@is) {
			isOpen = true;
			do {
				if (!isOpen) break;
				if (Arts[0].localPosition.z <= (-0.5f)) {
					Arts[0].localPosition = new Vector3(Arts[0].localPosition.x, Arts[0].localPosition.y, -0.5f);
					Arts[1].localPosition = new Vector3(Arts[1].localPosition.x, Arts[1].localPosition.y, -0.5f);
					Arts[2].renderer.material.mainTextureOffset = new Vector2(1f, 0);
					break;
				} else if (Arts[0].localPosition.z <= ((-0.5f)+(hhtch*0.044f)) && hhtch > 0) {
					hhtch--;
					Arts[2].renderer.material.mainTextureOffset = new Vector2(1f, hhtch*0.125f);
				}
				Arts[0].localPosition = new Vector3(Arts[0].localPosition.x, Arts[0].localPosition.y, Arts[0].localPosition.z - Time.deltaTime*htchspd);
				Arts[1].localPosition = new Vector3(Arts[1].localPosition.x, Arts[1].localPosition.y, Arts[1].localPosition.z - Time.deltaTime*htchspd);
				yield return null;
			} while (isOpen);
		} else {
			isOpen = false;
			do {
				if (Arts[0].localPosition.z >= (-0.19f)) {
					Arts[0].localPosition = new Vector3(Arts[0].localPosition.x, Arts[0].localPosition.y, -0.19f);
					Arts[1].localPosition = new Vector3(Arts[1].localPosition.x, Arts[1].localPosition.y, -0.19f);
					Arts[2].renderer.material.mainTextureOffset = new Vector2(1f, 0.875f);
					break;
				} else if (Arts[0].localPosition.z >= ((-0.5f)+(hhtch*0.044f)) && hhtch < 8) {
					hhtch++;
					Arts[2].renderer.material.mainTextureOffset = new Vector2(1f, hhtch*0.125f);
				}
				Arts[0].localPosition = new Vector3(Arts[0].localPosition.x, Arts[0].localPosition.y, Arts[0].localPosition.z + Time.deltaTime*htchspd*2);
				Arts[1].localPosition = new Vector3(Arts[1].localPosition.x, Arts[1].localPosition.y, Arts[1].localPosition.z + Time.deltaTime*htchspd*2);
				yield return null;
			} while (true);
		}
	}
	/// <summary>
	/// Entries may be GameObjects or components; an item still moving calls this again when it
	/// arrives.
	/// </summary>
	public virtual void ActTest() {
		int i;
		for (i=0; i<ctrl.ItemArr.length; i++) {
			object item = ctrl.ItemArr[i];
			GItem other = item is GameObject ? ((GameObject)item).GetComponent<GItem>() : ((Component)item).GetComponent<GItem>();
			if (other.isMove) return;
		}
		if (!isDeployed) isDeployed = true;
		Inactive = true;
		ctrl.audio.Stop();
	}
	public virtual IEnumerator BlinkCmp() {
		int i, j;
		while (true) {
			for (i = trows - 1; i > -1; i--) {
				offsetY = i * frameoffset;
				for (j=0; j<tcols; j++) {
					yield return new WaitForSeconds(framespeed);
					offsetX = j * frameoffset;
					Arts[3].renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
				}
			}
		}
	}
	/// <summary>
	/// Base depth follows the carousel angle (cos of tangle times 20), with a sine wobble of
	/// amplitude on top; the phase starts at coeff and advances 100° per second times timemul.
	/// </summary>
	public virtual IEnumerator Swim() {
		float stepz = 0;
		float sangle = 0 + coeff;
		while (true) {
			if (sangle >= 360) sangle -= 360;
			stepz = oldz + Mathf.Cos(tangle * Mathf.PI / 180)*20;
			transform.position = new Vector3(transform.position.x, transform.position.y, stepz + Mathf.Sin((sangle) * Mathf.PI / 180)*amplitude);
			sangle += Time.deltaTime*timemul*100;
			yield return null;
		}
	}
}
