/*
 * Turns the object 5 degrees about X every frame.
 */
using UnityEngine;

public class ParticleFlyes : MonoBehaviour {
	void Update () {

		transform.Rotate(5,0,0);
	}
	
}
