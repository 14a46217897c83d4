/*
 * Animates one award tile around a ring of slots, with all tiles coordinating through static
 * fields and the shared StartScreen controller. Each slot pos from 1 to 7 maps to the angle
 * 360-45*pos; the angle drives the tile's x, y, z offsets, its scale and its alpha. MoveToPos runs
 * as a coroutine until the angle reaches the target slot. When the last tile stops, ActTest sets
 * isDeployed and Inactive, and OnMouseOver then accepts the next click.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TAward : MonoBehaviour
{
	public int
		pos = 0,oldpos = 0;
	
	private float
		oldx,oldy,oldz,angle,stopangle;
	private Vector3 oldscale;
	private bool isspeedy=false;
	
	public byte id;
	private float tmpang;
	
	/// <summary>
	/// These statics are shared by every tile, so tiles can hold back until a leading tile has
	/// swept far enough.
	/// </summary>
	public static byte
		chkps = 7,tmpch=0;
	public static bool
		ischk=false;
	public static byte st = 0;
	public static int length = 0;
	
	private float tspd;
	public static float spd = 60f, mspd = 280f;
	
	public static bool isDeployed = false,Inactive = false;
	public bool isMove = false;
	public static bool isStress = false;
	
	public bool Opened;
	
	public Transform sdtxt;
	
	public bool isActive = false;
	
	public static StartScreen ctrl;
	
	
	/// <summary>
	/// ctrl is static and must be assigned before any tile wakes. The starting position becomes the
	/// ring centre for all later offsets.
	/// </summary>
	public void Awake (){
		if (Opened) renderer.material.mainTexture = ctrl.AwdTx[id];
		else renderer.material.mainTexture = ctrl.SAwdTx[id];
		
		oldx = transform.position.x;
		oldy = transform.position.y;
		oldz = transform.position.z;
		
		tspd = spd;
		
		oldscale = transform.localScale;
	}
	
	public void ResToDef (){
		chkps = 7;
		tmpch = 0;
		ischk = false;
		st = 0;
		length = 0;
		
		isDeployed = false;
		Inactive = false;
	}
	
	public IEnumerator MoveToPos (bool @is){
		isMove = true;
		
		if (pos >= 1 && pos <= 7){
			stopangle = 360-45*pos;
			
			// Handles wrapping past 0/360. For example, with is true, oldpos 2 at angle 270 and
			// pos 6, stopangle is 90, so it becomes 450 and the tile sweeps 180 degrees forward.
			if (@is && oldpos >= 1 && oldpos <= 3 && !(angle <= stopangle)) stopangle += 360;
			else if (!@is && oldpos >= 5 && oldpos <= 7 && !(angle >= stopangle)) stopangle -= 360;
			else if (oldpos > 7 && !@is) angle = 360;
			
			if (isDeployed){
				if (@is && length > 8 && st > 1){
					
					// The tile leaving slot 8 leads, and tmpch counts each 45 degrees it passes.
					// Tiles from slots 9 and 10 wait for one or two steps, which spaces them 45
					// degrees apart.
					if (oldpos == 8){
						tmpang = 45;
						ischk = true;
						tmpch = 0;
					}else if (oldpos == 9 && st > 1){
						while (true){
							if (ischk && tmpch>0) break;
							yield return null;
						}
					}else if (oldpos == 10 && st > 2){
						while (true){
							if (ischk && tmpch>1) break;
							yield return null;
						}
					}
				}else if (!@is && length > 8 && st > 1){
					if (oldpos == length){
						tmpang = 315;
						ischk = true;
						tmpch = 0;
					}else if (oldpos == length-1 && st > 1){
						while (true){
							if (ischk && tmpch > 0) break;
							yield return null;
						}
					}else if (oldpos == length-2 && st > 2 && length > 9){
						while (true){
							if (ischk && tmpch > 1) break;
							yield return null;
						}
					}
				}
				
				// On short rings, a tile crossing the back between slots 1–3 and 5–7 travels a
				// longer arc, so it gets a higher speed.
				if (length <= 7){ if ( ((oldpos >= 1 && oldpos <= 3) && pos >= 5 && pos <= 7 && @is) || ((oldpos >= 5 && oldpos <= 7) && pos >= 1 && pos <= 3 && !@is) ){
					if (length == 5) tspd = 120f;
					else if (length == 6) tspd = 100f;
					else if (length == 7) tspd = 80f;
					else tspd = spd;
				}else tspd = spd; }
				RdyNt(false);
			}
			
		}else if (oldpos >= 1 && oldpos <= 7) if (@is) stopangle = 360; else stopangle = 0;
		else {oldpos = pos; isMove = false; yield break;}
		
		while (true){
			// During the intro spin, tile id 0 signals the controller each time it passes the next
			// slot angle.
			if (!isDeployed && !(angle < 360-45*chkps) && id == 0){
				chkps -= 1;
				ctrl.ischk = true;
			}
			
			if (ischk){
				if ( @is && oldpos == 8 ){ if (!(angle <= tmpang)){ tmpang += 45; tmpch += 1;} }
				else if( !@is && oldpos == length ){ if (!(angle >= tmpang)){ tmpang -= 45; tmpch += 1;} }
			}
			if ( ( @is && angle >= stopangle ) || ( !@is && angle <= stopangle )){
				
				angle = stopangle;
				if (!isDeployed && ctrl.startcount>0) ctrl.startcount -= 1;
				// Resets an angle that went past 360, for example 450, back to its slot value.
				angle = 360-45*pos;
				isActive = true;
				if (stopangle == 0 || stopangle == 360){
					angle = 0;
					RdyNt(true);}
				if (ischk){ if (@is && oldpos == 8) ischk = false; else if (!@is && oldpos == length) ischk = false; }
				if (pos == 4) ctrl.AwdGTxt.text = ctrl.Awdtxt[id];
				oldpos = pos;
				isMove = false;
				ActTest();
				
				yield break;}
			
			Vector3 position = transform.position;
			position.x = oldx+Mathf.Sin(angle*Mathf.PI/180)*60;
			transform.position = position;
			position = transform.position;
			position.z = oldz+Mathf.Cos(angle*Mathf.PI/180)*15;
			transform.position = position;
			
			// At angle 0 (the back) the scale is halved and alpha is 0. At 180 (slot 4) the scale
			// is 1.5 times and alpha is above 1.
			transform.localScale = oldscale + (-Mathf.Cos(angle*Mathf.PI/180))*oldscale*0.5f;
			
			position = transform.position;
			position.y = oldy-Mathf.Cos(angle*Mathf.PI/180)*15;
			transform.position = position;
			
			Color color = renderer.material.color;
			color.a = 1-Mathf.Cos(angle*Mathf.PI/180);
			renderer.material.color = color;
			
			if (!isDeployed) angle+=Time.deltaTime*mspd;
			else if (@is) angle+=Time.deltaTime*tspd;
			else angle-=Time.deltaTime*tspd;
			
			yield return null;}
	}
	
	public void RdyNt (bool @is){
		if (@is) {isActive = false; renderer.enabled = false;}
		else renderer.enabled = true;
	}
	
	public void OnMouseOver (){
		// st records how many slots the clicked tile is from slot 4.
		if (Input.GetButtonDown("Fire1") && isActive && isDeployed && Inactive){
			if (pos>4){
				Inactive = false;
				st = (byte)(pos-4);
				ctrl.MoveTo((byte)pos);
			}else if (pos<4){
				Inactive = false;
				st = (byte)(4-pos);
				ctrl.MoveTo((byte)pos);
			} else {st=0;Halten();}
		}
	
	}
	
	public void Halten (){
	
	}
	
	public void ActTest (){
		// Only the last tile to stop finds no other tile still moving and re-enables clicks.
		for (var i=0; i<ctrl.ItemArr.length; i++)
			if (((Transform)ctrl.ItemArr[i]).GetComponent<TAward>().isMove) return;
		
		if (!isDeployed) isDeployed = true;
		Inactive = true;
	}
}
