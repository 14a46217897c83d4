using UnityEngine;
using System.Collections;

[System.Serializable]
public class TformClouds : MonoBehaviour
{
    private Vector3 oldpos;
    private float stepz;

    /// <summary>
    /// Moves the object in an x-z circle of radius rad around its starting point. Each step
    /// advances the angle by st (radians for Cos and Sin) and then waits del seconds.
    /// </summary>
    public virtual IEnumerator Circle(float ang,float rad,float del, bool dir,float st,Transform tr)
    {
        oldpos = transform.position;
        stepz = transform.position.z - tr.position.z;
        while (true)
        {
            if (ang == 359 && dir || ang == 0 && !dir) ang = 360;

            if (dir) ang += st;
            else ang -= st;

            // Keeps the starting z gap to tr, so the circle follows tr along z.
            oldpos.z = tr.position.z + stepz;

            transform.position = oldpos + new Vector3(Mathf.Cos(ang) * rad, 0, Mathf.Sin(ang) * rad);
            yield return new WaitForSeconds(del);
        }
    }
}
