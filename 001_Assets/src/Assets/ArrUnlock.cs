/*
 * Shows a priced marker that bobs and pulses once SetUp runs, and lets the player spend bonus
 * points on it to unlock one of four map pins. Hovering moves the shared ArrowTable over the
 * marker. A paid click hides the marker, plays a two-second particle burst, takes the price off
 * the bonus, enables a pin and saves the account.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ArrUnlock:MonoBehaviour {


	
	/// <summary>
	/// Shared by every instance, so it must be assigned before SetUp or any mouse event. Prices,
	/// windows, pins and account data are all read through it.
	/// </summary>
	public static MapScreen ctrl; //gui
	
	public int id;
	/// <summary>
	/// Stays false until SetUp runs, and the mouse handlers do nothing while it is false. A
	/// purchase sets it back to false, so each marker is bought once.
	/// </summary>
	private bool isactive;
	public Transform txt;	
	
	private float oldz;
	private float coeff;
	
	public ParticleEmitter prt;
	
	public virtual void SetUp() {
		StartCoroutine("Swim");
		StartCoroutine("Blink");
		isactive = true;
		renderer.enabled = true;
		txt.GetComponent<TextMesh>().text = ""+(ctrl.prices[id]);
		txt.renderer.enabled = true;
	}
	
	public virtual void OnMouseEnter() {
		if (isactive&&!ctrl.shrdwnd.exwnd) {
			var v = ctrl.ArrowTable.position;
			v.x = transform.position.x;
			ctrl.ArrowTable.position = v;
			v = ctrl.ArrowTable.position;
			// Puts the arrow on this marker's x and 16 units further along z.
			v.z = transform.position.z+16;//offset
			ctrl.ArrowTable.position = v;
			ctrl.ArrowTable.renderer.enabled = true;
			ctrl.ArrowTableTxt.renderer.enabled = true;
		}
	}
	
	public virtual void OnMouseExit() {
		if (isactive) {
			ctrl.ArrowTable.renderer.enabled = false;
			ctrl.ArrowTableTxt.renderer.enabled = false;
		}
	}
	
	public virtual void OnMouseOver() {
		// A click only counts while no exwnd window is open and the player's Bonus covers
		// prices[id].
		if(Input.GetButtonDown("Fire1")&&isactive&&ctrl.accinfo.Bonus>=ctrl.prices[id]&&!ctrl.shrdwnd.exwnd) {
			isactive = false;
			renderer.enabled = false;			
			txt.renderer.enabled = false;
			ctrl.ArrowTable.renderer.enabled = false;
			ctrl.ArrowTableTxt.renderer.enabled = false;
			StopCoroutine("Swim");
			StopCoroutine("Blink");
			StartCoroutine(Esset());
			ctrl.accinfo.Bonus -= ctrl.prices[id];
			ctrl.dnaInd.UpdateTxt();
			// Ids 0, 1, 2 and 3 unlock pins 52, 56, 59 and 63 in that order.
			if(id==0) {
				ctrl.pins[52].GetComponent<Pins>().isenabled = true;
				ctrl.pins[52].renderer.material.mainTextureOffset = new Vector2(Pins.avloff,0);	
				ctrl.accinfo.Acc1.LevelAv[52] = 1;				
			}
			else if(id==1) {
				ctrl.pins[56].GetComponent<Pins>().isenabled = true;
				ctrl.pins[56].renderer.material.mainTextureOffset = new Vector2(Pins.avloff,0);	
				ctrl.accinfo.Acc1.LevelAv[56] = 1;
			}
			else if(id==2) {
				ctrl.pins[59].GetComponent<Pins>().isenabled = true;
				ctrl.pins[59].renderer.material.mainTextureOffset = new Vector2(Pins.avloff,0);
				ctrl.accinfo.Acc1.LevelAv[59] = 1;
			}
			else if(id==3) {
				ctrl.pins[63].GetComponent<Pins>().isenabled = true;
				ctrl.pins[63].renderer.material.mainTextureOffset = new Vector2(Pins.avloff,0);	
				ctrl.accinfo.Acc1.LevelAv[63] = 1;
			}
			ctrl.accinfo.SaveAccount(ctrl.accinfo.lastaccount,ctrl.accinfo.accountsel);
		}
	}
	
	public virtual IEnumerator Esset() {
		prt.emit = true;
		yield return new WaitForSeconds(2.0F);
		prt.emit = false;
	}
	
	public virtual IEnumerator Swim() {
		oldz = transform.position.z;
		coeff = Random.Range(0.0F,90.0F);
		while(true) {
			var v = transform.position;
			// Moves z up to 0.6 units either side of the height saved when Swim started. The
			// random phase keeps markers out of step.
			v.z = oldz+Mathf.Sin(Time.time+coeff)*0.6F;
			transform.position = v;
		    yield return null;
		}
	}
	
	public virtual IEnumerator Blink() {
		float step = 1.0F;
		while(true) {
			while(true) {
				// Colour and alpha fade together from 1.0 down to 0.7, then rise to 1.3, and the
				// cycle repeats at one unit per second.
				if (renderer.material.color.a>0.7F) {
					step -= Time.deltaTime;
					renderer.material.color = new Color(step, step, step, step);
				}
				else {
					step = 0.7F;
					renderer.material.color  = new Color( 0.7F, 0.7F, 0.7F, 0.7F); 
					break;
				}
				yield return null;
			}
			while(true) {
				if (renderer.material.color.a<1.3F) {
					step += Time.deltaTime;
					renderer.material.color = new Color(step, step, step, step);
				}
				else {
					step = 1.3F;
					renderer.material.color  = new Color( 1.3F, 1.3F, 1.3F, 1.3F); 
					break;
				}
				yield return null;
			}
		}
	}
}
