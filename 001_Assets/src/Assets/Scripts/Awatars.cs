/*
 * Fades in a textured avatar, bobs it along z, and shows a hover tooltip once it is fully visible.
 * SetUp picks the texture Tx[id], starts Swim, raises alpha from 0 to 1 and then sets isRdy. The
 * mouse handlers do nothing until isRdy is set. When it is, they move the shared Awttable to the
 * avatar and show str[id] in Awttbltxt. Appear separately runs the particle emitter for three
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Awatars : MonoBehaviour {
	
	public Texture2D[] Tx;
	public int id;
	public static string[] str;

	public Transform Awttable, Awttbltxt;
	
	private float oldz, coeff;
	private bool isRdy = false;
	public ParticleEmitter prt;
	
	public IEnumerator Appear()
	{
		prt.emit = true;
		yield return new WaitForSeconds(3f);
		prt.emit = false;
	}
	
	public IEnumerator SetUp()
	{
		renderer.material.mainTexture = Tx[id];
		StartCoroutine(Swim());
		
		Color col = renderer.material.color;
		col.a = 0;
		renderer.material.color = col;
		renderer.enabled = true;
		
		// Alpha rises by deltaTime each frame, so the fade takes about one second; the last step
		// can pass 1, so it is set to exactly 1 afterward.
		while (renderer.material.color.a<1.000) 
		{	
			col = renderer.material.color;
			col.a = renderer.material.color.a + Time.deltaTime*1;
			renderer.material.color = col;
			yield return null;
		}
		
		col = renderer.material.color;
		col.a = 1;
		renderer.material.color = col;
		
		isRdy = true;
		
	}
	
	
	public void OnMouseEnter () 
	{
		if(isRdy){
			Awttable.position = transform.position;
			Awttable.renderer.enabled = true;
			
			Awttbltxt.GetComponent<TextMesh>().text = str[id];
			Awttbltxt.renderer.enabled = true;
		}
	}
	
	
	public void OnMouseExit () 
	{
		if(isRdy){
			Awttable.renderer.enabled = false;
			Awttbltxt.renderer.enabled = false;
		}
	}
	
	public IEnumerator Swim()
	{
		// The starting z becomes the fixed centre, so the avatar swings ±0.8 around where it
		// started.
		oldz = transform.position.z;
		// A random phase keeps several avatars from bobbing in step.
		coeff = Random.Range(0f, 90f);
		
		while (true)
		{
			Vector3 pos = transform.position;
			pos.z = oldz + Mathf.Sin(Time.time+coeff)*0.8f;
			transform.position = pos;
			yield return null;
		}
	}
}
