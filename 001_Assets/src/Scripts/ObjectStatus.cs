/*
 * Drives one clickable resource object: a click launches it along an arcing flight, and coroutines
 * animate its color, alpha and scale. Every instance shares one static LevelStatus, found in
 * Awake, through which it reaches sounds, particle prefabs, the mixer, cook, convair and GUI.
 * OnMouseOver starts FlytoPoint by name. On landing, FlytoPoint starts SMelt and hands the
 * GameObject to level.convair's ConvairMoveLeft coroutine. Hovering shows a price hint, drawn in
 * OnGUI, when inStore is below 10.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ObjectStatus : MonoBehaviour
{
    public Vector3 localscale;
    public float pickupheight = 90f;

    public Vector3 pos;
    private float deliverspd = 300f;
    public Vector3 dir = new Vector3(0, 0, 0);
    private Vector3 lastdir = new Vector3(0, 0, 0);
    public Vector3 shadowpos;
    public Vector3 shadowscale;
    public float scalemult = 1.3f;

    public bool isConvair;
    public bool isFly;
    public bool isBFly;
    public bool isPicked;
    public bool isBlocked;
    public bool isRiding;
    public bool isStored;
    public bool isDrag;
    public bool hint;

    public bool isTrade1;
    public bool isTrade2;
    public bool isTrade3;

    public bool isMix1;
    public bool isMix2;
    public bool isMixProduct;
    public bool isCookProduct;

    /// <summary>
    /// Values below 10 turn on the hover price hint. The default of 10 leaves hovering inert.
    /// </summary>
    public byte inStore = 10;
    /// <summary>
    /// Indexes level.SellPrice in OnGUI, so it must lie within that array's bounds.
    /// </summary>
    public int ObjectID;

    public Vector3 MouseUpPoint = new Vector3(0, 0, 0);
    public Transform FollowObj;

    private Transform DustObj;

    /// <summary>
    /// Static, so it is looked up once and shared by every ObjectStatus. Awake searches only while
    /// it is unset.
    /// </summary>
    public static LevelStatus level;

    public void Awake()
    {
        // Caches the scale as set in the scene, before any hover or melt changes it.
        localscale = transform.localScale;

        if (!level)
            level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));

        // Without a LevelStatus, every handler below would dereference a missing level, so the
        // component removes itself.
        if (!level)
            Destroy(this);
    }

    /// <summary>
    /// Brightens RGB at 1.2 per second up to 1.3, then eases back at 0.35 per second to 1. From
    /// white that takes about 0.25 s up and 0.86 s down. Each loop ends with an exact assignment,
    /// which removes any overshoot from the last frame step.
    /// </summary>
    public IEnumerator Fired()
    {
        Color c;
        while (renderer.material.color.r < 1.3f)
        {
            c = renderer.material.color;
            c.r = c.r + Time.deltaTime * 1.2f;
            c.g = c.g + Time.deltaTime * 1.2f;
            c.b = c.b + Time.deltaTime * 1.2f;
            renderer.material.color = c;
            yield return null;
        }
        c = renderer.material.color;
        c.r = 1.3f;
        c.g = 1.3f;
        c.b = 1.3f;
        renderer.material.color = c;

        while (renderer.material.color.r > 1)
        {
            c = renderer.material.color;
            c.r = c.r - Time.deltaTime * 0.35f;
            c.g = c.g - Time.deltaTime * 0.35f;
            c.b = c.b - Time.deltaTime * 0.35f;
            renderer.material.color = c;
            yield return null;
        }
        c = renderer.material.color;
        c.r = 1f;
        c.g = 1f;
        c.b = 1f;
        renderer.material.color = c;
    }

    public void OnMouseOver()
    {
        // Any flight, drag or open GUI blocks the click. isBlocked is set below so the same object
        // cannot be launched twice while airborne.
        if (Input.GetButtonDown("Fire1") && !isDrag && !isBlocked && !isFly && !isBFly && !level.isCtpld && !level.gui.isGUI)
        {
            // A product taken out of the mixer or cook gives back its count there before leaving.
            if (isMixProduct)
            {
                isMixProduct = false;
                level.mixer.DeCounter(false);
            }

            if (isCookProduct)
            {
                isCookProduct = false;
                level.cook.DeCounter(false);
            }

            audio.PlayOneShot(level.ResClkSnd);

            isRiding = true;
            isFly = true;
            // The tag changes before level.UpdateRes is called, so that call sees the new tag.
            gameObject.tag = "Null";
            level.UpdateRes();
            isBlocked = true;

            // These coroutines are stopped by their string names. If SMelt kept running, it would
            // keep altering the scale that is reset just below.
            StopCoroutine("SMelt");
            GetComponent<Resource>().StopCoroutine("Swim");
            GetComponent<Resource>().StopCoroutine("TimedDeath");
            GetComponent<Resource>().StopCoroutine("TimedDeath2");

            if (GetComponent<Resource>().isCrap)
            {
                GetComponent<Resource>().StopCoroutine("Crap");
                GetComponent<Resource>().isCrap = false;
                renderer.material.color = new Color(1, 1, 1, 1);
            }

            transform.localScale = GetComponent<Resource>().oldscale;
            Instantiate(level.PSPckSelect, transform.position, level.PSPckSelect.rotation);

            FollowObj = (Transform)Instantiate(level.PSPckFollow, transform.position, level.PSPckFollow.rotation);
            // Parenting the follow effect makes it travel with the object during the flight.
            FollowObj.parent = transform;
            Vector3 p = transform.position;
            p.y = 50;
            transform.position = p;
            // Random.Range with int arguments excludes the upper bound, so x falls in -110..-91. z
            // is a float in -47..76, and y stays at the flight height of 50.
            StartCoroutine("FlytoPoint", new Vector3(Random.Range(-110, -90), 50, Random.Range(-47f, 76f)));
            GetComponent<Resource>().StartCoroutine("BackFly");
        }
    }

    /// <summary>
    /// Moves from the current position to point at 400 units per second in a straight line, adding
    /// a parabolic offset on x. With L the full distance and d the distance covered, hcoeff reduces
    /// to 1/L and the offset is d(L-d)/L, peaking at L/4 halfway. For L = 200 the peak is 50. Scale
    /// grows 35 per second before halfway and shrinks after it.
    /// </summary>
    public IEnumerator FlytoPoint(Vector3 point)
    {
        Vector3 curscale = transform.localScale;
        float hightjumpcoeff = 0.25f;
        Vector3 shootp = transform.position;
        Vector3 dest = point;
        float halfdst = Vector3.Distance(dest, shootp) * 0.5f;
        float lengthjump = Vector3.Distance(shootp, dest);
        float hcoeff = new float();
        Vector3 lowv = new Vector3(0, 0, 0);
        float highv = new float();
        Vector3 dir = dest - shootp;
        lowv = shootp;
        dir.Normalize();
        Vector3 testdir = new Vector3();
        hcoeff = Vector3.Distance(shootp, dest) * hightjumpcoeff / Mathf.Pow(Vector3.Distance(shootp, dest) * 0.5f, 2);

        while (true)
        {
            testdir = dest - lowv;
            testdir.Normalize();
            // Landing happens when the heading to dest has swung past it, or the object is at or
            // beyond dest on x. On the first frame lowv equals the start, so an object already at
            // or left of dest.x lands at once.
            if (Mathf.Abs(dir.x - testdir.x) > 1 || Mathf.Abs(dir.z - testdir.z) > 1 || !(transform.position.x > dest.x))
            {
                transform.position = point;
                isBlocked = false;
                isDrag = true;
                transform.localScale = curscale;
                StartCoroutine("SMelt");

                Vector3 landpos = transform.position;
                // After snapping to point, y drops from the flight height of 50 to 33.
                landpos.y = 33;
                transform.position = landpos;
                isFly = false;

                DustObj = (Transform)Instantiate(level.PSPckFallConvair, transform.position + new Vector3(-5, 2, 20), level.PSPckFallConvair.rotation);
                // Parenting the dust to the object lets it follow the object as level.convair
                // moves it.
                DustObj.parent = transform;

                level.convair.StartCoroutine(level.convair.ConvairMoveLeft(gameObject));
                audio.PlayOneShot(level.ResFallConvairSnd);
                yield break;
            }

            if (Vector3.Distance(shootp, lowv) > halfdst)
                transform.localScale = transform.localScale - new Vector3(1, 1, 1) * Time.deltaTime * 35;
            else
                transform.localScale = transform.localScale + new Vector3(1, 1, 1) * Time.deltaTime * 35;

            lowv = lowv + dir * 80 * Time.deltaTime * 5;
            transform.position = lowv;
            highv = -(Vector3.Distance(shootp, lowv) * Vector3.Distance(shootp, lowv)) + Vector3.Distance(shootp, lowv) * Mathf.Abs(lengthjump);
            Vector3 flypos = transform.position;
            flypos.x = flypos.x + highv * hcoeff;
            transform.position = flypos;
            yield return null;
        }
    }

    /// <summary>
    /// Waits del seconds, then lowers alpha by 0.7 per second and clamps it at 0. From full opacity
    /// the fade takes about 1.43 s.
    /// </summary>
    public IEnumerator Dissapear(float del)
    {
        yield return new WaitForSeconds(del);

        while (true)
        {
            Color c = renderer.material.color;
            if (c.a <= 0)
            {
                c.a = 0;
                renderer.material.color = c;
                yield break;
            }
            c.a = c.a - Time.deltaTime * 0.7f;
            renderer.material.color = c;
            yield return null;
        }
    }

    public IEnumerator SMelt()
    {
        // A tenth of the starting scale is the unit. The object grows to 12 units (120%) and back
        // to 10, each leg changing by 4 times the start scale per second, so each leg takes about
        // 0.05 s. Only the x component decides when a leg ends.
        Vector3 ss = transform.localScale / 10;

        // At a time scale of 20 or more the pulse is skipped and the scale stays as it is.
        if (Time.timeScale < 20)
        {
            while (true)
            {
                if (transform.localScale.x >= ss.x * 12)
                {
                    transform.localScale = ss * 12;
                    break;
                }
                transform.localScale = transform.localScale + ss * 40 * Time.deltaTime;
                yield return null;
            }

            while (true)
            {
                if (transform.localScale.x <= ss.x * 10)
                {
                    transform.localScale = ss * 10;
                    yield break;
                }
                transform.localScale = transform.localScale - ss * 40 * Time.deltaTime;
                yield return null;
            }
        }
    }

    public void PlaySound(AudioClip clip)
    {
        audio.PlayOneShot(clip);
    }

    public void OnMouseEnter()
    {
        // hint stops repeated enters from enlarging the object more than once.
        if (inStore < 10 && !hint)
        {
            hint = true;
            pos = Camera.main.WorldToScreenPoint(transform.position);
            // Screen coordinates count up from the bottom while GUI rectangles count down from the
            // top, so y is flipped and moved 50 pixels up.
            pos.y = Screen.height - pos.y - 50;
            transform.localScale = transform.localScale * 1.2f;
        }
    }

    public void OnMouseExit()
    {
        if (inStore < 10)
        {
            // Undoes the enlargement from OnMouseEnter. It runs whenever inStore is below 10, even
            // if hint is already false.
            transform.localScale = transform.localScale / 1.2f;
            hint = false;
        }
    }

    public void OnGUI()
    {
        GUI.skin = level.gui.GzSkin;
        GUI.depth = 11;
        if (hint)
        {
            // The rectangle is 80 pixels wide and centered horizontally on the stored screen
            // point.
            GUI.DrawTexture(new Rect(pos.x - 40, pos.y - 15, 80, 35), level.gui.hinttx);
            level.gui.Zeichnungsnummer(new Rect(pos.x - 40, pos.y - 15, 80, 30), string.Empty + "$" + level.SellPrice[ObjectID], new Vector2(12, 24), level.gui.ZahlFrb);
        }

    }


    /// <summary>
    /// Steps toward dest at spd units per second and returns true once the heading flips against
    /// the previous one, marking an overshoot. A component must change by more than 1: x going from
    /// 0.8 to -0.6 differs by 1.4. Because lastdir starts at zero, the first call always returns
    /// false, and lastdir keeps its old value on a true return.
    /// </summary>
    public bool MoveToPoint(Vector3 dest, float spd)
    {
        dir = dest - transform.position;
        dir = dir.normalized;
        transform.position = transform.position + dir * spd * Time.deltaTime;

        if (Mathf.Abs(lastdir.x - dir.x) > 1 || Mathf.Abs(lastdir.z - dir.z) > 1)
            return true;

        lastdir = dir;
        return false;
    }

    public void Main() { }
}
