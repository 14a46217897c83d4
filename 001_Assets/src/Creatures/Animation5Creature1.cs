/*
 * Animates a creature by stepping through a 4x4 grid of frames on its material's texture. It swaps
 * the texture sheet whenever the sibling AI5 component flags a status change. A coroutine started
 * in Start moves to the next cell every 0.05 seconds. LateUpdate reads the flag, picks a sheet
 * from the shared CreatureRes by status and movement direction, then clears the flag. On death the
 * looping coroutine is stopped, one pass over the death sheet plays, and then this component is
 * removed.
 */
using System;

[Serializable]
public class Animation5Creature1 : UnityEngine.MonoBehaviour
{
	private float framespeed;
	private int framecount = 4;
	/// <summary>
	/// One grid cell's share of the texture width and height; offsets are multiples of it, from 0
	/// up to 0.75.
	/// </summary>
	private float frameoffset = 0.25f;
	/// <summary>
	/// Added to the horizontal offset: 0 normally, one cell when the sheet is mirrored. A negative
	/// x scale samples leftward from the offset, so shifting by one cell keeps the same cell on
	/// screen.
	/// </summary>
	private float moffset;
	private float offsetX;
	private float offsetY;
	private int index;
	private UnityEngine.Vector2 scale;
	private UnityEngine.Vector2 Mscale;
	private int i;
	private int j;
	private bool stop;
	/// <summary>
	/// Vector3.Angle returns 0 to 180 degrees. Angles to +x (comps) and to -z (compsy) together
	/// tell which of eight directions the creature faces.
	/// </summary>
	private UnityEngine.Vector3 comps = new UnityEngine.Vector3(1, 0, 0);
	private UnityEngine.Vector3 compsy = new UnityEngine.Vector3(0, 0, -1);
	private float anglex;
	private float angley;
	public AI5 caracterinfo;
	/// <summary>
	/// Shared by every instance; the first Awake finds it in the scene and also hands it to
	/// AI5.alres if that is unset.
	/// </summary>
	public static CreatureRes res;

	/// <summary>
	/// scale shows exactly one cell; Mscale shows the same cell flipped horizontally.
	/// </summary>
	public Animation5Creature1()
	{
		scale = new UnityEngine.Vector2(frameoffset, frameoffset);
		Mscale = new UnityEngine.Vector2(-frameoffset, frameoffset);
	}

	public void Awake()
	{
		caracterinfo = (AI5)gameObject.GetComponent(typeof(AI5));
		if (!caracterinfo) UnityEngine.Debug.Log("No AI Found");
		framespeed = 0.05f;
		// Picks this creature's sheet out of each per-creature array in res.
		index = ((ObjectStatus)GetComponent(typeof(ObjectStatus))).ObjectID;
		if (!res) res = (CreatureRes)UnityEngine.Object.FindObjectOfType(typeof(CreatureRes));
		if (!AI5.alres) AI5.alres = res;
		renderer.material.mainTexture = res.MoveNE[index];
	}

	/// <summary>
	/// Started by name so the death branch can stop it with StopCoroutine("AnimationLoop").
	/// </summary>
	public void Start() => StartCoroutine("AnimationLoop");

	public void LateUpdate() => SwitchLoop();

