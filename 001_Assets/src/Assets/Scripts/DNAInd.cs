/*
 * Shows the bonus from the first TTrdg found in a GUI text, then bobs this object along z around
 * its starting offset from its parent and spins it about y in bursts, using two endless
 * coroutines.
 */
using UnityEngine;
using System.Collections;

public class DNAInd : MonoBehaviour {

	private TTrdg account;
	public Transform gtxt;
	private float coeff;
	private float step;

	public MapScreen ctrl;
	
	public void Awake()
	{
		account = (TTrdg) FindObjectOfType(typeof(TTrdg));
		// Starting z offset from the parent; the sine bob swings ±1 around it.
		step = transform.position.z - transform.parent.position.z;
		UpdateTxt();
		StartCoroutine(RSwim());
	}
	
	public void UpdateTxt()
	{
		ctrl.StopCoroutine("RollTheCounter");
		gtxt.guiText.text = account.Bonus.ToString();
	}
	
	
	public IEnumerator RSwim()
	{
		
		StartCoroutine(RotLoop());
		
		coeff = Random.Range(0f, 90f);
		while (true)
		{
			Vector3 pos = transform.position;
			pos.z = transform.parent.position.z + step + Mathf.Sin(Time.time+coeff);
			transform.position = pos;
			yield return null;
		}
	}
	
	public IEnumerator RotLoop()
	{
		float temp;
		while(true)
		{
			temp = 0;
			while (temp < 360.00f)
			{
				// At 500 degrees per second, one turn takes about 0.72 s, then y resets to 0 and a
				// 2–7 s pause follows.
				temp += 500*Time.deltaTime;
				Vector3 angles = transform.eulerAngles;
				angles.y = transform.eulerAngles.y + 500*Time.deltaTime;
				transform.eulerAngles = angles;
				yield return null;
			} 
			Vector3 reset = transform.eulerAngles;
			reset.y = 0;
			transform.eulerAngles = reset;
			yield return new WaitForSeconds(Random.Range(2f, 7f));
		}
	}
}
