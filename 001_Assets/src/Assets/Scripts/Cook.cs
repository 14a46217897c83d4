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
	
	private float step = 1f;
	
	private float localscalex = 22.45f;
	
	public bool isOccupied;
	
	private Vector3 centercook = new Vector3((float)58, (float)40, (float)(-204));
	
	public Transform[] zobj;
	
	private int cnt;
	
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
			this.renderer.material.mainTexture = (Texture)level.cres.BldUpgrades[2];
			spd = 35;
		}
	}
	
	public virtual System.Collections.IEnumerator Make(int ID)
	{
		GameObject TmpObj = null;
		ramka.renderer.enabled = true;
		status.renderer.enabled = true;
		isOccupied = true;
		StartCoroutine_Auto(Smokie());
		UnityRuntimeServices.Invoke(hatch.GetComponent(typeof(Hatch)), "Stop", new object[0], typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(hatch.GetComponent(typeof(Hatch)), "StartCoroutine", new object[]{"AnimationLoop", (object)0.1f}, typeof(MonoBehaviour));
		yield return StartCoroutine_Auto(Process());
		level.StartCoroutine_Auto(level.SalutesStart(1));
		UnityRuntimeServices.Invoke(hatch.GetComponent(typeof(Hatch)), "StopCoroutine", new object[]{"AnimationLoop"}, typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(hatch.GetComponent(typeof(Hatch)), "StartCoroutine", new object[]{"WaitLoop"}, typeof(MonoBehaviour));
		if (ID >= 30 && ID <= 36)
		{
			var prefab = level.ResPrefab[ID - 23];
			TmpObj = ((GameObject)UnityEngine.Object.Instantiate(prefab, centercook, prefab.transform.rotation));
			RuntimeServices.SetProperty(TmpObj.GetComponent(typeof(ObjectStatus)), "isCookProduct", true);
			DeCounter(true);
			int objectId = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(prefab.GetComponent(typeof(ObjectStatus)), "ObjectID"));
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
		int n;
		int a = n = 0;
		Vector3 r;
		Vector3 b = r = status.localScale;
		float t;
		b.x = t = a;
		Vector3 w;
		status.localScale = w = b;
		step = 0.2245f;
		StartCoroutine("AudioLoop");
		yield return new WaitForSeconds(0.5f);
		while (true)
		{
			if (!(status.localScale.x < step * 100))
			{
				float e = step * 100;
				Vector3 g = status.localScale;
				float y;
				g.x = y = e;
				Vector3 z;
				status.localScale = z = g;
				break;
			}
			else
			{
				float by;
				float i = by = status.localScale.x + step * spd * Time.deltaTime;
				Vector3 @as;
				Vector3 j = @as = status.localScale;
				float bl;
				j.x = bl = i;
				Vector3 bt;
				status.localScale = bt = j;
				yield return null;
			}
		}
		this.audio.Stop();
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
		pos.x = pos.x / Screen.width;
		pos.y = pos.y / Screen.height;
		float n;
		float a = n = pos.x;
		Vector3 r;
		Vector3 b = r = txt.position;
		float t;
		b.x = t = a;
		Vector3 w;
		txt.position = w = b;
		float x;
		float e = x = pos.y;
		Vector3 y;
		Vector3 g = y = txt.position;
		float z;
		g.y = z = e;
		Vector3 @as;
		txt.position = @as = g;
		float oldposy = pos.y;
		StartCoroutine("AppDis");
		while (true)
		{
			if (!(txt.position.y < oldposy + 0.13f))
			{
				break;
			}
			float bl;
			float i = bl = txt.position.y + 0.09f * Time.deltaTime;
			Vector3 bt;
			Vector3 j = bt = txt.position;
			float hp;
			j.y = hp = i;
			Vector3 id;
			txt.position = id = j;
			yield return null;
		}
		txt.guiText.enabled = false;
		StopCoroutine("AppDis");
	}
	
	public virtual System.Collections.IEnumerator AppDis()
	{
		float n;
		float a = n = 0.5f;
		Color r;
		Color b = r = txt.guiText.material.color;
		float t;
		b.a = t = a;
		Color w;
		txt.guiText.material.color = w = b;
		while (true)
		{
			if (!(txt.guiText.material.color.a < 1.2f))
			{
				break;
			}
			float x;
			float e = x = txt.guiText.material.color.a + 1.25f * Time.deltaTime;
			Color y;
			Color g = y = txt.guiText.material.color;
			float z;
			g.a = z = e;
			Color @as;
			txt.guiText.material.color = @as = g;
			yield return null;
		}
		while (true)
		{
			if (!(txt.guiText.material.color.a > 0))
			{
				yield break;
			}
			float bl;
			float i = bl = txt.guiText.material.color.a - 1.25f * Time.deltaTime;
			Color bt;
			Color j = bt = txt.guiText.material.color;
			float hp;
			j.a = hp = i;
			Color id;
			txt.guiText.material.color = id = j;
			yield return null;
		}
	}
	
	public virtual void Main()
	{
	}
}
