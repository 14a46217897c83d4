/*
 * Spins the object and moves it horizontally toward tmpObj at speeds[spdtp], so spdtp must be 0 or
 * 1. It destroys itself once its heading flips, which happens when it passes the target.
 */
using UnityEngine;
using System.Collections;

public class FlyingDNA : MonoBehaviour {

	public Transform tmpObj;
	public byte spdtp;
	
	private float[] speeds = {130f, 180f};
	
	
	
	public void Awake()
	{
		StartCoroutine(Engaje(tmpObj));
	}
	
	
	public IEnumerator Engaje(Transform tr)
	{
		Vector3 lastdir = new Vector3(0,0,0);
		Vector3 dir = new Vector3(0,0,0);
		Vector3 tmptr;
		
		while(true)
		{
			// The unit directions of two frames differ by more than 1 in x or z only after a sharp
			// turn; for example, (1,0,0) to (-1,0,0) differs by 2. Both are zero on the first
			// frame.
			if ((Mathf.Abs(lastdir.x - dir.x) > 1)||(Mathf.Abs(lastdir.z - dir.z) > 1))
			{
				Destroy(gameObject);
				yield break;
			}
			transform.Rotate(0, Time.deltaTime*100, 0);
			lastdir = dir;
			tmptr = tr.position;
			// The target's height is ignored, so the object keeps its own y.
			tmptr.y = transform.position.y;
			dir =  tmptr - transform.position;
			dir = dir.normalized;
			transform.position = transform.position + dir*speeds[spdtp]*Time.deltaTime;
			
			yield return null;
		}
	}
}
