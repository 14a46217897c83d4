using System;

[Serializable]
public class Animation5Creature1 : UnityEngine.MonoBehaviour
{
	private float framespeed;
	private int framecount = 4;
	private float frameoffset = 0.25f;
	private float moffset;
	private float offsetX;
	private float offsetY;
	private int index;
	private UnityEngine.Vector2 scale;
	private UnityEngine.Vector2 Mscale;
	private int i;
	private int j;
	private bool stop;
	private UnityEngine.Vector3 comps = new UnityEngine.Vector3((float)1, (float)0, (float)0);
	private UnityEngine.Vector3 compsy = new UnityEngine.Vector3((float)0, (float)0, (float)(-1));
	private float anglex;
	private float angley;
	public AI5 caracterinfo;
	public static CreatureRes res;

	public Animation5Creature1()
	{
		scale = new UnityEngine.Vector2((float)frameoffset, (float)frameoffset);
		Mscale = new UnityEngine.Vector2((float)(-frameoffset), (float)frameoffset);
	}

	public void Awake()
	{
		caracterinfo = (AI5)((UnityEngine.Component)this).gameObject.GetComponent(typeof(AI5));
		if (!(bool)caracterinfo) UnityEngine.Debug.Log((object)"No AI Found");
		framespeed = 0.05f;
		index = (int)((ObjectStatus)((UnityEngine.Component)this).GetComponent(typeof(ObjectStatus))).ObjectID;
		if (!(bool)res) res = (CreatureRes)UnityEngine.Object.FindObjectOfType(typeof(CreatureRes));
		if (!(bool)AI5.alres) AI5.alres = res;
		((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveNE[index];
	}

	public void Start() => StartCoroutine("AnimationLoop");

	public void LateUpdate() => SwitchLoop();

	public System.Collections.IEnumerator AnimationLoop()
	{
		for (; ; )
		{
			i = 3;
			while (i > -1)
			{
				offsetY = (i * frameoffset);
				j = 0;
				while (j < 4)
				{
					yield return new UnityEngine.WaitForSeconds((float)framespeed);
					offsetX = (j * frameoffset + moffset);
					((UnityEngine.Component)this).renderer.material.mainTextureOffset = (new UnityEngine.Vector2((float)offsetX, (float)offsetY));
					j = (int)(j + 1);
				}
				i = (int)(i - 1);
			}
			yield return null;
		}
	}

	public System.Collections.IEnumerator AnimationDeath()
	{
		offsetY = (3 * frameoffset);
		offsetX = (0 * frameoffset + moffset);
		((UnityEngine.Component)this).renderer.material.mainTextureOffset = (new UnityEngine.Vector2((float)offsetX, (float)offsetY));
		i = 3;
		while (i > -1)
		{
			offsetY = (i * frameoffset);
			j = 0;
			while (j < 4)
			{
				yield return new UnityEngine.WaitForSeconds((float)framespeed);
				offsetX = (j * frameoffset + moffset);
				((UnityEngine.Component)this).renderer.material.mainTextureOffset = (new UnityEngine.Vector2((float)offsetX, (float)offsetY));
				j = (int)(j + 1);
			}
			i = (int)(i - 1);
		}
		UnityEngine.Object.Destroy(this);
	}

	public void SwitchLoop()
	{
		if (caracterinfo.statschanged)
		{
			Creatstatus status = caracterinfo.status;
			if (status == Creatstatus.Idle)
			{
				((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Idle[index];
			}
			else if (status == Creatstatus.Moving)
			{
				anglex = UnityEngine.Vector3.Angle(caracterinfo.dir, comps);
				angley = UnityEngine.Vector3.Angle(caracterinfo.dir, compsy);
				if (!(anglex < 0) && !(anglex > 22.5) && !(angley < 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
					moffset = 0;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveN[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[0];
				}
				else if (!(anglex <= 0) && !(anglex > 22.5) && !(angley >= 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
					moffset = 0;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveN[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[0];
				}
				else if (!(anglex <= 157.5) && !(anglex > 180) && !(angley >= 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
					moffset = 0;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveS[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[4];
				}
				else if (!(anglex < 157.5) && !(anglex > 180) && !(angley < 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
					moffset = 0;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveS[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[4];
				}
				else if (!(anglex <= 22.5) && !(anglex > 67.5) && !(angley >= 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
					moffset = 0;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveNE[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[1];
				}
				else if (!(anglex <= 67.5) && !(anglex > 112.5) && !(angley >= 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
					moffset = 0;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveE[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[2];
				}
				else if (!(anglex <= 112.5) && !(anglex > 157.5) && !(angley >= 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
					moffset = 0;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveSE[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[3];
				}
				else if (!(anglex <= 112.5) && !(anglex >= 157.5) && !(angley < 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)Mscale.x, (float)Mscale.y));
					moffset = frameoffset;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveSE[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[3];
				}
				else if (!(anglex <= 67.5) && !(anglex > 112.5) && !(angley < 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)Mscale.x, (float)Mscale.y));
					moffset = frameoffset;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveE[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[2];
				}
				else if (!(anglex <= 22.5) && !(anglex > 67.5) && !(angley < 90))
				{
					((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)Mscale.x, (float)Mscale.y));
					moffset = frameoffset;
					if (!caracterinfo.isCollect) ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveNE[index]; else ((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Collect[1];
				}
			}
			else if (status == Creatstatus.Death)
			{
				StopCoroutine("AnimationLoop");
				((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
				moffset = 0;
				((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Death[index];
				StartCoroutine(AnimationDeath());
			}
			else if (status == Creatstatus.Eating)
			{
				((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Feed[index];
			}
			else if (status == Creatstatus.Singing)
			{
				((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
				moffset = 0;
				((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Sing[index];
			}
			else if (status == Creatstatus.Fly)
			{
				((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
				moffset = 0;
				((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.Fly[index];
			}
			else if (status == Creatstatus.Drag)
			{
				((UnityEngine.Component)this).renderer.material.mainTextureScale = (new UnityEngine.Vector2((float)scale.x, (float)scale.y));
				moffset = 0;
				((UnityEngine.Component)this).renderer.material.mainTexture = (UnityEngine.Texture)res.MoveN[index];
			}
			caracterinfo.statschanged = false;
		}
	}

	public void Main()
	{
	}
}
