/*
 * A Unity component that runs one cooking job at a time and shows its progress. Make marks the
 * station busy, shows the progress bar, starts smoke and the hatch animation, and waits on
 * Process, which grows the bar while AudioLoop plays sounds. When the bar fills, Make spawns a
 * product for IDs 30 to 36, counts it, and clears the busy flag. Byed floats a cost label upward
 * while AppDis fades it in and out. Awake must run first, because every coroutine uses the child
 * transforms it looks up.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Cook : MonoBehaviour
{
	private LevelStatus level;
	
	public AudioClip MatchSnd;
	
	public AudioClip FireSnd;
	
	public AudioClip WaterSnd;
	
	public AudioClip CutSnd;
	
	public AudioClip RdySnd;
	
	public Transform dsmoke;
	
	private Transform smoke;
	
	private Transform status;
	
	private Transform ramka;
	
	private Transform hatch;
	
	private Transform bkg;
	
	private Transform txt;
	
	public Material[] bkmat;
	
	/// <summary>
	/// Process sets this to 0.2245, so a full bar has an x scale of 0.2245 * 100 = 22.45.
	/// </summary>
	private float step = 1f;
	
	private float localscalex = 22.45f;
	
	public bool isOccupied;
	
	private Vector3 centercook = new Vector3(58, 40, -204);
	
	public Transform[] zobj;
	
	/// <summary>
	/// Count shown by the badge in zobj; DeCounter changes it by one.
	/// </summary>
	private int cnt;
	
	/// <summary>
	/// Bar growth factor per second; Start raises it to 35 when the gadget is owned.
	/// </summary>
	private float spd = 25f;
	
	public virtual void Awake()
	{
		level = ((LevelStatus)UnityEngine.Object.FindObjectOfType(typeof(LevelStatus)));
		dsmoke = this.transform.Find("Particle Building Smoke");
		smoke = this.transform.Find("Particle Cook Smoke");
		status = this.transform.Find("ProgressBar/PBStatus");
		ramka = this.transform.Find("ProgressBar/PBRamka");
		hatch = this.transform.Find("Hatch");
		bkg = this.transform.Find("BckCook");
		bkg.renderer.material = this.bkmat[0];
		UnityRuntimeServices.Invoke(bkg.GetComponent(typeof(Flame)), "StartCoroutine", new object[]{"AnimationLoop"}, typeof(MonoBehaviour));
		// The progress bar stays hidden until Make starts a job.
		ramka.renderer.enabled = false;
		status.renderer.enabled = false;
		txt = this.transform.Find("GUI Text");
		txt.guiText.material.color = this.level.gui.ZahlFrb;
		this.audio.volume = level.account.sndvol;
	}
	
	public virtual void Start()
	{
		if (level.account.GadjetsAv[1])
		{
			this.renderer.material.mainTexture = level.cres.BldUpgrades[2];
			spd = 35;
		}
	}
	
	public virtual System.Collections.IEnumerator Make(int ID)
	{
		GameObject TmpObj = null;
		ramka.renderer.enabled = true;
		status.renderer.enabled = true;
		isOccupied = true;
		// Smoke runs alongside the job and stops itself after 2 seconds.
		StartCoroutine_Auto(Smokie());
		UnityRuntimeServices.Invoke(hatch.GetComponent(typeof(Hatch)), "Stop", new object[0], typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(hatch.GetComponent(typeof(Hatch)), "StartCoroutine", new object[]{"AnimationLoop", 0.1f}, typeof(MonoBehaviour));
		// Make pauses here until Process has filled the bar.
		yield return StartCoroutine_Auto(Process());
		level.StartCoroutine_Auto(level.SalutesStart(1));
		UnityRuntimeServices.Invoke(hatch.GetComponent(typeof(Hatch)), "StopCoroutine", new object[]{"AnimationLoop"}, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(hatch.GetComponent(typeof(Hatch)), "StartCoroutine", new object[]{"WaitLoop"}, typeof(MonoBehaviour));
		if (ID >= 30 && ID <= 36)
		{
			// Subtracting 23 maps IDs 30..36 to prefab slots 7..13.
			var prefab = level.ResPrefab[ID - 23];
			TmpObj = ((GameObject)UnityEngine.Object.Instantiate(prefab, centercook, prefab.transform.rotation));
			RuntimeServices.SetProperty(TmpObj.GetComponent(typeof(ObjectStatus)), "isCookProduct", true);
			DeCounter(true);
			int objectId = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(prefab.GetComponent(typeof(ObjectStatus)), "ObjectID"));
			// The checked addition throws OverflowException instead of wrapping.
			level.ResCount[objectId] = checked(level.ResCount[objectId] + 1);
		}
		level.UpdateGoals();
		this.audio.PlayOneShot(RdySnd);
		isOccupied = false;
		ramka.renderer.enabled = false;
		status.renderer.enabled = false;
	}
	
	public virtual void DeCounter(bool @is)
	{
		if (@is) cnt = checked(cnt + 1); else cnt = checked(cnt - 1);
		// The badge shows only for counts of 2 or more. For example, cnt 2 shows the text "2",
		// while cnt 1 or 0 hides both objects.
		if (cnt <= 1)
		{
			zobj[0].renderer.enabled = false;
			zobj[1].renderer.enabled = false;
		}
		else
		{
			zobj[0].renderer.enabled = true;
			RuntimeServices.SetProperty(zobj[1].GetComponent(typeof(TextMesh)), "text", RuntimeServices.op_Addition(string.Empty, cnt));
			zobj[1].renderer.enabled = true;
		}
	}
	
	public virtual System.Collections.IEnumerator Smokie()
	{
		smoke.particleEmitter.emit = true;
		yield return new WaitForSeconds(2f);
		 
		smoke.particleEmitter.emit = false;
	}
	
	public virtual System.Collections.IEnumerator Process()
	{
		Vector3 scale = status.localScale;
		scale.x = 0;
		status.localScale = scale;
		step = 0.2245f;
		StartCoroutine("AudioLoop");
		yield return new WaitForSeconds(0.5f);
		while (true)
		{
			// Once the bar reaches 22.45, its x scale is set to exactly that value to drop any
			// overshoot from the last frame. At speed 25 it grows 5.6125 per second, so it fills
			// in 4 seconds after the 0.5 second delay. At speed 35 it fills in about 2.86 seconds.
			if (!(status.localScale.x < step * 100))
			{
				scale = status.localScale;
				scale.x = step * 100;
				status.localScale = scale;
				break;
			}
			else
			{
				scale = status.localScale;
				scale.x = status.localScale.x + step * spd * Time.deltaTime;
				status.localScale = scale;
				yield return null;
			}
		}
		this.audio.Stop();
		// Stopping by name works because AudioLoop was started by name.
		StopCoroutine("AudioLoop");
		smoke.particleEmitter.emit = false;
	}
	
	public virtual System.Collections.IEnumerator AudioLoop()
	{
		this.audio.Stop();
		this.audio.clip = MatchSnd;
		this.audio.loop = true;
		this.audio.Play();
		yield return new WaitForSeconds(0.1f);
		 
		this.audio.Stop();
		this.audio.clip = FireSnd;
		this.audio.loop = true;
		this.audio.Play();
		while (true)
		{
			// Each pass layers the two one-shots over the looping fire clip, then waits for the
			// water clip's length.
			this.audio.PlayOneShot(CutSnd);
			this.audio.PlayOneShot(WaterSnd);
			yield return new WaitForSeconds(WaterSnd.length);
		}
	}
	
	public virtual System.Collections.IEnumerator Byed()
	{
		Vector3 pos;
		pos = default(Vector3);
		this.audio.PlayOneShot(level.mnyspnd);
		txt.guiText.enabled = true;
		txt.guiText.text = RuntimeServices.op_Addition("-", level.BldCost[1].ToString());
		pos = Camera.main.WorldToScreenPoint(this.transform.position);
		// Dividing by the screen size gives 0..1 fractions, the normalized screen coordinates that
		// GUIText positions use.
		pos.x = pos.x / Screen.width;
		pos.y = pos.y / Screen.height;
		Vector3 txtpos = txt.position;
		txtpos.x = pos.x;
		txt.position = txtpos;
		txtpos = txt.position;
		txtpos.y = pos.y;
		txt.position = txtpos;
		float oldposy = pos.y;
		StartCoroutine("AppDis");
		while (true)
		{
			// The label rises 0.13 at 0.09 per second, which takes about 1.44 seconds.
			if (!(txt.position.y < oldposy + 0.13f))
			{
				break;
			}
			txtpos = txt.position;
			txtpos.y = txt.position.y + 0.09f * Time.deltaTime;
			txt.position = txtpos;
			yield return null;
		}
		txt.guiText.enabled = false;
		// AppDis is cut off here if it is still fading when the rise ends.
		StopCoroutine("AppDis");
	}
	
	public virtual System.Collections.IEnumerator AppDis()
	{
		Color col = txt.guiText.material.color;
		col.a = 0.5f;
		txt.guiText.material.color = col;
		while (true)
		{
			// Alpha climbs from 0.5 to 1.2 at 1.25 per second, which takes about 0.56 seconds. The
			// second loop then fades it to 0 at the same rate.
			if (!(txt.guiText.material.color.a < 1.2f))
			{
				break;
			}
			col = txt.guiText.material.color;
			col.a = txt.guiText.material.color.a + 1.25f * Time.deltaTime;
			txt.guiText.material.color = col;
			yield return null;
		}
		while (true)
		{
			if (!(txt.guiText.material.color.a > 0))
			{
				yield break;
			}
			col = txt.guiText.material.color;
			col.a = txt.guiText.material.color.a - 1.25f * Time.deltaTime;
			txt.guiText.material.color = col;
			yield return null;
		}
	}
	
	public virtual void Main()
	{
	}
}
