/*
 * Caches a named child smoke transform on Awake.
 */
using UnityEngine;

[System.Serializable]
public class Chair: MonoBehaviour {
public Transform dsmoke;
public void Awake(){
	// Searches direct children only; null if none matches.
	dsmoke = transform.Find("Particle Building Smoke");
}//还有一个烟雾
}
