/*
 * Moves an object toward a point or fades it in and out, destroying it when either finishes. Awake
 * hides it first. Fly calls MoveToPoint once per frame, and TimedDeath waits for RiseShine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StarFly : MonoBehaviour
{
    public Vector3 dir = new Vector3(0, 0, 0);
    private Vector3 lastdir = new Vector3(0, 0, 0);
    public void Awake()
    {
        // Alpha starts at 0, so the object stays invisible until RiseShine raises it.
        Color c = renderer.material.color;
        c.a = 0;
        renderer.material.color = c;
    }

    public IEnumerator Fly(Vector3 dest, float spd)
    {
        bool isover = false;
        lastdir = new Vector3(0, 0, 0);
        while (true)
        {
            // Ends the flight within 10 units of the target, or once the previous step reported an
            // overshoot.
            if (Vector3.Distance(transform.position, dest) < 10 || isover)
                Destroy(gameObject);

            isover = MoveToPoint(dest, spd);
            yield return null;
        }
    }

    public bool MoveToPoint(Vector3 dest, float spd)
    {
        dir = dest - transform.position;
        dir = dir.normalized;
        transform.position = transform.position + dir * spd * Time.deltaTime;

        // Normalized components lie in -1..1, so a change above 1 means the heading flipped; for
        // example, x going from 0.8 to -0.6 (a change of 1.4) after passing dest.
        if (Mathf.Abs(lastdir.x - dir.x) > 1 || Mathf.Abs(lastdir.z - dir.z) > 1)
            return true;

        lastdir = dir;
        return false;
    }

    public IEnumerator TimedDeath(float idletime)
    {
        yield return StartCoroutine(RiseShine(idletime));
        Destroy(gameObject);
    }

    public IEnumerator RiseShine(float idletime)
    {
        float trans = 0;
        Color c;
        for (int i = 0; i < 100; i++)
        {
            trans = (i * 0.01f);
            // There are 200 waits of idletime/200, so the fade takes about idletime in total.
            // Alpha rises from 0 to 0.99, then falls from 1.0 to 0.01.
            yield return new WaitForSeconds(idletime / 200);
            c = renderer.material.color;
            c.a = trans;
            renderer.material.color = c;
        }
        for (int i = 100; i > 0; i--)
        {
            trans = (i * 0.01f);
            yield return new WaitForSeconds(idletime / 200);
            c = renderer.material.color;
            c.a = trans;
            renderer.material.color = c;
        }
    }

    public void Main() { }
}
