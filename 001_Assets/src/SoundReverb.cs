/*
 * Grows the object from a tenth of its scale back to full size while sliding it along z, then
 * destroys it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SoundReverb : MonoBehaviour
{
	
	public IEnumerator Start (){
		yield return StartCoroutine(Reverb());
		
		Destroy(gameObject);
	}
	public IEnumerator Reverb (){
		
		var ss=transform.localScale/10;
		transform.localScale=ss;
		// Nine steps of +0.9 on z and +0.1 of the original scale, about 0.72 s in total.
		for(var i=0;i<9;i++){
		var p=transform.position;
		p.z=transform.position.z+0.9f;
		transform.position=p;
		transform.localScale=transform.localScale+ss;
		yield return new WaitForSeconds(0.08f);
		}
	}
	
}
