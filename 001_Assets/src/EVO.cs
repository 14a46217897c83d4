/*
 * Runs a building that idles with random lightning bursts and, when Make is run, fills a progress
 * bar, plays lightning and blob effects, then spawns one of four egg prefabs and updates the
 * level's counters. Awake caches the child transforms every other method uses and starts the idle
 * loop. Make stops that loop, waits on Process, which itself launches Effects, and restarts the
 * loop at the end. isOccupied is true only while Make runs, and Byed separately shows a floating
 * cost label whose alpha AppDis animates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class EVO : MonoBehaviour
{
    /// <summary>
    /// Located once in Awake; supplies the GUI colour, account upgrades, egg prefabs, resource
    /// counters and cost table.
    /// </summary>
    private LevelStatus level;
    public AudioClip RdySnd;
    public AudioClip LghtSnd;
    public AudioClip LLghtSnd;
    public AudioClip BlobSnd;
    private Transform status;
    private Transform ramka;
    public Transform dsmoke;
    private Transform txt;
    public Transform Lightning1;
    public Transform Lightning2;
    public Transform Blob1;
    /// <summary>
    /// Progress bar growth factor; Process resets it to 0.2245, so the bar's full width is step *
    /// 100 = 22.45.
    /// </summary>
    private float step = 1f;
    private float localscalex = 22.45f;
    public bool isOccupied;
    /// <summary>
    /// Bar fill speed multiplier; Start raises it to 35 when the upgrade is owned.
    /// </summary>
    private float spd = 25f;

    public virtual void Awake()
    {
        dsmoke = transform.Find("Particle Building Smoke");
        status = transform.Find("ProgressBar/PBStatus");
        ramka = transform.Find("ProgressBar/PBRamka");
        txt = transform.Find("GUI Text");

        level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));

        txt.guiText.material.color = level.gui.ZahlFrb;
        Lightning1 = transform.Find("LightningBolt");
        Lightning2 = transform.Find("LightningBolt2");
        Blob1 = transform.Find("Blob");

        // Started by name so that the string form of StopCoroutine in Make can halt it.
        StartCoroutine("EventLightning");

        ramka.renderer.enabled = false;
        status.renderer.enabled = false;
        Lightning1.renderer.enabled = false;
        Lightning2.renderer.enabled = false;
        Blob1.renderer.enabled = false;
    }

    public virtual void Start()
    {
        // With the upgrade owned, the building's texture is swapped and the bar speeds up from 25
        // to 35, cutting the fill from about 4 s to about 2.9 s.
        if (level.account.GadjetsAv[2])
        {
            renderer.material.mainTexture = level.cres.BldUpgrades[0];
            spd = 35;
        }
    }

    public virtual IEnumerator EventLightning()
    {
        float idletime;
        while (true)
        {
            // The integer overload excludes its upper bound, so the wait between bursts is a whole
            // 5 to 9 seconds.
            idletime = UnityEngine.Random.Range(5, 10);
            yield return new WaitForSeconds(idletime);
            Lightning1.renderer.enabled = true;

			((Lightning)Lightning1.GetComponent(typeof(Lightning))).StartCoroutine ("Thunder");

            StartCoroutine("SoundsPlay");
            // A burst lasts a random 2 to 3 seconds, then sound, thunder and bolt are shut off
            // together.
            idletime = UnityEngine.Random.Range(2f, 3f);
            yield return new WaitForSeconds(idletime);
            audio.Stop();
			((Lightning)Lightning1.GetComponent(typeof(Lightning))).StopCoroutine("Thunder");
            StopCoroutine("SoundsPlay");
            Lightning1.renderer.enabled = false;
            yield return null;
        }
    }

    public virtual IEnumerator Make(int ID)
    {
        ramka.renderer.enabled = true;
        status.renderer.enabled = true;
        isOccupied = true;
        // Idle bursts and their looping sound are stopped so they cannot overlap the build
        // effects.
        StopCoroutine("EventLightning");
        StopCoroutine("SoundsPlay");
        audio.Stop();

        // Blocks until the bar is full; Effects runs alongside it and is not awaited.
        yield return StartCoroutine(Process());

        audio.Stop();
        audio.PlayOneShot(RdySnd);
        level.StartCoroutine(level.SalutesStart(0));

        // IDs 1 to 4 each spawn the matching egg prefab at a fixed point and bump resource
        // counters 65 to 68. Any other ID spawns nothing but still counts toward evalcret and
        // awards below.
        if (ID == 1)
        {
            Instantiate(level.EggsPrefab[0], new Vector3(10, 40, 220), level.EggsPrefab[0].transform.rotation);
            level.ResCount[65]++;
            level.UpdateGoals();
        }
        else if (ID == 2)
        {
            Instantiate(level.EggsPrefab[1], new Vector3(10, 40, 220), level.EggsPrefab[1].transform.rotation);
            level.ResCount[66]++;
            level.UpdateGoals();
        }
        else if (ID == 3)
        {
            Instantiate(level.EggsPrefab[2], new Vector3(10, 40, 220), level.EggsPrefab[2].transform.rotation);
            level.ResCount[67]++;
            level.UpdateGoals();
        }
        else if (ID == 4)
        {
            Instantiate(level.EggsPrefab[3], new Vector3(10, 40, 220), level.EggsPrefab[3].transform.rotation);
            level.ResCount[68]++;
            level.UpdateGoals();
        }

        isOccupied = false;
        level.account.evalcret++;
        level.UpdateAwards();
        Lightning1.renderer.enabled = false;
		((Lightning)Lightning1.GetComponent(typeof(Lightning))).StopCoroutine("Thunder");
        StopCoroutine("SoundsPlay");
        StartCoroutine("EventLightning");

		((Blob)Blob1.GetComponent(typeof(Blob))).StartCoroutine("Dissapear");
        // Gives the blob's Dissapear coroutine 0.2 s to run before its animation loop is stopped
        // and the blob is hidden.
        yield return new WaitForSeconds(0.2f);
		((Blob)Blob1.GetComponent(typeof(Blob))).StopCoroutine("AnimationLoop");
        Blob1.renderer.enabled = false;
        ramka.renderer.enabled = false;
        status.renderer.enabled = false;
    }

    public virtual IEnumerator Effects()
    {
        // Plays the long lightning clip once for one second, then loops the blob clip until Make
        // stops audio after Process.
        audio.loop = false;
        audio.clip = LLghtSnd;
        audio.Play();
        Lightning2.renderer.enabled = true;

		((Addon)Lightning2.GetComponent(typeof(Addon))).StartCoroutine("Blink");
        yield return new WaitForSeconds(1f);
        audio.Stop();
        audio.loop = true;
        audio.clip = BlobSnd;
        audio.Play();
        Blob1.renderer.enabled = true;

		((Blob)Blob1.GetComponent(typeof(Blob))).StartCoroutine("Arise");
		((Blob)Blob1.GetComponent(typeof(Blob))).StartCoroutine("AnimationLoop");

        Lightning1.renderer.enabled = true;

		((Lightning)Lightning1.GetComponent(typeof(Lightning))).StopCoroutine("Thunder");
		((Lightning)Lightning1.GetComponent(typeof(Lightning))).StartCoroutine("Thunder");

        StartCoroutine("SoundsPlay");
    }

    /// <summary>
    /// Replays the crackle back to back by waiting each clip's length; it runs until stopped by
    /// name.
    /// </summary>
    public virtual IEnumerator SoundsPlay()
    {
        while (true)
        {
            audio.PlayOneShot(LghtSnd);
            yield return new WaitForSeconds(LghtSnd.length);
        }
    }

    public virtual IEnumerator Smokie()
    {
        yield return new WaitForSeconds(2f);
    }

    public virtual IEnumerator Process()
    {
        StartCoroutine(Effects());
        // The bar starts empty. After a 0.5 s pause it grows by step * spd per second, e.g. 0.2245
        // * 25 = 5.6125, and reaches 22.45 in about 4 s.
        status.localScale = new Vector3(0, status.localScale.y, status.localScale.z);
        step = 0.2245f;
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            if (!(status.localScale.x < step * 100))
            {
                // Snaps to exactly 22.45 so that the last frame's overshoot is not shown.
                status.localScale = new Vector3(step * 100, status.localScale.y, status.localScale.z);
                break;
            }
            else
            {
                status.localScale = new Vector3(status.localScale.x + step * spd * Time.deltaTime, status.localScale.y, status.localScale.z);
            }
            yield return null;
        }
    }

    public virtual IEnumerator Byed()
    {
        Vector3 pos;
        audio.PlayOneShot(level.mnyspnd);
        txt.guiText.enabled = true;
        txt.guiText.text = "-" + level.BldCost[4];
        pos = Camera.main.WorldToScreenPoint(transform.position);
        // Dividing by screen size turns pixels into the 0 to 1 viewport coordinates that GUIText
        // positions use.
        pos.x = pos.x / Screen.width;
        pos.y = pos.y / Screen.height;
        txt.position = new Vector3(pos.x, pos.y, txt.position.z);
        var oldposy = pos.y;
        StartCoroutine("AppDis");
        while (true)
        {
            // The label rises 0.09 per second until it is 0.13 above its start, which takes about
            // 1.44 s, then it is hidden and the fade is stopped.
            if (txt.position.y < oldposy + 0.13f)
			{
	            txt.position = new Vector3(txt.position.x, txt.position.y + 0.09f * Time.deltaTime, txt.position.z);
	            yield return null;
	        }
			else
			{
	            txt.guiText.enabled = false;
				break;
			}
        }

        StopCoroutine("AppDis");
    }

    public virtual IEnumerator AppDis()
    {
        // Alpha starts at 0.5 and climbs 1.25 per second to 1.2, taking about 0.56 s. It then
        // falls at the same rate toward 0, taking about 0.96 s more, so Byed stops it slightly
        // before it ends.
        txt.guiText.material.color = new Color(txt.guiText.material.color.r, txt.guiText.material.color.g, txt.guiText.material.color.b, 0.5f);
        while (true)
        {
            if (txt.guiText.material.color.a < 1.2f)
			{
	            txt.guiText.material.color = new Color(txt.guiText.material.color.r, txt.guiText.material.color.g, txt.guiText.material.color.b, txt.guiText.material.color.a + 1.25f * Time.deltaTime);
	            yield return null;
	        }
			else
			{
				break;
			}
        }

        while (true)
        {
            if (txt.guiText.material.color.a > 0)
			{
	            txt.guiText.material.color = new Color(txt.guiText.material.color.r, txt.guiText.material.color.g, txt.guiText.material.color.b, txt.guiText.material.color.a - 1.25f * Time.deltaTime);
	            yield return null;
	        }
			else
			{
	            yield break;
            }
        }
    }
}
