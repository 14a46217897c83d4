/*
 * Runs one growth plot whose stage, ammount from 0 to 16, is shown as a frame of a 4x4 sprite
 * sheet on GrSprout. The player waters it by clicking while the GrIco icon blinks, paying
 * level.waterprice for four stages. After watering, a 14-second NeedForGrow timer asks for water
 * again and starts Starvation, which takes one stage every 35 seconds. Upd lets other code take
 * stages away. Every change goes through ShowChange, which steps lastammount toward ammount. At 16
 * stages SetGoo keeps one fruit attached in slot1, and at zero Death removes the plot.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Gradka : MonoBehaviour
{
	private float offsetX;
	private float offsetY;
	/// <summary>
	/// Width and height of one cell in texture-offset units: the sheet is 4 cells across, so 0.25
	/// each.
	/// </summary>
	private float frameoffset;
	private int x;
	public Transform slot1;
	private bool isDying;
	private bool lvUp;
	private bool eatable;
	private GameObject FruitClone;
	/// <summary>
	/// Target stage, clamped to 16 when watered; lastammount is the stage currently drawn.
	/// </summary>
	public int ammount;
	private Vector3 pos;
	private bool hint;
	public int lastammount;
	public Transform GrSprout;
	public Transform GrIco;
	public Transform txt;
	/// <summary>
	/// Seconds the opening request has gone unanswered; Start ends the plot once it reaches 10.
	/// </summary>
	private float accum;
	private float oldx;
	private float coeff;
	/// <summary>
	/// Set while a fruit is pending or attached, so SetGoo spawns only one; watering to 16 clears
	/// it.
	/// </summary>
	private bool isfrutted;
	public ParticleEmitter prt;
	private LevelStatus level;
	private GUIGroup gui;

	public Gradka()
	{
		frameoffset = 0.25f;
	}

	public virtual void Awake()
	{
		level = (LevelStatus) FindObjectOfType(typeof(LevelStatus));
		gui = (GUIGroup) FindObjectOfType(typeof(GUIGroup));
		// Int Range excludes its max, so x is 0 or 1 and half of all plots are mirrored on z.
		x = UnityEngine.Random.Range(0, 2);
		if (x == 1)
		{
			var scale = transform.localScale;
			scale.z = -transform.localScale.z;
			transform.localScale = scale;
		}
	}

	/// <summary>
	/// Coroutines that are later stopped are started by string name, because Unity's
	/// StopCoroutine(string) only stops coroutines started that way.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		audio.volume = level.account.sndvol;
		StartCoroutine("ShowChange");
		yield return new WaitForSeconds(2f);
		lvUp = true;
		StopCoroutine("Blink");
		StartCoroutine("Blink");
		StartCoroutine_Auto(Swim());
		while (true)
		{
			// lvUp is cleared by a paid click within 10 seconds, which counts this plot toward
			// level.tforminglv1, clamped to tforminglv1max.
			if (!lvUp)
			{
				level.tforminglv1 = level.tforminglv1 + 1;
				level.tforminglv1 = Mathf.Clamp(level.tforminglv1, 0, level.tforminglv1max);
				if (!level.tformingGoal)
				{
					level.gui.StartCoroutine_Auto(level.gui.BlinkColor());
					level.StartCoroutine_Auto(level.FlowersFly());
				}
				level.UpdateTforming();
				yield break;
			}
			if (accum >= 10f)
			{
				lvUp = false;
				StopCoroutine("Blink");
				GrIco.renderer.enabled = false;
				Death();
				yield break;
			}
			// accum only grows on frames where lvUp is still true, because the !lvUp check returns
			// first.
			accum += Time.deltaTime;
			yield return null;
		}
	}

	public virtual System.Collections.IEnumerator SetGoo()
	{
		while (true)
		{
			// Unity's bool conversion is false for a destroyed object, so this fires once the
			// attached fruit is gone.
			if (!slot1 && !isfrutted)
			{
				isfrutted = true;
				yield return new WaitForSeconds(10f);
				// Changing the prefab's tag makes every clone start with "Null".
				level.ResPrefab[15].tag = "Null";
				FruitClone = (GameObject) Instantiate(level.ResPrefab[15], transform.position + new Vector3(23f, 5f, 0), level.ResPrefab[15].transform.rotation);
				FruitClone.renderer.material.color = new Color(0.25f, 1f, 0);
				RuntimeServices.SetProperty(FruitClone.GetComponent(typeof(Fruit)), "slot", false);
				slot1 = FruitClone.transform;
				level.UpdateRes();
				RuntimeServices.SetProperty(FruitClone.GetComponent(typeof(Fruit)), "parenttree", gameObject);
				UnityRuntimeServices.Invoke(FruitClone.GetComponent(typeof(Fruit)), "Grow", new object[0], typeof(MonoBehaviour));
			}
			else
			{
				yield return null;
			}
		}
	}

	/// <summary>
	/// Takes val stages away; on zero or less it hides the plot from the level's grass list, plays
	/// the shrink to the end, then dies. Otherwise it asks for water again.
	/// </summary>
	public virtual System.Collections.IEnumerator Upd(int val)
	{
		checked
		{
			ammount -= val;
			if (ammount <= 0)
			{
				lvUp = false;
				StopCoroutine("Blink");
				GrIco.renderer.enabled = false;
				gameObject.tag = "Null";
				level.UpdateGrass();
				StopCoroutine("Starvation");
				StopCoroutine("NeedForGrow");
				StopCoroutine("ShowChange");
				yield return StartCoroutine("ShowChange");
				Death();
			}
			else
			{
				lvUp = true;
				StopCoroutine("Blink");
				StartCoroutine("Blink");
				StopCoroutine("ShowChange");
				StartCoroutine("ShowChange");
			}
		}
	}

	/// <summary>
	/// Finds the sheet cell of lastammount, then steps lastammount toward ammount and leaves the
	/// final frame in offsetX and offsetY.
	/// </summary>
	public virtual System.Collections.IEnumerator ShowChange()
	{
		checked
		{
			var counter = 0;
			var startRow = 0;
			var startCol = 0;
			if (ammount > 0)
            {
			    GrSprout.renderer.enabled = true;
            }
			int row;
			int col;
			// Stage n (1 to 16) is cell row 3-(n-1)/4 and column (n-1)%4. For example stage 6
			// gives row 2, column 1, an offset of (0.25, 0.5). Stage 0 starts at row 3, column 0.
			if (lastammount == 0)
			{
				startRow = 3;
				startCol = 0;
			}
			else
			{
				counter = 0;
				for (row = 3; row > -1; row--)
				{
					offsetY = row * frameoffset;
					for (col = 0; col < 4; col++)
					{
						counter++;
						offsetX = col * frameoffset;
						if (counter == lastammount)
						{
							startRow = row;
							startCol = col;
							break;
						}
					}
					if (counter == lastammount)
					{
                        break;
					}
				}
			}
			if (lastammount > ammount)
			{
				if (lastammount == 16)
				{
					StopCoroutine("SetGoo");
				}
				// Shrinking walks columns down and rows up with no waits, so only the offset left
				// after the loop is drawn.
				for (row = startRow; row < 4; row++)
				{
					offsetY = row * frameoffset;
					for (col = startCol; col > -1; col--)
					{
						offsetX = col * frameoffset;
						if (lastammount == ammount)
						{
							break;
						}
						lastammount = lastammount - 1;
					}
					startCol = 3;
					if (lastammount == ammount)
					{
                        break;
					}
				}			
			}
			else if (lastammount < ammount)
			{
				// While growing, ammount is rolled back to lastammount and raised with it, so it
				// holds the stage shown so far. Growth takes 3 seconds per stage; going from 0 to
				// 4 shows frames 1 to 4 over 12 seconds.
				var targetAmmount = ammount;
				ammount = lastammount;
				for (row = startRow; row > -1; row--)
				{
					offsetY = row * frameoffset;
					for (col = startCol; col < 4; col++)
					{
						offsetX = col * frameoffset;
						GrSprout.renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
						if (lastammount == targetAmmount)
						{
							break;
						}
						lastammount = lastammount + 1;
						ammount = ammount + 1;
						yield return new WaitForSeconds(3f);
					}
					startCol = 0;
					if (lastammount == targetAmmount)
					{
                        break;
					}
				}
			}
			// A full plot restarts fruiting and turns on its particles; Death turns them off.
			if (lastammount == 16)
			{
				StopCoroutine("SetGoo");
				StartCoroutine("SetGoo");
                prt.emit = true;
			}
			if (ammount == 0)
            {
			    GrSprout.renderer.enabled = false;
            }
			GrSprout.renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
			// Runs only the first time: the plot gets the "Grass" tag and the level recounts.
			if (!eatable)
			{
				eatable = true;
				gameObject.tag = "Grass";
				level.UpdateGrass();
			}
		}
	}

	public virtual System.Collections.IEnumerator Starvation()
	{
		checked
		{
			yield return new WaitForSeconds(35f);
			// checked makes an int overflow in these blocks throw instead of wrap.
			ammount--;
			if (ammount <= 0)
			{
				StopCoroutine("ShowChange");
				yield return StartCoroutine("ShowChange");
				ammount = 0;
				Death();
			}
			else
			{
				lvUp = true;
				StopCoroutine("Blink");
				StartCoroutine("Blink");
				StopCoroutine("ShowChange");
				StartCoroutine("ShowChange");
				StartCoroutine("Starvation");
			}
		}
	}

	public virtual void Death()
	{
        prt.emit = false;
		lvUp = false;
		gameObject.tag = "Null";
		level.UpdateGrass();
		StopCoroutine("Blink");
		GrIco.renderer.enabled = false;
		// The tag and recount take effect at once; the object itself is destroyed after 1 second.
		Destroy(gameObject, 1);
	}

	/// <summary>
	/// Ping-pongs icon alpha between 0.5 and 1 at 1 per second, so each half swing takes half a
	/// second.
	/// </summary>
	public virtual System.Collections.IEnumerator Blink()
	{
		GrIco.renderer.enabled = true;
		while (true)
		{
			while (true)
			{
				if (!(GrIco.renderer.material.color.a < 1f))
				{
					var maxColor = GrIco.renderer.material.color;
					maxColor.a = 1f;
					GrIco.renderer.material.color = maxColor;
					break;
				}
				var upColor = GrIco.renderer.material.color;
				upColor.a = GrIco.renderer.material.color.a + Time.deltaTime;
				GrIco.renderer.material.color = upColor;
				yield return null;
			}
			while (true)
			{
				if (!(GrIco.renderer.material.color.a > 0.5f))
				{
					var minColor = GrIco.renderer.material.color;
					minColor.a = 0.5f;
					GrIco.renderer.material.color = minColor;
					break;
				}
				var downColor = GrIco.renderer.material.color;
				downColor.a = GrIco.renderer.material.color.a - Time.deltaTime;
				GrIco.renderer.material.color = downColor;
				yield return null;
			}
		}
	}

	public virtual System.Collections.IEnumerator NeedForGrow()
	{
		yield return new WaitForSeconds(14f);
		// Requests water only below full, but starvation starts in every case.
		if (ammount >= 0 && ammount < 16)
		{
			lvUp = true;
			StopCoroutine("Blink");
			StartCoroutine("Blink");
		}
		StartCoroutine("Starvation");
	}

	public virtual void OnMouseOver()
	{
		if (!level.isCtpld && lvUp)
		{
			hint = true;
			gui.cursortx = gui.cursor6tx;
			checked
			{
				// A click counts only while lvUp is true and the credits cover waterprice. It
				// pays, adds four stages capped at 16, and restarts the timers.
				if (Input.GetButtonDown("Fire1") && level.credits >= level.waterprice)
				{
					hint = false;
					gui.cursortx = gui.cursor1tx;
					lvUp = false;
					Instantiate(level.water, transform.position + new Vector3(0, 1f, 0), level.water.rotation);
					level.credits = level.credits - level.waterprice;
					StopCoroutine("Starvation");
					StopCoroutine("Blink");
					GrIco.renderer.enabled = false;
					ammount = ammount + 4;
					if (ammount >= 16)
					{
						isfrutted = false;
						ammount = 16;
					}
					StopCoroutine("ShowChange");
					StartCoroutine("ShowChange");
					StartCoroutine("NeedForGrow");
					StartCoroutine_Auto(Byed());
				}
			}
		}
		else if (!level.isCtpld && !lvUp)
		{
			hint = false;
			gui.cursortx = gui.cursor1tx;
		}
	}

	public virtual void OnMouseEnter()
	{
		pos = Camera.main.WorldToScreenPoint(transform.position);
		// Screen space has its origin at the bottom, GUI space at the top, so y is flipped for
		// OnGUI.
		pos.y = Screen.height - pos.y;
	}

	public virtual void OnMouseExit()
	{
		if (!level.isCtpld)
		{
			hint = false;
			gui.cursortx = gui.cursor1tx;
		}
	}

	public virtual System.Collections.IEnumerator Byed()
	{
		var screenPos = new Vector3();
		audio.PlayOneShot(level.mnyspnd);
		txt.guiText.enabled = true;
		txt.guiText.text = RuntimeServices.op_Addition("-", level.waterprice.ToString());
		// GUIText positions are in viewport units, so screen pixels are divided by the screen
		// size.
		screenPos = Camera.main.WorldToScreenPoint(transform.position);
		screenPos.x = screenPos.x / Screen.width;
		screenPos.y = screenPos.y / Screen.height;
		var txtPosX = txt.position;
		txtPosX.x = screenPos.x;
		txt.position = txtPosX;
		var txtPosY = txt.position;
		txtPosY.y = screenPos.y;
		txt.position = txtPosY;
		var oldPosY = screenPos.y;
		StartCoroutine("AppDis");
		// The label rises 0.13 viewport units at 0.09 per second, about 1.44 seconds, and AppDis
		// is stopped when it ends.
		while (true)
		{
			if (!(txt.position.y < oldPosY + 0.13f))
			{
				break;
			}
			var raisedPos = txt.position;
			raisedPos.y = txt.position.y + 0.09f * Time.deltaTime;
			txt.position = raisedPos;
			yield return null;
		}
		txt.guiText.enabled = false;
		StopCoroutine("AppDis");
	}

	public virtual System.Collections.IEnumerator AppDis()
	{
		var startColor = txt.guiText.material.color;
		startColor.a = 0.5f;
		txt.guiText.material.color = startColor;
		while (true)
		{
			// Alpha climbs from 0.5 past 1 to 1.2 at 1.25 per second, about 0.56 seconds, before
			// fading out.
			if (!(txt.guiText.material.color.a < 1.2f))
			{
				break;
			}
			var fadeInColor = txt.guiText.material.color;
			fadeInColor.a = txt.guiText.material.color.a + 1.25f * Time.deltaTime;
			txt.guiText.material.color = fadeInColor;
			yield return null;
		}
		while (true)
		{
			if (!(txt.guiText.material.color.a > 0f))
			{
				yield break;
			}
			var fadeOutColor = txt.guiText.material.color;
			fadeOutColor.a = txt.guiText.material.color.a - 1.25f * Time.deltaTime;
			txt.guiText.material.color = fadeOutColor;
			yield return null;
		}
	}

	public virtual System.Collections.IEnumerator Swim()
	{
		oldx = GrIco.position.x;
		coeff = UnityEngine.Random.Range(0f, 90f);
		while (true)
		{
			var icoPos = GrIco.position;
			// Sways the icon ±3.3 units around its starting x with a period of π seconds. The
			// random coeff offsets the phase so plots don't move in step.
			icoPos.x = oldx + Mathf.Sin(Time.time * 2 + coeff) * 3.3f;
			GrIco.position = icoPos;
			yield return null;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = level.gui.GzSkin;
		GUI.depth = 11;
		if (hint)
		{
			// The hint box is 80 by 35 pixels, drawn 40 left of and 15 above the cursor point
			// stored by OnMouseEnter.
			GUI.DrawTexture(new Rect(pos.x - 40, pos.y - 15, 80, 35), level.gui.hinttx, ScaleMode.StretchToFill, true, 0f);
			level.gui.Zeichnungsnummer(new Rect(pos.x - 40, pos.y - 15, 80, 30), "$" + level.waterprice, new Vector2(12, 24), level.gui.ZahlFrb);
		}
	}

	public virtual void Main()
	{
	}
}
