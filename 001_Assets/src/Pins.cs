/*
 * Drives level pins on a map screen. Each pin bobs along z and shares static references to
 * MapScreen and LevelsInfo. Hovering over an enabled pin fills and shows the map's level table
 * with the level number and best time. Leaving the pin hides the table. A first click selects the
 * pin, deselects the pin recorded in lastsel and focuses the map on it. A click on the pin that is
 * already selected hides the table and starts the level fade-out.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pins : MonoBehaviour
{
    public int id;
    public bool isenabled;
    public bool isselected;

    public static float lckoff = 0.25f;
    public static float slvoff = 0.5f;
    public static float gldoff = 0.75f;
    public static float avloff;
    /// <summary>
    /// Holds the id of the selected pin, or -1 when no pin is selected. It is used as an index into
    /// map.pins, so each pin's id must match its position in that array.
    /// </summary>
    public static int lastsel = -1;

    private float oldz;
    private float coeff;

    public static MapScreen map;
    public static LevelsInfo lvinfo;
    public static string tmptm1;
    public static string tmptm2;

    // Use this for initialization
    public virtual void Awake()
    {
        // The first pin to wake runs the search. Later pins find the statics already set and skip
        // it.
        if (!map) map = (MapScreen)Object.FindObjectOfType(typeof(MapScreen));
        if (!lvinfo) lvinfo = (LevelsInfo)Object.FindObjectOfType(typeof(LevelsInfo));

        renderer.material.mainTextureOffset = new Vector2(lckoff, 0);
        isenabled = false;
        StartCoroutine_Auto(Swim());
    }

    public virtual IEnumerator Swim()
    {
        oldz = transform.position.z;
        // The random phase, between 0 and 90, keeps pins from bobbing in step. Each pin swings 0.4
        // units around its starting z.
        coeff = UnityEngine.Random.Range(0, 90f);
        while (true)
        {
            transform.position = new Vector3(transform.position.x,
                transform.position.y, oldz + Mathf.Sin(Time.time + coeff) * 0.4f);
            yield return null;
        }
    }

    public virtual void OnMouseOver()
    {
        // Clicks and highlighting are ignored while the map is flying, while the store is open, or
        // while the exit window is up.
        if (isenabled && !map.isfly && !map.isstore && !map.shrdwnd.exwnd)
        {
            renderer.material.color = new Color(1.1f, 1.1f, 1.1f, 1.1f);
            if (Input.GetButtonDown("Fire1"))
            {
                // A click first closes any open award window by running its Kill coroutine.
                if (map.TmpAward)
                    map.TmpAward.GetComponent<AwdWndMg>().StartCoroutine_Auto(map.TmpAward.GetComponent<AwdWndMg>().Kill());

                if (!isselected)
                {
                    // The previous pin is deselected first so that only one pin stays enlarged.
                    if (lastsel >= 0) map.pins[lastsel].GetComponent<Pins>().Select(false);
                    Select(true);
                    map.StartCoroutine_Auto(map.FocusOn(transform.position.x,200));
                }
                else if (!map.ismessagehelp)
                {
                    map.LevelTable.renderer.enabled = false;
                    map.LevelTableTxt[0].renderer.enabled = false;
                    map.LevelTableTxt[1].renderer.enabled = false;
                    map.LevelTableTxt[2].renderer.enabled = false;

                    map.ldwnd = true;
                    map.LevelFadeOut(1);
                }
            }
        }
    }

    public virtual void OnMouseEnter()
    {
        if (isenabled && !map.isfly && !map.isstore && !map.isfocus && !map.shrdwnd.exwnd)
        {
            map.LevelTable.position = new Vector3(transform.position.x, map.LevelTable.position.y, map.LevelTable.position.z);
            // The table sits 17 units from the pin on z. A pin at z = 0 puts it at -17, and a pin
            // at z = -20 puts it at -3.
            if (transform.position.z > -15) map.LevelTable.position = new Vector3(map.LevelTable.position.x,
                                                                                  map.LevelTable.position.y, transform.position.z - 17);
            else map.LevelTable.position = new Vector3(map.LevelTable.position.x, map.LevelTable.position.y,
                                                                                  transform.position.z + 17);
            // The level number is shown 1-based, so id 0 appears as 1.
            map.LevelTableTxt[0].GetComponent<TextMesh>().text = map.LevelTableStr[0] + " " + (id + 1);
            map.LevelTableTxt[1].GetComponent<TextMesh>().text = map.LevelTableStr[1];

            tmptm1 = string.Empty + map.accinfo.HS.BstTime[id].times[0];
            tmptm2 = string.Empty + map.accinfo.HS.BstTime[id].times[1];

            // Single digits are padded: 5 and 7 give "name  05:07".
            if (tmptm1.Length == 1) tmptm1 = "0" + tmptm1;
            if (tmptm2.Length == 1) tmptm2 = "0" + tmptm2;

            map.LevelTableTxt[2].GetComponent<TextMesh>().text = map.accinfo.HS.BstTime[id].name +
                "  " + tmptm1 + ":" + tmptm2;

            map.LevelTable.renderer.enabled = true;
            map.LevelTableTxt[0].renderer.enabled = true;
            map.LevelTableTxt[1].renderer.enabled = true;
            map.LevelTableTxt[2].renderer.enabled = true;
        }
    }

    /// <summary>
    /// Select(true) plays the click sound and stores id as a byte in lvinfo and accinfo. It points
    /// the selection marker at this pin and scales the pin by 1.2. Select(false) divides the scale
    /// by 1.2, which undoes one earlier select.
    /// </summary>
    public virtual void Select(bool tg)
    {
        if (tg)
        {
            map.audio.PlayOneShot(map.shrdwnd.ClkSnd);
            lvinfo.LevelId = (byte)id;
            map.sel.GetComponent<Selected>().tr = transform;
            map.accinfo.lastlevel = (byte)id;
            lastsel = id;
            isselected = true;
            transform.localScale *= 1.2f;
        }
        else
        {
            isselected = false;
            transform.localScale /= 1.2f;
        }
    }

    public virtual void OnMouseExit()
    {
        // The color is reset on every exit, while the table is hidden only under the enabled,
        // not-flying and not-store check.
        renderer.material.color = new Color(1, 1, 1, 1);
        if (isenabled && !map.isfly && !map.isstore)
        {
            map.LevelTable.renderer.enabled = false;
            map.LevelTableTxt[0].renderer.enabled = false;
            map.LevelTableTxt[1].renderer.enabled = false;
            map.LevelTableTxt[2].renderer.enabled = false;
        }
    }
}
