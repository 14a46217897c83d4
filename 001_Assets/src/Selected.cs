/*
 * Plays a repeating pulse on a selection marker. In each cycle the object grows by scalefactor
 * fifty times while its _TintColor alpha fades, then snaps back to its starting scale.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Selected : MonoBehaviour
{
    public Transform tr;
    public float scalefactor;
    public Color tintcolor;
    public MapScreen ctrl;
    private Vector3 oldscale;


    public Selected()
    {
        scalefactor = 1.016f;
        tintcolor = new Color(0.2f, 1f, 0.01f, 1f);
    }

    public virtual IEnumerator Blink()
    {
        // When accinfo.tglfullscr is false the rate rises to 1.02, so fifty steps give about 2.69
        // times the size instead of about 2.2 with 1.016.
        if (!ctrl.accinfo.tglfullscr) scalefactor = 1.02f;
        oldscale = transform.localScale;
        while (true)
        {
            transform.localScale = oldscale;
            renderer.material.SetColor("_TintColor", tintcolor);
            int i = 0;
            while (i < 50)
            {
                if (tr)
                {
                    transform.position = tr.position;
                    transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.9f);
                }
                transform.localScale *= scalefactor;
                // Alpha falls by 0.02 per step, from 1 at i=0 to 0.02 at i=49.
                renderer.material.SetColor("_TintColor", new Color(tintcolor.r, tintcolor.g, tintcolor.b, 1f - i * 0.02f));
                yield return new WaitForSeconds(0.015f);
                i++;
            }
            yield return new WaitForSeconds(0.1f);
            yield return null;
        }
    }
}
