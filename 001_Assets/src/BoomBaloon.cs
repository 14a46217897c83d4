/*
 * A clickable object that fades in, then on a click either calls Death on every object tagged
 * "Pirates" (typ true) or runs a three-second rain that leaves grass patches (typ false). After
 * the click it fades out, waits, fades back in and accepts clicks again. isRdy gates clicks: it is
 * set only when a fade-in finishes and cleared on each accepted click, so clicks during the
 * sequence are ignored. Scene data such as sound volume, particles and prefabs comes from the
 * LevelStatus found in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class BoomBaloon : MonoBehaviour
{
    public AudioClip RainDone;

    public AudioClip RainLoop;

    public AudioClip BoomSnd;

    /// <summary>
    /// Refilled on each Boom with the objects tagged "Pirates" at that moment.
    /// </summary>
    private GameObject[] enmarr;

    /// <summary>
    /// Passed as the argument to each pirate's Death call.
    /// </summary>
    private int maxdamage;

    private int grasscnt;

    /// <summary>
    /// The x position when Swim starts; the sway is centred on it.
    /// </summary>
    private float oldx;

    /// <summary>
    /// Random phase offset, so separate instances sway out of step.
    /// </summary>
    private float coeff;

    private bool isRdy;

    public bool typ;

    public Transform prt;

    public Transform spawnprt;

    private LevelStatus level;

    public BoomBaloon()
    {
        maxdamage = 666;
        grasscnt = 8;
    }

    public virtual void Awake()
    {
        // Runs before Start, which reads level.account on its first line.
        level = (LevelStatus)UnityEngine.Object.FindObjectOfType(typeof(LevelStatus));
    }

    public virtual System.Collections.IEnumerator Start()
    {
        this.audio.volume = level.account.sndvol;
        if (typ)
            StartCoroutine(Swim());
        // Starts fully transparent and gains 5 alpha per second, reaching 1 in about 0.2 seconds;
        // the exit branch clamps alpha to exactly 1.
        Color color = this.renderer.material.color;
        color.a = 0f;
        this.renderer.material.color = color;
        for (; ; )
        {
            if (!(this.renderer.material.color.a < 1f))
            {
                color = this.renderer.material.color;
                color.a = 1f;
                this.renderer.material.color = color;
                break;
            }
            color = this.renderer.material.color;
            color.a = this.renderer.material.color.a + Time.deltaTime * 5f;
            this.renderer.material.color = color;
            yield return null;
        }
        isRdy = true;
        // Spawn particles emit for 3 seconds after the fade-in.
        spawnprt.particleEmitter.emit = true;
        yield return new WaitForSeconds(3f);
        spawnprt.particleEmitter.emit = false;
    }

    public virtual void Boom()
    {
        this.audio.PlayOneShot(BoomSnd);
        enmarr = GameObject.FindGameObjectsWithTag("Pirates");
        UnityEngine.Object.Instantiate(prt, this.transform.position + new Vector3(0f, 2f, 0f), prt.rotation);
        if (enmarr.Length > 0)
        {
            for (var a = 0; a < enmarr.Length; a++)
            {
                UnityEngine.Object.Instantiate(level.PiratHitParticle[1], enmarr[a].transform.position + new Vector3(0f, 5f, 0f), level.PiratHitParticle[1].transform.rotation);
                // A dynamic call by name, passing maxdamage (666) to Death.
                UnityScript.Lang.UnityRuntimeServices.Invoke(enmarr[a].GetComponent(typeof(AIEnemyPirates)), "Death", new object[] { maxdamage }, typeof(MonoBehaviour));
            }
        }
    }

    public virtual System.Collections.IEnumerator GrassPlaz()
    {
        Transform TmpObj = null;
        Vector3 tmppos;
        level.RainPrtcls[0].emit = true;
        level.RainPrtcls[1].emit = true;
        this.audio.clip = RainLoop;
        this.audio.loop = true;
        this.audio.Play();
        // Started by name so that StopCoroutine("Splash") below can stop it, since Unity's string
        // overload only stops coroutines started by name.
        StartCoroutine("Splash");
        yield return new WaitForSeconds(3f);
        level.RainPrtcls[0].emit = false;
        level.RainPrtcls[1].emit = false;
        StopCoroutine("Splash");
        this.audio.Stop();
        this.audio.PlayOneShot(RainDone);
        for (var i = 0; i < grasscnt; i++)
        {
            // The int overload of Random.Range excludes its maximum, so x and z are whole numbers
            // from -80 to 79.
            tmppos = new Vector3(UnityEngine.Random.Range(-80, 80), -0.5f, UnityEngine.Random.Range(-80, 80));
            UnityEngine.Object.Instantiate(level.res.grass, tmppos, level.res.grass.transform.rotation);
            TmpObj = (Transform)UnityEngine.Object.Instantiate(prt, tmppos + new Vector3(0f, 2f, 0f), prt.rotation);
            // Only the particle effect is removed after 3 seconds; the grass stays.
            UnityEngine.Object.Destroy(TmpObj.gameObject, 3f);
        }
    }

    public virtual System.Collections.IEnumerator Splash()
    {
        for (; ; )
        {
            // Drops fall from height 50 at integer x from -110 to 99 and z from -100 to 99.
            UnityEngine.Object.Instantiate(level.RainPrtcls[2], new Vector3(UnityEngine.Random.Range(-110, 100), 50f, UnityEngine.Random.Range(-100, 100)), level.RainPrtcls[2].transform.rotation);
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
        }
    }

    public virtual void OnMouseOver()
    {
        // GetButtonDown is true only on the frame the button is pressed, so holding it over the
        // object triggers once.
        if (Input.GetButtonDown("Fire1") && isRdy)
        {
            isRdy = false;
            if (typ)
            {
                Boom();
                // The boom rests 50 seconds before fading back in, the rain 45.
                StartCoroutine(Respaun(50f));
            }
            else
            {
                this.audio.PlayOneShot(level.gui.shrdwnd.ClkSnd);
                StartCoroutine(GrassPlaz());
                StartCoroutine(Respaun(45f));
            }
        }
    }

    /// <summary>
    /// Fades out at 5 alpha per second, waits del seconds, then fades in; with del 50 the object is
    /// clickable again about 50.4 seconds after the click.
    /// </summary>
    public virtual System.Collections.IEnumerator Respaun(float del)
    {
        Color color;
        for (; ; )
        {
            if (!(this.renderer.material.color.a > 0))
            {
                color = this.renderer.material.color;
                color.a = 0f;
                this.renderer.material.color = color;
                break;
            }
            color = this.renderer.material.color;
            color.a = this.renderer.material.color.a - Time.deltaTime * 5f;
            this.renderer.material.color = color;
            yield return null;
        }
        yield return new WaitForSeconds(del);
        for (; ; )
        {
            if (!(this.renderer.material.color.a < 1f))
            {
                color = this.renderer.material.color;
                color.a = 1f;
                this.renderer.material.color = color;
                break;
            }
            color = this.renderer.material.color;
            color.a = this.renderer.material.color.a + Time.deltaTime * 5f;
            this.renderer.material.color = color;
            yield return null;
        }
        isRdy = true;
    }

    public virtual System.Collections.IEnumerator Swim()
    {
        oldx = this.transform.position.x;
        coeff = UnityEngine.Random.Range(0f, 90f);
        for (; ; )
        {
            Vector3 position = this.transform.position;
            // Sways ±1.3 units around oldx with a period of 2π seconds.
            position.x = oldx + Mathf.Sin(Time.time + coeff) * 1.3f;
            this.transform.position = position;
            yield return null;
        }
    }
}
