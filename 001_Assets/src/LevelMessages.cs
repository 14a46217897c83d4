/*
 * Runs scripted tutorial dialogues as Unity coroutines and drives pulsing hint arrows that point
 * at parts of the scene. Each message step clears level.tempstr, waits for
 * level.gui.CommunicatorDeploy(true) to open the panel, sets the text and starts the gui's
 * "Talking" coroutine. It then uses the gui flags as a handshake: nextbten enables the next
 * button, nxtbtrdy reports a press and clsbtrdy reports a close. Between messages the coroutines
 * poll level state (ResCount entries, StrArr, evo, customer, a tagged object). jmp, accum and
 * crsnp are shared by every step, so only one sequence should run at a time.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
[Serializable]
public partial class LevelMessages : MonoBehaviour
{
	
	public LevelStatus level;
	
	/// <summary>
	/// Pause after "Talking" starts before the next button is enabled; the 2 second auto-advance
	/// timer only begins after this delay.
	/// </summary>
	private float tmdel = 0.1f;
	/// <summary>
	/// Arrows are addressed by index in every coroutine here; the sequences only use indexes 0 and
	/// 1.
	/// </summary>
	public Transform[] HintArrows;
	/// <summary>
	/// Each entry packs a placement: x and y become the arrow's world x and z, and z becomes its
	/// yaw (eulerAngles.y). The indexes read here go up to 12, so the array needs at least 13
	/// entries.
	/// </summary>
	public Vector3[] HintArrowPos;
	/// <summary>
	/// Four screen-pixel points filled by ScaleSnaps; SnapArrowHint reads the one chosen by crsnp
	/// every frame.
	/// </summary>
	public Vector2[] SnapArrHintPos = new Vector2[4];
	
	/// <summary>
	/// Indexed directly by the matching MessagesLv coroutine: messages1 needs 3 entries, messages2
	/// needs 6 and messages3 needs 5, or the sequence throws when it reaches the missing line.
	/// </summary>
	public string[] messages1;
	public string[] messages2;
	public string[] messages3;
	public string[] messages4;
	public string[] messages5;
	public string[] messages6;
	public string[] messages7;
	public string[] messages8;
	public string[] messages9;
	public string[] messages10;
	public string[] messages15;
	

	/// <summary>
	/// Index into SnapArrHintPos for the snapped arrow. Because SnapArrowHint rereads it every
	/// frame, setting it while that coroutine runs moves the arrow at once.
	/// </summary>
	private byte crsnp;
	
	/// <summary>
	/// MessagesLv3 replaces this with a fresh two-slot array before each StrArr.Add, so entries
	/// already stored in StrArr are never changed through this field.
	/// </summary>
	private UnityScript.Lang.Array Elems = new UnityScript.Lang.Array(2);
	
	/// <summary>
	/// Set when the next button ended a timed wait, so the step can skip its second wait for a
	/// press.
	/// </summary>
	private bool jmp;
	/// <summary>
	/// Seconds spent in the current timed wait; the wait ends once this reaches 2.
	/// </summary>
	private float accum;
	
	
	
	
	
	public bool fleafrag;
	public string[] tmpstr;
	

	/// <summary>
	/// Fills the four snap points in screen pixels, with y counted up from the bottom edge; aspst
	/// shifts only the two right-hand points left. Example at 1920x1080 with aspst 0: [0] = (960,
	/// 981), [1] = (1775, 400), [2] = (1815, 875), [3] = (960, 143), where 1080/17 truncates to 63.
	/// In windowed mode, fixed points are used instead.
	/// </summary>
	public virtual void ScaleSnaps(float aspst)
	{
		bool isFullScreen = level.account.tglfullscr;
		if (isFullScreen)
		{
			// Integer subtraction runs in a checked context, so an overflow throws instead of
			// wrapping.
			SnapArrHintPos[0] = new Vector2((float)((double)level.account.curres.width * 0.5), (float)checked(checked(level.account.curres.height - 19) - 80));
			SnapArrHintPos[1] = new Vector2(checked(checked(checked(level.account.curres.width - 65) - 80) - aspst), 400f);
			SnapArrHintPos[2] = new Vector2(checked(checked(checked(level.account.curres.width - 65) - 40) - aspst), (float)checked(level.account.curres.height - 5 - 200));
			SnapArrHintPos[3] = new Vector2((float)((double)level.account.curres.width * 0.5), (float)checked(checked(level.account.curres.height / 17) + 80));
		}
		else
		{
			SnapArrHintPos[0] = new Vector2(400f, 501f);
			SnapArrHintPos[1] = new Vector2(700f, 256f);
			SnapArrHintPos[2] = new Vector2(695f, 495f);
			SnapArrHintPos[3] = new Vector2(400f, 115f);
		}
	}
	
	/// <summary>
	/// StopCoroutine by name stops every ArrowHint and SnapArrowHint started by name on this
	/// behaviour, not just the one for id. With two arrows running, the first ResetArrow call
	/// already stops both pulses. Colour and scale are restored because a pulse stopped mid-cycle
	/// leaves them part-way. The values 0.35 and opaque white are the baseline that ArrowHint
	/// starts from.
	/// </summary>
	public virtual void ResetArrow(int id)
	{
		level.ishelp = false;
		StopCoroutine("ArrowHint");
		StopCoroutine("SnapArrowHint");
		HintArrows[id].renderer.enabled = false;
		HintArrows[id].renderer.material.color = new Color(1f, 1f, 1f, 1f);
		HintArrows[id].localScale = new Vector3(0.35f, 0.35f, 1f);
	}
	
	/// <summary>
	/// Shows the arrow at half alpha, then pulses until it is stopped. Each half-cycle takes ten
	/// 0.02 s steps: alpha, r, g and b change by 0.05/0.02 per step, and scale changes by 0.005 per
	/// step. Starting from ResetArrow's values, alpha runs 0.5 → 1.0 → 0.5 and scale runs 0.35 →
	/// 0.40 → 0.35. Each cycle ends where it began, so the arrow does not drift over time. It also
	/// sets level.ishelp, which ResetArrow clears.
	/// </summary>
	public virtual IEnumerator ArrowHint(int id)
	{
		level.ishelp = true;
		HintArrows[id].renderer.enabled = true;
		Color color = HintArrows[id].renderer.material.color;
		color.a = 0.5f;
		HintArrows[id].renderer.material.color = color;
		while (true)
		{
			for (int i = 0; i < 10; i = checked(i + 1))
			{
				color = HintArrows[id].renderer.material.color;
				color.a += 0.05f;
				color.r += 0.02f;
				color.g += 0.02f;
				color.b += 0.02f;
				HintArrows[id].renderer.material.color = color;
				Vector3 scale = HintArrows[id].localScale;
				scale.x += 0.005f;
				scale.y += 0.005f;
				HintArrows[id].localScale = scale;
				yield return new WaitForSeconds(0.02f);
			}
			for (int i = 0; i < 10; i = checked(i + 1))
			{
				color = HintArrows[id].renderer.material.color;
				color.a -= 0.05f;
				color.r -= 0.02f;
				color.g -= 0.02f;
				color.b -= 0.02f;
				HintArrows[id].renderer.material.color = color;
				Vector3 scale = HintArrows[id].localScale;
				scale.x -= 0.005f;
				scale.y -= 0.005f;
				HintArrows[id].localScale = scale;
				yield return new WaitForSeconds(0.02f);
			}
			// One extra frame per cycle, so a full cycle is about 0.4 s plus a frame.
			yield return null;
		}
	}
	
	/// <summary>
	/// Starts the pulse, then each frame moves the arrow to the origin of the camera ray through
	/// SnapArrHintPos[crsnp]. The Vector2 becomes a Vector3 with z 0, so the origin lies on the
	/// camera's near plane. The arrow keeps its own y, so only its horizontal position follows the
	/// screen point.
	/// </summary>
	public virtual IEnumerator SnapArrowHint(int id)
	{
		StartCoroutine("ArrowHint", id);
		while (true)
		{
			Vector3 pos = Camera.main.ScreenPointToRay(SnapArrHintPos[crsnp]).origin;
			pos.y = HintArrows[id].position.y;
			HintArrows[id].position = pos;
			yield return null;
		}
	}
	
	/// <summary>
	/// Each message step follows one pattern. The next button is enabled only after tmdel. A close
	/// press ends the whole sequence and hides the panel. A next press, or 2 s of waiting, stops
	/// the lip animation. If 2 s passed without a press, a press is still required before
	/// continuing. Example: a press at 0.5 s sets jmp, and the second wait is skipped.
	/// </summary>
	public virtual IEnumerator MessagesLv1()
	{
		yield return new WaitForSeconds(1f);
		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));
		level.tempstr = messages1[0];
		level.gui.StartCoroutine("Talking");
		jmp = false;
		accum = 0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten = true;
		// Clears any stale press left over from an earlier message, so it cannot skip this one.
		level.gui.nxtbtrdy = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			// The timer ran out: talking stops, but the message stays until the player presses
			// next.
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
					yield break;
				}
				if (level.gui.nxtbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.nxtbtrdy = false;
					break;
				}
				yield return null;
			}
		}
		level.tempstr = messages1[1];
		level.gui.StartCoroutine("Talking");
		// Turns the arrow to the yaw in HintArrowPos[6] and snaps it to screen point [2].
		Vector3 angles = HintArrows[0].eulerAngles;
		angles.y = HintArrowPos[6].z;
		HintArrows[0].eulerAngles = angles;
		crsnp = 2;
		StartCoroutine("SnapArrowHint", 0);
		// These hints have no next button; the text plays for a fixed 2 s, and then the step waits
		// for a game event.
		yield return new WaitForSeconds(2f);
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				ResetArrow(0);
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			// Advances only once ResCount[1] turns positive.
			if (level.ResCount[1] > 0)
			{
				ResetArrow(0);
				break;
			}
			yield return null;
		}
		// The panel stays closed until an object tagged "Cret" exists.
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
		while (!GameObject.FindWithTag("Cret"))
		{
			yield return null;
		}
		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));
		level.tempstr = messages1[2];
		level.gui.StartCoroutine("Talking");
		angles = HintArrows[0].eulerAngles;
		angles.y = HintArrowPos[1].z;
		HintArrows[0].eulerAngles = angles;
		crsnp = 1;
		StartCoroutine("SnapArrowHint", 0);
		jmp = false;
		accum = 0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten = true;
		level.gui.nxtbtrdy = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				ResetArrow(0);
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					ResetArrow(0);
					level.gui.nextbten = false;
					level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
					yield break;
				}
				if (level.gui.nxtbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.nxtbtrdy = false;
					break;
				}
				yield return null;
			}
		}
		// The arrow is also reset on the normal path, because the snapped arrow keeps running
		// until ResetArrow stops it.
		ResetArrow(0);
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
	}
	
	public virtual IEnumerator MessagesLv2()
	{
		yield return new WaitForSeconds(1f);
		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));
		level.tempstr = messages2[0];
		level.gui.StartCoroutine("Talking");
		jmp = false;
		accum = 0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten = true;
		level.gui.nxtbtrdy = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
					yield break;
				}
				if (level.gui.nxtbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.nxtbtrdy = false;
					break;
				}
				yield return null;
			}
		}
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
		// Polls each frame with the panel hidden, until ResCount[2] turns positive.
		while (!(level.ResCount[2] > 0))
		{
			yield return null;
		}
		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));
		level.tempstr = messages2[1];
		level.gui.StartCoroutine("Talking");
		// Places arrow 0 from HintArrowPos[5] without snapping, so it stays fixed in the world
		// rather than following a screen point.
		Vector3 pos = HintArrows[0].position;
		pos.x = HintArrowPos[5].x;
		pos.z = HintArrowPos[5].y;
		HintArrows[0].position = pos;
		Vector3 angles = HintArrows[0].eulerAngles;
		angles.y = HintArrowPos[5].z;
		HintArrows[0].eulerAngles = angles;
		StartCoroutine("ArrowHint", 0);
		yield return new WaitForSeconds(2f);
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				ResetArrow(0);
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			// The step continues once level.evo reports it is occupied.
			if (level.evo.isOccupied)
			{
				ResetArrow(0);
				break;
			}
			yield return null;
		}
		// Fixed 4.3 s pause before the next line; a close press during it is not checked.
		yield return new WaitForSeconds(4.3f);
		level.tempstr = messages2[2];
		level.gui.StartCoroutine("Talking");
		pos = HintArrows[0].position;
		pos.x = HintArrowPos[9].x;
		pos.z = HintArrowPos[9].y;
		HintArrows[0].position = pos;
		angles = HintArrows[0].eulerAngles;
		angles.y = HintArrowPos[9].z;
		HintArrows[0].eulerAngles = angles;
		pos = HintArrows[1].position;
		pos.x = HintArrowPos[10].x;
		pos.z = HintArrowPos[10].y;
		HintArrows[1].position = pos;
		angles = HintArrows[1].eulerAngles;
		angles.y = HintArrowPos[10].z;
		HintArrows[1].eulerAngles = angles;
		// Two arrows pulse at once, but both share the coroutine name "ArrowHint", so either
		// ResetArrow call stops both.
		StartCoroutine("ArrowHint", 0);
		StartCoroutine("ArrowHint", 1);
		yield return new WaitForSeconds(2f);
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				ResetArrow(0);
				ResetArrow(1);
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			// Waits for ResCount[5] to turn positive.
			if (level.ResCount[5] > 0)
			{
				ResetArrow(0);
				ResetArrow(1);
				break;
			}
			yield return null;
		}
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
		// Panel hidden until ResCount[31] is positive.
		while (!(level.ResCount[31] > 0))
		{
			yield return null;
		}
		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));
		level.tempstr = messages2[3];
		level.gui.StartCoroutine("Talking");
		pos = HintArrows[0].position;
		pos.x = HintArrowPos[12].x;
		pos.z = HintArrowPos[12].y;
		HintArrows[0].position = pos;
		angles = HintArrows[0].eulerAngles;
		angles.y = HintArrowPos[12].z;
		HintArrows[0].eulerAngles = angles;
		StartCoroutine("ArrowHint", 0);
		yield return new WaitForSeconds(2f);
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				ResetArrow(0);
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			// Continues as soon as StrArr holds any entry.
			if (level.StrArr.length > 0)
			{
				ResetArrow(0);
				break;
			}
			yield return null;
		}
		level.tempstr = messages2[4];
		level.gui.StartCoroutine("Talking");
		jmp = false;
		accum = 0;
		yield return new WaitForSeconds(tmdel);
		// No yield separates these two writes, so their order relative to each other cannot be
		// observed.
		level.gui.nxtbtrdy = false;
		level.gui.nextbten = true;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
					yield break;
				}
				if (level.gui.nxtbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.nxtbtrdy = false;
					break;
				}
				yield return null;
			}
		}
		level.tempstr = messages2[5];
		level.gui.StartCoroutine("Talking");
		jmp = false;
		accum = 0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten = true;
		level.gui.nxtbtrdy = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
					yield break;
				}
				if (level.gui.nxtbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.nxtbtrdy = false;
					break;
				}
				yield return null;
			}
		}
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
	}
	
	public virtual IEnumerator MessagesLv3()
	{
		// The customer is looked up once, before any waiting, and reused by every FlyDown call
		// below.
		Customer customer = (Customer)FindObjectOfType(typeof(Customer));
		yield return new WaitForSeconds(1f);
		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));
		level.tempstr = messages3[0];
		level.gui.StartCoroutine("Talking");
		jmp = false;
		accum = 0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nxtbtrdy = false;
		level.gui.nextbten = true;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				// Even when the tutorial is closed here, the storage entry and the customer's
				// descent still happen, so play can continue without the remaining messages.
				Elems = new UnityScript.Lang.Array(2);
				Elems[0] = 31;
				Elems[1] = 20;
				level.StrArr.Add(Elems);
				// Calls StorageUP with the first element of StrArr[0], which is the oldest entry
				// in StrArr, not necessarily the one just added.
				level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(level.StrArr[0], string.Empty, new object[] { 0 })), 0, false);
				customer.StartCoroutine_Auto(customer.FlyDown());
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					Elems = new UnityScript.Lang.Array(2);
					Elems[0] = 31;
					Elems[1] = 20;
					level.StrArr.Add(Elems);
					level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(level.StrArr[0], string.Empty, new object[] { 0 })), 0, false);
					customer.StartCoroutine_Auto(customer.FlyDown());
					level.gui.nextbten = false;
					level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
					yield break;
				}
				if (level.gui.nxtbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.nxtbtrdy = false;
					break;
				}
				yield return null;
			}
		}
		// On the normal path the same entry is stored, and ResCount[31] is also raised by 20; the
		// close paths above skip this increase.
		Elems = new UnityScript.Lang.Array(2);
		Elems[0] = 31;
		Elems[1] = 20;
		level.StrArr.Add(Elems);
		level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(level.StrArr[0], string.Empty, new object[] { 0 })), 0, false);
		level.ResCount[31] += 20;
		level.tempstr = messages3[1];
		level.gui.StartCoroutine("Talking");
		Vector3 angles = HintArrows[0].eulerAngles;
		angles.y = HintArrowPos[11].z;
		HintArrows[0].eulerAngles = angles;
		// Snaps the arrow to screen point [3].
		crsnp = 3;
		StartCoroutine("SnapArrowHint", 0);
		jmp = false;
		accum = 0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten = true;
		level.gui.nxtbtrdy = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				customer.StartCoroutine_Auto(customer.FlyDown());
				ResetArrow(0);
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					customer.StartCoroutine_Auto(customer.FlyDown());
					ResetArrow(0);
					level.gui.nextbten = false;
					level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
					yield break;
				}
				if (level.gui.nxtbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.nxtbtrdy = false;
					break;
				}
				yield return null;
			}
		}
		ResetArrow(0);
		// Yielding the FlyDown coroutine holds the next message until the customer's descent
		// completes.
		yield return customer.StartCoroutine_Auto(customer.FlyDown());
		level.tempstr = messages3[2];
		level.gui.StartCoroutine("Talking");
		Vector3 pos = HintArrows[0].position;
		pos.x = HintArrowPos[7].x;
		pos.z = HintArrowPos[7].y;
		HintArrows[0].position = pos;
		angles = HintArrows[0].eulerAngles;
		angles.y = HintArrowPos[7].z;
		HintArrows[0].eulerAngles = angles;
		StartCoroutine("ArrowHint", 0);
		yield return new WaitForSeconds(2f);
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				ResetArrow(0);
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			// This reads level.customer rather than the customer found at the start.
			if (level.customer.isFlyToSell)
			{
				ResetArrow(0);
				break;
			}
			yield return null;
		}
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
		// 1.2 s pause with the panel closed before the next message opens.
		yield return new WaitForSeconds(1.2f);
		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));
		level.tempstr = messages3[3];
		level.gui.StartCoroutine("Talking");
		jmp = false;
		accum = 0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten = true;
		level.gui.nxtbtrdy = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
					yield break;
				}
				if (level.gui.nxtbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.nxtbtrdy = false;
					break;
				}
				yield return null;
			}
		}
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
		// Polls each frame until ResCount[31] is positive before showing the last message.
		while (!(level.ResCount[31] > 0))
		{
			yield return null;
		}
		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(true));
		level.tempstr = messages3[4];
		level.gui.StartCoroutine("Talking");
		jmp = false;
		accum = 0;
		yield return new WaitForSeconds(tmdel);
		level.gui.nextbten = true;
		level.gui.nxtbtrdy = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				level.gui.nextbten = false;
				level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
					yield break;
				}
				if (level.gui.nxtbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.nxtbtrdy = false;
					break;
				}
				yield return null;
			}
		}
		yield return level.gui.StartCoroutine_Auto(level.gui.CommunicatorDeploy(false));
	}
}
