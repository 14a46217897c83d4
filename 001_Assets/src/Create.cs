/*
 * On each Fire1 press, spawns a copy of newObject at a random x and z from -100 to 99, at height
 * 8.
 */
using UnityEngine;

[System.Serializable]
public class Create : MonoBehaviour
{
    public GameObject newObject;	// тип
    private Vector3 pos;

    public virtual void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            pos = new Vector3(Random.Range(-100, 100), 8, Random.Range(-100, 100));
            Instantiate(newObject, pos, transform.rotation);
        }
    }
}
