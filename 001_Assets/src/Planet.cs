/*
 * Makes a planet bob along z, 0.6 units around its starting position. A random phase keeps planets
 * from moving in step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Planet : MonoBehaviour
{
    private float oldz;
    private float coeff;

    // Use this for initialization
    public virtual void Awake()
    {
        StartCoroutine_Auto(Swim());
    }

    public virtual IEnumerator Swim()
    {
        oldz = transform.position.z;
        coeff = UnityEngine.Random.Range(0,90f);
        while (true)
        {
            transform.position = new Vector3(transform.position.x,
                transform.position.y, oldz + Mathf.Sin(Time.time + coeff) * 0.6f);
            yield return null;
        }
    }
}
