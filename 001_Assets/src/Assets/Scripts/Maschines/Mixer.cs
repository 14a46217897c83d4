/*
 * Runs a two-slot combining machine: the objects held in slot1 and slot2 are locked, shown through
 * a timed animation with a progress bar, then destroyed and replaced by a prefab picked from their
 * unordered pair of ObjectIDs, or by level.Trash when no pair matches. Mix is the entry point. It
 * waits on Process, which starts Effects alongside itself and fills the bar, and then it updates
 * the level's resource counts, awards and goals. Deploy grows the recipe book with an overshoot,
 * Byed floats a cost label that AppDis fades, and DeCounter tracks how many products have been
 * spawned.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Mixer : MonoBehaviour
{
	
	public Transform slot1;
	public Transform slot2;
	
	public AudioClip BtnClkSnd;
    public AudioClip TperSnd;
    public AudioClip ProcSnd;
    public AudioClip RdySnd;

    private MixerButton but;
	
	
	/// <summary>
	/// Process sets this to 0.2245 before filling, so the bar's full width is step * 100 = 22.45.
	/// </summary>
	private float step = 1f;
	private float localscalex = 22.45f;
	
	/// <summary>
	/// True from the moment the slots are locked until the lid has been raised again at the end of
	/// Mix.
	/// </summary>
	public bool isMixing = false;
    public bool isDeployed = false;
	
    public Transform Toper1;
    public Transform Blob1;
    public Transform dsmoke;
    
    private Transform status;
    private Transform ramka;
    private Transform recipes;

    private Transform txt;
	
    /// <summary>
    /// DeCounter uses zobj[0] as a badge that is shown or hidden and zobj[1] as the TextMesh
    /// holding the count, so the array needs at least two entries.
    /// </summary>
    public Transform[] zobj;
    private int cnt = 0;

    /// <summary>
    /// Fill rate factor for the progress bar; Start raises it to 35 when the first gadget is
    /// available.
    /// </summary>
    private float spd = 25;
	
	
    private LevelStatus level;
	
	
	/// <summary>
	/// Every child path looked up here must exist under this object, or later calls fail on a null
	/// reference. Start also relies on the LevelStatus found here.
	/// </summary>
	public virtual void Awake ()
	{
        dsmoke = transform.Find("Particle Building Smoke");
        but = (MixerButton)transform.Find("BlenderButton").GetComponent(typeof(MixerButton));
        status = transform.Find("ProgressBar/PBStatus");
        ramka = transform.Find("ProgressBar/PBRamka");
        recipes = transform.Find("RecipesBook");
        txt = transform.Find("GUI Text");
        level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
		txt.guiText.material.color = level.gui.ZahlFrb;
		
        Toper1 = transform.Find("Toper");
        Blob1 = transform.Find("Blob");
        // The blob and the progress bar stay hidden until Mix and Effects turn them on.
        Blob1.renderer.enabled = false;

        ramka.renderer.enabled = false;
        status.renderer.enabled = false;
	}
	
	public virtual void Start ()
	{
        if (level.account.GadjetsAv[0])
		{
            renderer.material.mainTexture = level.cres.BldUpgrades[1];
			spd = 35;
		}
	}
    /// <summary>
    /// The step is 1/25 of the book's original size. It starts at half size, grows 18 steps and
    /// shrinks 6, so it ends at 0.5 + 12/25 = 0.98 of the original. For x = 25: 12.5 rises to 30.5,
    /// then settles at 24.5.
    /// </summary>
    public virtual IEnumerator Deploy()
    {
        float xstep = recipes.localScale.x / 25;
        float zstep = recipes.localScale.y / 25;
        Vector3 scale = recipes.localScale;
        scale.x = scale.x / 2;
        scale.y = scale.y / 2;
        recipes.localScale = scale;
        recipes.renderer.enabled = true;
        for (int i = 0; i < 18; i++)
        {
            scale = recipes.localScale;
            scale.x += xstep;
            scale.y += zstep;
            recipes.localScale = scale;
            yield return new WaitForSeconds(0.01f);
        }
        for (int i = 0; i < 6; i++)
        {
            scale = recipes.localScale;
            scale.x -= xstep;
            scale.y -= zstep;
            recipes.localScale = scale;
            yield return new WaitForSeconds(0.01f);
        }
        yield return null;

        isDeployed = true;
    }
	/// <summary>
	/// With both slots empty it only plays the click and returns, so isMixing stays false and the
	/// bar stays hidden.
	/// </summary>
	public virtual IEnumerator Mix ()
	{
		GameObject TmpObj = null;
		
		audio.PlayOneShot(BtnClkSnd);
		
		if (!slot1 && !slot2) yield break;
        // Locks the inputs through ObjectStatus.isBlocked for the whole mix.
        if (slot1) slot1.GetComponent<ObjectStatus>().isBlocked = true;
        if (slot2) slot2.GetComponent<ObjectStatus>().isBlocked = true;
		
		isMixing = true;

        ramka.renderer.enabled = true;
        status.renderer.enabled = true;

        // The result is decided only after the bar has filled.
        yield return StartCoroutine(Process());
		
		level.StartCoroutine(level.SalutesStart(2));
		
        if (slot1 && slot2)
        {
			audio.PlayOneShot(RdySnd);
			
            // Each recipe matches its two IDs in either slot order. The first matching branch
            // decides which MixPrefab index is spawned.
            if (((slot1.GetComponent<ObjectStatus>().ObjectID == 31) && (slot2.GetComponent<ObjectStatus>().ObjectID == 61)) ||
                ((slot1.GetComponent<ObjectStatus>().ObjectID == 61) && (slot2.GetComponent<ObjectStatus>().ObjectID == 31)))
            {
                // Every product spawns at this fixed world position, is flagged isMixProduct and
                // adds one to the counter badge.
                TmpObj = (GameObject)Instantiate(level.MixPrefab[3], new Vector3(-55, 45, -189), level.MixPrefab[3].transform.rotation);
                TmpObj.GetComponent<ObjectStatus>().isMixProduct = true;
                DeCounter(true);
                level.ResCount[level.MixPrefab[3].GetComponent<ObjectStatus>().ObjectID]++;
			}
            else if (((slot1.GetComponent<ObjectStatus>().ObjectID == 42) && (slot2.GetComponent<ObjectStatus>().ObjectID == 45)) ||
                     ((slot1.GetComponent<ObjectStatus>().ObjectID == 45) && (slot2.GetComponent<ObjectStatus>().ObjectID == 42)))
            {
                TmpObj = (GameObject)Instantiate(level.MixPrefab[5], new Vector3(-55, 45, -189), level.MixPrefab[5].transform.rotation);
                TmpObj.GetComponent<ObjectStatus>().isMixProduct = true;
                DeCounter(true);
                level.ResCount[level.MixPrefab[5].GetComponent<ObjectStatus>().ObjectID]++;
			}
            else if (((slot1.GetComponent<ObjectStatus>().ObjectID == 37) && (slot2.GetComponent<ObjectStatus>().ObjectID == 40)) ||
                     ((slot1.GetComponent<ObjectStatus>().ObjectID == 40) && (slot2.GetComponent<ObjectStatus>().ObjectID == 37)))
            {
                TmpObj = (GameObject)Instantiate(level.MixPrefab[4], new Vector3(-55, 45, -189), level.MixPrefab[4].transform.rotation);
                TmpObj.GetComponent<ObjectStatus>().isMixProduct = true;
                DeCounter(true);
                level.ResCount[level.MixPrefab[4].GetComponent<ObjectStatus>().ObjectID]++;
			}
            else if (((slot1.GetComponent<ObjectStatus>().ObjectID == 35) && (slot2.GetComponent<ObjectStatus>().ObjectID == 34)) ||
                     ((slot1.GetComponent<ObjectStatus>().ObjectID == 34) && (slot2.GetComponent<ObjectStatus>().ObjectID == 35)))
            {
                TmpObj = (GameObject)Instantiate(level.MixPrefab[1], new Vector3(-55, 45, -189), level.MixPrefab[1].transform.rotation);
                TmpObj.GetComponent<ObjectStatus>().isMixProduct = true;
                DeCounter(true);
                level.ResCount[level.MixPrefab[1].GetComponent<ObjectStatus>().ObjectID]++;
			}
            else if (((slot1.GetComponent<ObjectStatus>().ObjectID == 44) && (slot2.GetComponent<ObjectStatus>().ObjectID == 39)) ||
                     ((slot1.GetComponent<ObjectStatus>().ObjectID == 39) && (slot2.GetComponent<ObjectStatus>().ObjectID == 44)))
            {
                TmpObj = (GameObject)Instantiate(level.MixPrefab[0], new Vector3(-55, 45, -189), level.MixPrefab[0].transform.rotation);
                TmpObj.GetComponent<ObjectStatus>().isMixProduct = true;
                DeCounter(true);
                level.ResCount[level.MixPrefab[0].GetComponent<ObjectStatus>().ObjectID]++;
			}
            else if (((slot1.GetComponent<ObjectStatus>().ObjectID == 43) && (slot2.GetComponent<ObjectStatus>().ObjectID == 30)) ||
                     ((slot1.GetComponent<ObjectStatus>().ObjectID == 30) && (slot2.GetComponent<ObjectStatus>().ObjectID == 43)))
            {
                TmpObj = (GameObject)Instantiate(level.MixPrefab[2], new Vector3(-55, 45, -189), level.MixPrefab[2].transform.rotation);
                TmpObj.GetComponent<ObjectStatus>().isMixProduct = true;
                DeCounter(true);
                level.ResCount[level.MixPrefab[2].GetComponent<ObjectStatus>().ObjectID]++;
			}
			else
			{
				// When no pair matches, Trash is spawned and ResCount[79] is incremented in place
				// of a product's counter.
				TmpObj = (GameObject)Instantiate(level.Trash, new Vector3(-55, 45, -189), level.Trash.transform.rotation);
                TmpObj.GetComponent<ObjectStatus>().isMixProduct = true;
                DeCounter(true);
                level.ResCount[79]++;
			}
			// Each consumed input takes one off its own ObjectID's count.
			level.ResCount[slot1.GetComponent<ObjectStatus>().ObjectID]--;
			level.ResCount[slot2.GetComponent<ObjectStatus>().ObjectID]--;
			
			Destroy(slot1.gameObject);
			Destroy(slot2.gameObject);
			
			level.account.mixes++;
			level.UpdateAwards();
		}
        else if (slot1 && !slot2)
        {
			// A single filled slot, in either slot, always gives Trash.
			audio.PlayOneShot(RdySnd);
			
            TmpObj = (GameObject)Instantiate(level.Trash, new Vector3(-55, 45, -189), level.Trash.transform.rotation);
            TmpObj.GetComponent<ObjectStatus>().isMixProduct = true;
            DeCounter(true);
            level.ResCount[79]++;
			
			level.ResCount[slot1.GetComponent<ObjectStatus>().ObjectID]--;
			
			Destroy(slot1.gameObject);
		}
        else if (!slot1 && slot2)
        {
			audio.PlayOneShot(RdySnd);
			
            TmpObj = (GameObject)Instantiate(level.Trash, new Vector3(-55, 45, -189), level.Trash.transform.rotation);
            TmpObj.GetComponent<ObjectStatus>().isMixProduct = true;
            DeCounter(true);
            level.ResCount[79]++;
			
			level.ResCount[slot2.GetComponent<ObjectStatus>().ObjectID]--;
			
			Destroy(slot2.gameObject);
		}
		// Runs for every outcome, once the counts above have been changed.
		level.UpdateGoals();

        ramka.renderer.enabled = false;
        status.renderer.enabled = false;

        // The 0.2 s wait lets the blob's disappearing animation run before its loop is stopped and
        // the blob is hidden.
        Blob1.GetComponent<Blob>().StartCoroutine("Dissapear");

		yield return new WaitForSeconds(0.2f);

        Blob1.GetComponent<Blob>().StopCoroutine("AnimationLoop");
        Blob1.renderer.enabled = false;

        // Roll was started by name in Effects, and Unity's StopCoroutine(string) only stops
        // coroutines that were started by name.
        Toper1.GetComponent<Toper>().StopCoroutine("Roll");
        yield return null;
        yield return Toper1.GetComponent<Toper>().Up();

        isMixing = false;

        // Returns the button to its off texture once the machine is idle again.
        but.renderer.material.mainTexture = but.offtx;
	}

    /// <summary>
    /// Lowers the lid, then starts the roll and the blob animations. After 0.2 s it replaces the
    /// one-shot sounds with the looping process sound and hides both inputs. It runs alongside
    /// Process.
    /// </summary>
    public virtual IEnumerator Effects()
    {
        audio.PlayOneShot(TperSnd);

        yield return Toper1.GetComponent<Toper>().Down();

        Toper1.GetComponent<Toper>().StartCoroutine("Roll");

        Blob1.renderer.enabled = true;
        Blob1.GetComponent<Blob>().StartCoroutine("Arise");
        Blob1.GetComponent<Blob>().StartCoroutine("AnimationLoop");

        yield return new WaitForSeconds(0.2f);

        // The loop flag stays set after this. Process's audio.Stop ends the looping sound.
        audio.Stop();
        audio.loop = true;
        audio.clip = ProcSnd;
        audio.Play();

		if(slot1) slot1.renderer.enabled = false;
		if(slot2) slot2.renderer.enabled = false;
    }

    /// <summary>
    /// After a 0.5 s pause the bar grows by step * spd per second up to 22.45. At spd 25 that is
    /// 5.6125 per second, about 4 s; at spd 35 it takes about 2.9 s.
    /// </summary>
    public virtual IEnumerator Process()
    {
        StartCoroutine(Effects());

        Vector3 scale = status.localScale;
        scale.x = 0;
        status.localScale = scale;
        step = 0.2245f;

        yield return new WaitForSeconds(0.5f);

        while (true)
        {
            // The last frame can overshoot the target, so width is clamped to exactly step * 100
            // before the loop ends.
            if (status.localScale.x >= step * 100)
            {
                scale = status.localScale;
                scale.x = step * 100;
                status.localScale = scale;
                break;
            }
            else
            {
                scale = status.localScale;
                scale.x += step * spd * Time.deltaTime;
                status.localScale = scale;
            }
            yield return null;
        }

        audio.Stop();
    }

    /// <summary>
    /// The badge shows only from a count of 2 upward. For example, a count of 2 shows both zobj
    /// entries with the text "2", while a count of 1 or less hides both.
    /// </summary>
    public virtual void DeCounter(bool isup)
    {
        if (isup) cnt++; else cnt--;
        if (cnt <= 1)
        {
            zobj[0].renderer.enabled = false;
            zobj[1].renderer.enabled = false;
        }
        else
        {
            zobj[0].renderer.enabled = true;
            ((TextMesh)zobj[1].GetComponent(typeof(TextMesh))).text = "" + cnt;
            zobj[1].renderer.enabled = true;
        }
    }

    /// <summary>
    /// Plays level.mnyspnd and shows "-" plus BldCost[0] above this object. The label rises 0.13 in
    /// normalized screen height at 0.09 per second, about 1.4 s, while AppDis fades it.
    /// </summary>
    public virtual IEnumerator Byed()
    {
        Vector3 pos = new Vector3();

        audio.PlayOneShot(level.mnyspnd);

        txt.guiText.enabled = true;
        txt.guiText.text = "-" + level.BldCost[0];
        // Legacy GUIText positions are in 0–1 viewport units, so the screen point is divided by
        // the screen size.
        pos = Camera.main.WorldToScreenPoint(transform.position);
        pos.x = pos.x / Screen.width;
        pos.y = pos.y / Screen.height;
        Vector3 txtpos = txt.position;
        txtpos.x = pos.x;
        txtpos.y = pos.y;
        txt.position = txtpos;

        float oldposy = pos.y;
        // Started by name so that the StopCoroutine call below can end it once the label has
        // finished rising.
        StartCoroutine("AppDis");
        while (true)
        {
            if (txt.position.y >= oldposy + 0.13f) break;
            txtpos = txt.position;
            txtpos.y += 0.09f * Time.deltaTime;
            txt.position = txtpos;
            yield return null;
        }

        txt.guiText.enabled = false;

        StopCoroutine("AppDis");

    }

    /// <summary>
    /// Alpha starts at 0.5 and rises 1.25 per second to 1.2, taking about 0.56 s. It then falls to
    /// 0 over about 0.96 s. Color fields are not clamped, so the value of 1.2 is reachable.
    /// </summary>
    public virtual IEnumerator AppDis()
    {
        Color col = txt.guiText.material.color;
        col.a = 0.5f;
        txt.guiText.material.color = col;
        while (true)
        {
            if (txt.guiText.material.color.a >= 1.2f) break;

            col = txt.guiText.material.color;
            col.a += 1.25f * Time.deltaTime;
            txt.guiText.material.color = col;
            yield return null;
        }
        while (true)
        {
            if (txt.guiText.material.color.a <= 0) break;

            col = txt.guiText.material.color;
            col.a -= 1.25f * Time.deltaTime;
            txt.guiText.material.color = col;
            yield return null;
        }
    }
	
	/// <summary>
	/// Empty method; calling it has no effect.
	/// </summary>
	public virtual void Main () {}
}
