/*
 * Keeps an eye at its recorded z offset from the parent, with a sine bob. Both the offset and the
 * bob scale with the parent's z scale divided by 50. A left eye, where rght is false, mirrors its
 * texture and bobs less.
 */
using UnityEngine;
using System.Collections;

public class Eyes : MonoBehaviour {
	
	public bool rght = true;
	private float coeff;
	private float step;
	private float amplitude = 0.6f;
	private float scalefactor;
	
	public void Awake()
	{
		step = transform.position.z - transform.parent.position.z;
		if (!rght) 
		{
			renderer.material.mainTextureScale = new Vector2(-1, 1);
			amplitude = 0.5f;
		}
		StartCoroutine(Swim());
	}
	
	public IEnumerator Swim()
	{
		coeff = Random.Range(0f, 90f);
		while (true)
		{
			// For example, a parent z scale of 100 gives 2, which doubles both the offset and the
			// amplitude.
			scalefactor = (transform.parent.localScale.z)/50;
			Vector3 pos = transform.position;
			pos.z = transform.parent.position.z + step*scalefactor + Mathf.Sin(Time.time+coeff)*amplitude*scalefactor;
			transform.position = pos;
			yield return null;
		}
	}
}
