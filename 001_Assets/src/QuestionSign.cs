/*
 * Bobs the object along z and shows the two renderers in tr only while the mouse is over it; Awake
 * starts the endless Swim loop.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class QuestionSign : MonoBehaviour
{
    public Transform[] tr;
    private float oldz;
    private float coeff;
    public void Awake()
    {
        StartCoroutine_Auto(Swim());
    }
    public void OnMouseEnter()
    {
        tr[0].renderer.enabled = true;
        tr[1].renderer.enabled = true;
    }
    public void OnMouseExit()
    {
        tr[0].renderer.enabled = false;
        tr[1].renderer.enabled = false;
    }
    public IEnumerator Swim()
    {
        oldz = transform.position.z;
        coeff = UnityEngine.Random.Range(0f, 90f);
        while (true)
        {
            Vector3 pos = transform.position;
            // Swings 1.6 either side of the starting z, with a random phase per sign so they do
            // not move in step.
            pos.z = oldz + Mathf.Sin(Time.time + coeff) * 1.6f;
            transform.position = pos;
            yield return null;
        }
    }
}
