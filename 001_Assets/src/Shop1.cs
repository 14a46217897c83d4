/*
 * Drives a shop building's visuals: an upgraded texture chosen from two gadget flags, floating
 * cost text that rises while fading in and out, and a smiley that fades in or out and bobs
 * constantly. Awake finds the "GUI Text" child and the scene's LevelStatus; Start and every
 * coroutine depend on both. Byed and TxtFly start AppDis by its string name so they can stop it by
 * name once the text has risen, which ties the fade to the text's flight.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shop1 : MonoBehaviour
{
	public Transform dsmoke;
	public Transform slot;
	public Transform slot2;
	public Transform slot3;
	public AudioClip Status1Snd;
	public AudioClip Status2Snd;
	public AudioClip Status3Snd;
	public AudioClip Status4Snd;
	public Transform MercWolke;
	public Transform MercWolkeGegenStand;
	private Transform txt;
	public Transform Sml;
	public Texture2D[] Smiles;
		public float[] multi=new float[]{1,0.8f,0.6f,0.4f};
		private LevelStatus level;
		public void  Awake (){
		dsmoke=transform.Find("Particle Building Smoke");
		txt=transform.Find("GUI Text");
		level=(LevelStatus)FindObjectOfType(typeof(LevelStatus));
		txt.guiText.material.color=level.gui.ZahlFrb;
		// Swim loops forever, so the smiley bobs for the object's whole lifetime.
		StartCoroutine(Swim());
	}

	public void  Start (){
		// Both flags select index 5, only 9 selects 4, only 8 selects 3. With neither flag set,
		// the texture is left as it is.
		if(level.account.GadjetsAv[8]&&level.account.GadjetsAv[9])
			renderer.material.mainTexture=level.cres.BldUpgrades[5];
		else if(level.account.GadjetsAv[9])
			renderer.material.mainTexture=level.cres.BldUpgrades[4];
		else if(level.account.GadjetsAv[8])
			renderer.material.mainTexture=level.cres.BldUpgrades[3];

	}

	public IEnumerator Byed (){
		var pos=new Vector3();
		audio.PlayOneShot(level.mnyspnd);
		txt.guiText.enabled=true;
		txt.guiText.text="-"+level.BldCost[2];
		pos=Camera.main.WorldToScreenPoint(transform.position);
		// Screen pixels are divided by the screen size to give 0..1 viewport values, the units
		// GUIText positions use: x 400 on an 800-wide screen becomes 0.5.
		pos.x=pos.x/Screen.width;
		pos.y=pos.y/Screen.height;
		var txtpos=txt.position;
		txtpos.x=pos.x;
		txt.position=txtpos;
		txtpos=txt.position;
		txtpos.y=pos.y;
		txt.position=txtpos;
		var oldposy=pos.y;
		StartCoroutine("AppDis");
		// The text climbs 0.13 viewport units at 0.09 per second, about 1.44 seconds, and is then
		// hidden.
		while(txt.position.y<oldposy+0.13f){
			txtpos=txt.position;
			txtpos.y=txt.position.y+0.09f*Time.deltaTime;
			txt.position=txtpos;
			yield return null;
		}
		txt.guiText.enabled=false;
		StopCoroutine("AppDis");
	}
	/// <summary>
	/// Works like Byed but shows any given cost without a minus sign or the spend sound.
	/// </summary>
	public IEnumerator TxtFly(int cost) {
	
		var pos=new Vector3();
		txt.guiText.enabled=true;
		txt.guiText.text="" + cost;
		pos=Camera.main.WorldToScreenPoint(transform.position);
		pos.x=pos.x/Screen.width;
		pos.y=pos.y/Screen.height;
		var txtpos=txt.position;
		txtpos.x=pos.x;
		txt.position=txtpos;
		txtpos=txt.position;
		txtpos.y=pos.y;
		txt.position=txtpos;
		var oldposy=pos.y;
		StartCoroutine("AppDis");
		while(txt.position.y<oldposy+0.13f){
			txtpos=txt.position;
			txtpos.y=txt.position.y+0.09f*Time.deltaTime;
			txt.position=txtpos;
			yield return null;
		}
		txt.guiText.enabled=false;
		StopCoroutine("AppDis");

	}
	public IEnumerator AppDis() {

		var col=txt.guiText.material.color;
		col.a=0.5f;
		txt.guiText.material.color=col;
		// Alpha starts at 0.5 and climbs to 1.2 at 1.25 per second, about 0.56 seconds. It then
		// falls to 0 in about 0.96 seconds, so the text stays fully opaque for a while before it
		// fades.
		while(txt.guiText.material.color.a<1.2f){
			col=txt.guiText.material.color;
			col.a=txt.guiText.material.color.a+1.25f*Time.deltaTime;
			txt.guiText.material.color=col;
			yield return null;
		}
		while(txt.guiText.material.color.a>0){
			col=txt.guiText.material.color;
			col.a=txt.guiText.material.color.a-1.25f*Time.deltaTime;
			txt.guiText.material.color=col;
			yield return null;
		}
	}
	public IEnumerator AppDisSmile(bool bl){

		Color col;
		if(bl){
			Sml.renderer.material.mainTexture=Smiles[0];
			col=Sml.renderer.material.color;
			col.a=0;
			Sml.renderer.material.color=col;
			Sml.renderer.enabled=true;
			while(Sml.renderer.material.color.a<1){
				col=Sml.renderer.material.color;
				col.a=Sml.renderer.material.color.a+1*Time.deltaTime;
				Sml.renderer.material.color=col;
				yield return null;
			}
			// Alpha is pinned to exactly 1 because the last frame's step can overshoot.
			col=Sml.renderer.material.color;
			col.a=1;
			Sml.renderer.material.color=col;
		}
		else{
			col=Sml.renderer.material.color;
			col.a=1;
			Sml.renderer.material.color=col;
			while(Sml.renderer.material.color.a>0){
				col=Sml.renderer.material.color;
				col.a=Sml.renderer.material.color.a-1*Time.deltaTime;
				Sml.renderer.material.color=col;
				yield return null;
			}
			col=Sml.renderer.material.color;
			col.a=0;
			Sml.renderer.material.color=col;
			Sml.renderer.enabled=false;
		}
	}
	public IEnumerator Swim(){

		var oldz=Sml.localPosition.z;
		// A random phase keeps several shops from bobbing in step.
		var coeff=Random.Range(0f,90f);
		while(true){
			var lpos=Sml.localPosition;
			// The bob is ±0.0065 on local z around the starting depth.
			lpos.z=oldz+Mathf.Sin(Time.time*1.2f+coeff)*0.0065f;
			Sml.localPosition=lpos;
			yield return null;
		}
		
	}
	
}
