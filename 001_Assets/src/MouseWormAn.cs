/*
 * Plays a creature's sprite-sheet animation on its renderer, driven by the status held in the
 * MouseWormAI on the same object. Each LateUpdate polls the AI's statschanged flag and, on a
 * change, picks a texture sheet and starts either the endless loop or a single pass. Frames are
 * 0.25-wide UV cells on a 4x4 grid. When a single pass ends, the shared AI flags isDead, incave,
 * underg and ishunger decide whether the creature is counted out and destroyed, or respawns or
 * goes looking for food.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class MouseWormAn : MonoBehaviour
{
	public Texture2D Idle;
	public Texture2D Ex;
	public Texture2D Ix;
	private int framecount = 4;
	/// <summary>
	/// Width and height of one frame in UV space; with a 4x4 sheet, column j starts at j * 0.25.
	/// </summary>
	private float frameoffset = 0.25f;
	/// <summary>
	/// Added to every horizontal offset. It is 0.25 while the texture is mirrored, so a frame with
	/// j = 1 samples 0.5 back to 0.25, which is the same cell read in reverse.
	/// </summary>
	private float moffset;
	private float offsetX;
	private float offsetY;
	private int i;
	private int j;
	private Vector2 scale;
	private Vector2 Mscale;
	public MouseWormAI caracterinfo;

	public MouseWormAn() : base()
	{
		this.scale = new Vector2(this.frameoffset, this.frameoffset);
		// A negative x scale flips the sheet horizontally for the opposite facing.
		this.Mscale = new Vector2(-this.frameoffset, this.frameoffset);
	}

	public virtual void Awake()
	{
		this.caracterinfo = (MouseWormAI)this.gameObject.GetComponent(typeof(MouseWormAI));
		if (!this.caracterinfo)
		{
			MonoBehaviour.print("No AI Found");
		}
	}

	public virtual void LateUpdate()
	{
		this.SwitchLoop();
	}

	public virtual void SwitchLoop()
	{
		// Work happens only on frames where the AI raised the flag, and clearing it below makes
		// each change play once.
		if (this.caracterinfo.statschanged)
		{
			switch (this.caracterinfo.status)
			{
			case Creatstatus.Idle:
				this.renderer.material.mainTexture = this.Idle;
				// Started by name so the later StopCoroutine("AnimationLoop") calls can end it.
				this.StartCoroutine("AnimationLoop");
				break;
			case Creatstatus.Moving:
				if (this.caracterinfo.incave)
				{
					// An integer Range excludes its maximum, so this is a coin flip between 0 and
					// 1.
					int side = UnityEngine.Random.Range(0, 2);
					if (side == 1)
					{
						this.renderer.material.mainTextureScale = new Vector2(this.scale.x, this.scale.y);
						this.moffset = 0f;
						object ai = this.GetComponent(typeof(MouseWormAI));
						// localPosition is a value type, so the x change is made on a boxed copy
						// and then written back through sandcrater into the AI. This places the
						// crater on the side the sprite faces.
						object crater = UnityRuntimeServices.GetProperty(ai, "sandcrater");
						object craterPos = UnityRuntimeServices.GetProperty(crater, "localPosition");
						RuntimeServices.SetProperty(craterPos, "x", 0.1341f);
						UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(crater, "localPosition", craterPos), new UnityRuntimeServices.MemberValueTypeChange(ai, "sandcrater", crater) });
					}
					else
					{
						this.renderer.material.mainTextureScale = new Vector2(this.Mscale.x, this.Mscale.y);
						this.moffset = this.frameoffset;
						object ai = this.GetComponent(typeof(MouseWormAI));
						object crater = UnityRuntimeServices.GetProperty(ai, "sandcrater");
						object craterPos = UnityRuntimeServices.GetProperty(crater, "localPosition");
						RuntimeServices.SetProperty(craterPos, "x", -0.1341f);
						UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(crater, "localPosition", craterPos), new UnityRuntimeServices.MemberValueTypeChange(ai, "sandcrater", crater) });
					}
					this.StopCoroutine("AnimationLoop");
					this.renderer.material.mainTexture = this.Ex;
					this.StartCoroutine(this.AnimationOnce());
				}
				else
				{
					this.StopCoroutine("AnimationLoop");
					this.renderer.material.mainTexture = this.Ix;
					this.StartCoroutine(this.AnimationOnce());
					// Marks the dive underground so that the end of AnimationOnce respawns the
					// creature or sends it to find food.
					this.caracterinfo.underg = true;
				}
				break;
			case Creatstatus.Death:
				this.StopCoroutine("AnimationLoop");
				this.renderer.material.mainTexture = this.Ix;
				this.StartCoroutine(this.AnimationOnce());
				break;
			}
			this.caracterinfo.statschanged = false;
		}
	}

	public virtual IEnumerator AnimationLoop()
	{
		while (true)
		{
			// Rows run from top (i = 3) to bottom and columns left to right: 16 frames at 0.05 s
			// each, about 0.8 s per cycle.
			this.i = 3;
			while (this.i > -1)
			{
				this.offsetY = this.i * this.frameoffset;
				this.j = 0;
				while (this.j < 4)
				{
					yield return new WaitForSeconds(0.05f);
					this.offsetX = this.j * this.frameoffset + this.moffset;
					this.renderer.material.mainTextureOffset = new Vector2(this.offsetX, this.offsetY);
					this.j = checked(this.j + 1);
				}
				this.i = checked(this.i - 1);
			}
			yield return null;
		}
	}

	public virtual IEnumerator AnimationOnce()
	{
		// Shows the first frame at once, before the first wait.
		this.offsetY = 3f * this.frameoffset;
		this.offsetX = 0f * this.frameoffset + this.moffset;
		this.renderer.material.mainTextureOffset = new Vector2(this.offsetX, this.offsetY);
		// Death underground is counted at once, and the object is removed when the death sound
		// ends, even if the frames have not finished.
		if (this.caracterinfo.isDead && this.caracterinfo.underg)
		{
			// Decrements the level's counter slot chosen by this object's ObjectStatus ObjectID.
			this.caracterinfo.level.ResCount[RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty((ObjectStatus)this.GetComponent(typeof(ObjectStatus)), "ObjectID"))] = checked(this.caracterinfo.level.ResCount[RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty((ObjectStatus)this.GetComponent(typeof(ObjectStatus)), "ObjectID"))] - 1);
			this.audio.PlayOneShot(this.caracterinfo.DeathSnd);
			UnityEngine.Object.Destroy(this.gameObject, this.caracterinfo.DeathSnd.length);
		}
		this.i = 3;
		while (this.i > -1)
		{
			this.offsetY = this.i * this.frameoffset;
			this.j = 0;
			while (this.j < 4)
			{
				yield return new WaitForSeconds(0.05f);
				this.offsetX = this.j * this.frameoffset + this.moffset;
				this.renderer.material.mainTextureOffset = new Vector2(this.offsetX, this.offsetY);
				this.j = checked(this.j + 1);
			}
			this.i = checked(this.i - 1);
		}
		// Death above ground and outside a cave is counted only after the full pass has played.
		if (this.caracterinfo.isDead && !this.caracterinfo.incave && !this.caracterinfo.underg)
		{
			this.caracterinfo.level.ResCount[RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty((ObjectStatus)this.GetComponent(typeof(ObjectStatus)), "ObjectID"))] = checked(this.caracterinfo.level.ResCount[RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty((ObjectStatus)this.GetComponent(typeof(ObjectStatus)), "ObjectID"))] - 1);
			this.audio.PlayOneShot(this.caracterinfo.DeathSnd);
			UnityEngine.Object.Destroy(this.gameObject, this.caracterinfo.DeathSnd.length);
		}
		// After a dive, a hungry creature starts FindFood on the AI and any other creature
		// respawns, and both paths clear underg.
		if (this.caracterinfo.underg && !this.caracterinfo.ishunger)
		{
			this.caracterinfo.RandomSpawn();
			this.caracterinfo.underg = false;
		}
		else if (this.caracterinfo.underg && this.caracterinfo.ishunger)
		{
			this.caracterinfo.StartCoroutine(this.caracterinfo.FindFood());
			this.caracterinfo.underg = false;
		}
	}

	public virtual void Main()
	{
	}
}
