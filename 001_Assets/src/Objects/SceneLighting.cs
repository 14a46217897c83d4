/*
 * Flashes a light at one of four random stage positions and colors, in a loop that runs until
 * StopDisc ends it.
 */
using System.Collections;
using UnityEngine;

public class SceneLighting : MonoBehaviour
{
	
	public IEnumerator Disco()
	{
		byte rand;
		while(true)
		{
			// With int bounds, Range excludes 4 and gives 0 to 3, and 3 lands in the default case.
			rand = (byte)Random.Range(0, 4);
			PlaceLight(rand);
			// FadeIn is started by name so StopDisc can halt a running flash as well as the loop.
			yield return StartCoroutine("FadeIn");
			yield return new WaitForSeconds(.1f);
			yield return null;
		}
	}
	
	public void StopDisc()
	{
		StopCoroutine("FadeIn");
		StopCoroutine("Disco");
	}
	
	public void PlaceLight(byte pos)
	{
		Vector3 lightPos;
		switch(pos)
		{
		case 0: 
			lightPos = transform.position;
			lightPos.x = 110;
			transform.position = lightPos;
			lightPos = transform.position;
			lightPos.z = -144;
			transform.position = lightPos;
			light.color = new Color(0, 1, 1);
			break;
		case 1: 
			lightPos = transform.position;
			lightPos.x = 109;
			transform.position = lightPos;
			lightPos = transform.position;
			lightPos.z = -140;
			transform.position = lightPos;
			light.color = new Color(20/255f, 0, 1);
			break;
		case 2: 
			lightPos = transform.position;
			lightPos.x = 108;
			transform.position = lightPos;
			lightPos = transform.position;
			lightPos.z = -135;
			transform.position = lightPos;
			light.color = new Color(18/255f, 1, 19/255f);
			break;
		default: 
			lightPos = transform.position;
			lightPos.x = 107;
			transform.position = lightPos;
			lightPos = transform.position;
			lightPos.z = -130;
			transform.position = lightPos;
			light.color = new Color(211/255f, 1, 18/255f, 1);
			break;
		}
	}
		
	/// <summary>
	/// Raises intensity by 0.001 ten times at 0.01 s intervals to reach 0.01, holds for 0.05 s,
	/// then lowers it back the same way. One flash plus Disco's wait lasts roughly 0.35 s, before
	/// frame timing is added.
	/// </summary>
	public IEnumerator FadeIn()
	{
		light.intensity = 0;
		for(int i = 0; i < 10; i++)
		{
			light.intensity += .001f;
			yield return new WaitForSeconds(0.01f);
		}
		yield return new WaitForSeconds(0.05f);
		for(int i = 0; i < 10; i++)
		{
			light.intensity -= .001f;
			yield return new WaitForSeconds(0.01f);
		}
	}
}