	/// <summary>
	/// Walks rows from offsetY 0.75 down to 0 and columns 0 to 3, waiting before each cell, so one
	/// cycle is 16 cells. Example: row i=1, column j=2, with mirroring on, gives offset (0.75,
	/// 0.25).
	/// </summary>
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
					yield return new UnityEngine.WaitForSeconds(framespeed);
					offsetX = (j * frameoffset + moffset);
					renderer.material.mainTextureOffset = new UnityEngine.Vector2(offsetX, offsetY);
					j = j + 1;
				}
				i = i - 1;
			}
			yield return null;
		}
	}

	public System.Collections.IEnumerator AnimationDeath()
	{
		// Shows the first cell at once so the previous sheet's last cell is not visible during the
		// first wait.
		offsetY = (3 * frameoffset);
		offsetX = (0 * frameoffset + moffset);
		renderer.material.mainTextureOffset = new UnityEngine.Vector2(offsetX, offsetY);
		i = 3;
		while (i > -1)
		{
			offsetY = (i * frameoffset);
			j = 0;
			while (j < 4)
			{
				yield return new UnityEngine.WaitForSeconds(framespeed);
				offsetX = (j * frameoffset + moffset);
				renderer.material.mainTextureOffset = new UnityEngine.Vector2(offsetX, offsetY);
				j = j + 1;
			}
			i = i - 1;
		}
		// Removes only this component; the GameObject stays.
		UnityEngine.Object.Destroy(this);
	}

	public void SwitchLoop()
	{
		// The flag is cleared at the end, so each status change swaps the texture once and leaves
		// the running coroutine to animate it.
		if (caracterinfo.statschanged)
		{
			Creatstatus status = caracterinfo.status;
			if (status == Creatstatus.Idle)
			{
				renderer.material.mainTexture = res.Idle[index];
			}
			else if (status == Creatstatus.Moving)
			{
				// If angley is under 90 the sheet is used as is; otherwise the mirrored branches
				// below are used. For dir (1,0,-1): anglex 45 and angley 45 select the unmirrored
				// NE branch. For dir (1,0,1): anglex 45 and angley 135 select the mirrored NE
				// branch.
				anglex = UnityEngine.Vector3.Angle(caracterinfo.dir, comps);
				angley = UnityEngine.Vector3.Angle(caracterinfo.dir, compsy);
				if (!(anglex < 0) && !(anglex > 22.5) && !(angley < 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
					moffset = 0;
					// While collecting, the shared Collect sheets 0 to 4 replace the per-creature
					// ones, indexed N, NE, E, SE, S.
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveN[index]; else renderer.material.mainTexture = res.Collect[0];
				}
				else if (!(anglex <= 0) && !(anglex > 22.5) && !(angley >= 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
					moffset = 0;
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveN[index]; else renderer.material.mainTexture = res.Collect[0];
				}
				else if (!(anglex <= 157.5) && !(anglex > 180) && !(angley >= 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
					moffset = 0;
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveS[index]; else renderer.material.mainTexture = res.Collect[4];
				}
				else if (!(anglex < 157.5) && !(anglex > 180) && !(angley < 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
					moffset = 0;
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveS[index]; else renderer.material.mainTexture = res.Collect[4];
				}
				else if (!(anglex <= 22.5) && !(anglex > 67.5) && !(angley >= 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
					moffset = 0;
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveNE[index]; else renderer.material.mainTexture = res.Collect[1];
				}
				else if (!(anglex <= 67.5) && !(anglex > 112.5) && !(angley >= 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
					moffset = 0;
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveE[index]; else renderer.material.mainTexture = res.Collect[2];
				}
				else if (!(anglex <= 112.5) && !(anglex > 157.5) && !(angley >= 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
					moffset = 0;
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveSE[index]; else renderer.material.mainTexture = res.Collect[3];
				}
				else if (!(anglex <= 112.5) && !(anglex >= 157.5) && !(angley < 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(Mscale.x, Mscale.y);
					moffset = frameoffset;
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveSE[index]; else renderer.material.mainTexture = res.Collect[3];
				}
				else if (!(anglex <= 67.5) && !(anglex > 112.5) && !(angley < 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(Mscale.x, Mscale.y);
					moffset = frameoffset;
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveE[index]; else renderer.material.mainTexture = res.Collect[2];
				}
				else if (!(anglex <= 22.5) && !(anglex > 67.5) && !(angley < 90))
				{
					renderer.material.mainTextureScale = new UnityEngine.Vector2(Mscale.x, Mscale.y);
					moffset = frameoffset;
					if (!caracterinfo.isCollect) renderer.material.mainTexture = res.MoveNE[index]; else renderer.material.mainTexture = res.Collect[1];
				}
			}
			else if (status == Creatstatus.Death)
			{
				// Stops the loop before the death pass so both coroutines do not write the offset.
				// The scale is reset so the death sheet is never mirrored.
				StopCoroutine("AnimationLoop");
				renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
				moffset = 0;
				renderer.material.mainTexture = res.Death[index];
				StartCoroutine(AnimationDeath());
			}
			else if (status == Creatstatus.Eating)
			{
				renderer.material.mainTexture = res.Feed[index];
			}
			else if (status == Creatstatus.Singing)
			{
				renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
				moffset = 0;
				renderer.material.mainTexture = res.Sing[index];
			}
			else if (status == Creatstatus.Fly)
			{
				renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
				moffset = 0;
				renderer.material.mainTexture = res.Fly[index];
			}
			else if (status == Creatstatus.Drag)
			{
				renderer.material.mainTextureScale = new UnityEngine.Vector2(scale.x, scale.y);
				moffset = 0;
				// Dragging reuses the north-facing movement sheet.
				renderer.material.mainTexture = res.MoveN[index];
			}
			caracterinfo.statschanged = false;
		}
	}

	public void Main()
	{
	}
}
