/*
 * Plays a scripted sequence of six messages from messages2 as one coroutine, opening and closing
 * the communicator panel through level.gui around them. Each message is written to level.tempstr
 * while the gui's "Talking" coroutine runs; talking is then stopped by name and istlklips cleared.
 * Between messages the sequence polls game state (ResCount entries, evo.isOccupied, StrArr.length)
 * once per frame while hint arrows point at targets. At every wait, a set clsbtrdy flag closes the
 * panel without waiting and ends the whole sequence. The shared fields jmp and accum are reset
 * before each message that offers the next button.
 */
using UnityEngine;
using System.Collections;

public partial class LevelMessages : MonoBehaviour {

	public IEnumerator Level2Messages()
	{
		yield return new WaitForSeconds(1f);

		level.tempstr = string.Empty;
		// Clearing tempstr first means the panel opens empty; the yield waits for the opening to
		// finish before the first message is set.
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));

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
				level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.gui.nxtbtrdy)
			{
				jmp = true;
				level.gui.nextbten = false;
				level.gui.nxtbtrdy = false;
				break;
			}
			// Talking lasts at most 2 s of summed frame time after the tmdel delay. For example,
			// at 60 fps that is about 120 frames, unless next is pressed first.
			if (!(accum < 2f))
			{
				break;
			}
			accum += Time.deltaTime;
			yield return null;
		}
		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		// jmp is true only when next was pressed during the timed loop, so the second wait is
		// skipped. Otherwise the message stays up until next or close is pressed.
		if (!jmp)
		{
			while (true)
			{
				if (level.gui.clsbtrdy)
				{
					level.gui.nextbten = false;
					level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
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
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));

		// Polls once per frame with the panel closed until ResCount[2] becomes positive.
		while (!(level.ResCount[2] > 0))
		{
			yield return null;
		}

		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));

		level.tempstr = messages2[1];
		level.gui.StartCoroutine("Talking");
		// A HintArrowPos entry packs the arrow's target: x gives world x, y gives world z, and z
		// gives the y rotation. For example, (3, 7, 90) places the arrow at x=3, z=7, facing 90
		// degrees, with its height unchanged.
		Vector3 position = HintArrows[0].position;
		position.x = HintArrowPos[5].x;
		position.z = HintArrowPos[5].y;
		HintArrows[0].position = position;
		Vector3 angles = HintArrows[0].eulerAngles;
		angles.y = HintArrowPos[5].z;
		HintArrows[0].eulerAngles = angles;
		// ArrowHint is started by name with the arrow index so that ResetArrow(0) can later clear
		// the same arrow.
		StartCoroutine("ArrowHint", 0);
		yield return new WaitForSeconds(2f);

		level.gui.StopCoroutine("Talking");
		level.gui.istlklips = false;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				// Arrows shown for this message must be reset on every exit path, on close as well
				// as on success.
				ResetArrow(0);
				level.gui.nextbten = false;
				level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.evo.isOccupied)
			{
				ResetArrow(0);
				break;
			}
			yield return null;
		}
		// The panel stays open through this fixed pause before the next message replaces the
		// current one.
		yield return new WaitForSeconds(4.3f);

		level.tempstr = messages2[2];
		level.gui.StartCoroutine("Talking");
		position = HintArrows[0].position;
		position.x = HintArrowPos[9].x;
		position.z = HintArrowPos[9].y;
		HintArrows[0].position = position;
		angles = HintArrows[0].eulerAngles;
		angles.y = HintArrowPos[9].z;
		HintArrows[0].eulerAngles = angles;
		position = HintArrows[1].position;
		position.x = HintArrowPos[10].x;
		position.z = HintArrowPos[10].y;
		HintArrows[1].position = position;
		angles = HintArrows[1].eulerAngles;
		angles.y = HintArrowPos[10].z;
		HintArrows[1].eulerAngles = angles;
		// Two arrows run at once here, so both loop exits reset both indices.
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
				level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			if (level.ResCount[5] > 0)
			{
				ResetArrow(0);
				ResetArrow(1);
				break;
			}
			yield return null;
		}
		// The close is awaited, so the next wait begins only after the panel is fully hidden.
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));

		// This wait is like the ResCount[2] wait, but on entry 31.
		while (!(level.ResCount[31] > 0))
		{
			yield return null;
		}

		level.tempstr = string.Empty;
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(true));

		level.tempstr = messages2[3];
		level.gui.StartCoroutine("Talking");
		position = HintArrows[0].position;
		position.x = HintArrowPos[12].x;
		position.z = HintArrowPos[12].y;
		HintArrows[0].position = position;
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
				level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
				yield break;
			}
			// The panel is not reopened after this condition; message 4 directly replaces message
			// 3 in the open communicator.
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

		// Here the flags are set in the opposite order from the first message. Both are set before
		// polling starts, so a stale nxtbtrdy still cannot skip the message.
		level.gui.nxtbtrdy = false;
		level.gui.nextbten = true;
		while (true)
		{
			if (level.gui.clsbtrdy)
			{
				level.gui.nextbten = false;
				level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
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
					level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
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
				level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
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
					level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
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
		// Awaiting the final close keeps the coroutine alive until the panel is hidden, so a
		// caller that yields on this method resumes only afterward.
		yield return level.gui.StartCoroutine(level.gui.CommunicatorDeploy(false));
	}
}
