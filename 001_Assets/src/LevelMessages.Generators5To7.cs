/*
 * Three scripted tutorial dialogues (sets 5, 6 and 7) run as hand-written coroutine state machines
 * that drive the communicator GUI. Each enumerator's MoveNext resumes at the case stored in
 * _state. A case either falls through to another with continue, pauses with Yield(next,
 * instruction) or YieldDefault(next), or ends the sequence by returning false. All timing and
 * input state is shared with the owner and its GUI: owner.jmp, owner.accum and owner.tmdel, plus
 * the GUI flags nextbten (next button shown), nxtbtrdy (next pressed) and clsbtrdy (close
 * pressed). Pressing close at any waiting step hides the communicator and ends the sequence; only
 * the set 5 gameplay waits do not check it.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

public partial class LevelMessages : MonoBehaviour
{
	internal sealed partial class Messages5Generator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
	{
		/// <summary>
		/// Plays messages5[0] to [5]. An arrow hint waits for level.isCtpld, and after it the
		/// communicator is hidden for 15 seconds before the last two messages.
		/// </summary>
		[System.Serializable]
		internal sealed class Messages5Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Unity's eulerAngles and position are properties that return Vector3 copies, so each
			/// edit copies the value, changes one component and assigns it back through these
			/// fields.
			/// </summary>
			internal Vector3 snapEuler;

			/// <summary>
			/// Receives HintArrowPos[n].x as the arrow's world x. The z coordinate is taken from .y
			/// of the same entry.
			/// </summary>
			internal Vector3 hintPositionX;

			internal Vector3 hintPositionZ;

			/// <summary>
			/// Receives HintArrowPos[n].z as the arrow's yaw, so one Vector3 entry packs x, z and
			/// yaw.
			/// </summary>
			internal Vector3 hintEuler;

			internal LevelMessages owner;

			public Messages5Enumerator(LevelMessages owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// step starts from _state. Any value not listed, including the first call, takes the
			/// default case.
			/// </summary>
			public override bool MoveNext()
			{
				int step = _state;
				// The loop lets continue jump straight to another case in the same frame, so
				// branching costs no extra frame.
				while (true)
				{
					switch (step)
					{
					// Terminal state: any call after the sequence finished returns false at once.
					case 1:
						return false;
					// The text is cleared before the panel slides in, so the previous message is
					// not visible while it opens.
					case 2:
						owner.level.tempstr = string.Empty;
						// Yielding the started coroutine makes this step wait until
						// CommunicatorDeploy(true) has finished.
						return Yield(3, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
					case 3:
						// jmp and accum are reset here because the talk window in case 5 reads
						// both.
						owner.level.tempstr = owner.messages5[0];
						owner.level.gui.StartCoroutine("Talking");
						owner.jmp = false;
						owner.accum = 0;
						// The next button is only offered after tmdel seconds, so an early tap
						// cannot skip the line.
						return Yield(4, new WaitForSeconds(owner.tmdel));
					case 4:
						// nxtbtrdy is cleared so a press left over from an earlier line is not
						// counted.
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						step = 5;
						continue;
					// Talk window: lips move for up to 2 seconds of summed deltaTime, which is
					// about 120 frames at 60 fps. A next press during the window sets jmp and cuts
					// it short. After the window, jmp decides whether to skip the wait in case 6.
					case 5:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum += Time.deltaTime;
							return YieldDefault(5);
						}
						// The window has ended by either route, so the lip animation stops.
						owner.level.gui.StopCoroutine("Talking");
						owner.level.gui.istlklips = false;
						step = owner.jmp ? 101 : 6;
						continue;
					// The next button is still shown; this case waits with no time limit for next
					// or close.
					case 6:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
							step = 101;
							continue;
						}
						return YieldDefault(6);
					// Second line; cases 7 to 9 repeat the timing of cases 4 to 6.
					case 101:
						owner.level.tempstr = owner.messages5[1];
						owner.level.gui.StartCoroutine("Talking");
						owner.jmp = false;
						owner.accum = 0;
						return Yield(7, new WaitForSeconds(owner.tmdel));
					case 7:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						step = 8;
						continue;
					case 8:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum += Time.deltaTime;
							return YieldDefault(8);
						}
						owner.level.gui.StopCoroutine("Talking");
						owner.level.gui.istlklips = false;
						step = owner.jmp ? 102 : 9;
						continue;
					case 9:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
							step = 102;
							continue;
						}
						return YieldDefault(9);
					// Third line, with arrow 0 turned to the yaw packed in HintArrowPos[11]. crsnp
					// is set before SnapArrowHint starts.
					case 102:
						owner.level.tempstr = owner.messages5[2];
						owner.level.gui.StartCoroutine("Talking");
						snapEuler = owner.HintArrows[0].eulerAngles;
						snapEuler.y = owner.HintArrowPos[11].z;
						owner.HintArrows[0].eulerAngles = snapEuler;
						owner.crsnp = 3;
						owner.StartCoroutine("SnapArrowHint", 0);
						owner.jmp = false;
						owner.accum = 0;
						return Yield(10, new WaitForSeconds(owner.tmdel));
					case 10:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						step = 11;
						continue;
					case 11:
						// Arrow 0 is active from here on, so this exit resets it before closing.
						if (owner.level.gui.clsbtrdy)
						{
							owner.ResetArrow(0);
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum += Time.deltaTime;
							return YieldDefault(11);
						}
						owner.level.gui.StopCoroutine("Talking");
						owner.level.gui.istlklips = false;
						step = owner.jmp ? 103 : 12;
						continue;
					case 12:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							owner.ResetArrow(0);
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
							step = 103;
							continue;
						}
						return YieldDefault(12);
					// The snapped arrow is reset before the same arrow is moved to
					// HintArrowPos[13] and run with ArrowHint.
					case 103:
						owner.ResetArrow(0);
						owner.level.tempstr = owner.messages5[3];
						owner.level.gui.StartCoroutine("Talking");
						hintPositionX = owner.HintArrows[0].position;
						hintPositionX.x = owner.HintArrowPos[13].x;
						owner.HintArrows[0].position = hintPositionX;
						hintPositionZ = owner.HintArrows[0].position;
						hintPositionZ.z = owner.HintArrowPos[13].y;
						owner.HintArrows[0].position = hintPositionZ;
						hintEuler = owner.HintArrows[0].eulerAngles;
						hintEuler.y = owner.HintArrowPos[13].z;
						owner.HintArrows[0].eulerAngles = hintEuler;
						// No next button is offered here; this part advances on level.isCtpld.
						owner.StartCoroutine("ArrowHint", 0);
						owner.accum = 0;
						owner.jmp = false;
						step = 13;
						continue;
					// Talk window of 1 second. isCtpld is checked first and sets jmp, so a
					// completion inside the window skips case 14. The close check comes after the
					// timeout check.
					case 13:
						if (owner.level.isCtpld)
						{
							owner.jmp = true;
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							step = 104;
							continue;
						}
						if (!(owner.accum < 1f))
						{
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							step = 104;
							continue;
						}
						if (owner.level.gui.clsbtrdy)
						{
							owner.ResetArrow(0);
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						owner.accum += Time.deltaTime;
						return YieldDefault(13);
					// Routes to 105 if isCtpld was already seen in the window, otherwise to 14 to
					// keep waiting.
					case 104:
						step = owner.jmp ? 105 : 14;
						continue;
					// Waits with no time limit for isCtpld or close, with the arrow still shown.
					case 14:
						if (owner.level.gui.clsbtrdy)
						{
							owner.ResetArrow(0);
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.isCtpld)
						{
							step = 105;
							continue;
						}
						return YieldDefault(14);
					// Hides the panel and waits until that finishes. Cases 15 and 16 then pause 15
					// seconds and reopen it empty.
					case 105:
						owner.ResetArrow(0);
						return Yield(15, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
					case 15:
						return Yield(16, new WaitForSeconds(15f));
					case 16:
						owner.level.tempstr = string.Empty;
						return Yield(17, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
					// Fourth and fifth lines (messages5[4] and [5]) use the same next-button
					// timing as cases 3 to 6.
					case 17:
						owner.level.tempstr = owner.messages5[4];
						owner.level.gui.StartCoroutine("Talking");
						owner.jmp = false;
						owner.accum = 0;
						return Yield(18, new WaitForSeconds(owner.tmdel));
					case 18:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						step = 19;
						continue;
					case 19:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum += Time.deltaTime;
							return YieldDefault(19);
						}
						owner.level.gui.StopCoroutine("Talking");
						owner.level.gui.istlklips = false;
						step = owner.jmp ? 106 : 20;
						continue;
					case 20:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
							step = 106;
							continue;
						}
						return YieldDefault(20);
					case 106:
						owner.level.tempstr = owner.messages5[5];
						owner.level.gui.StartCoroutine("Talking");
						owner.jmp = false;
						owner.accum = 0;
						return Yield(21, new WaitForSeconds(owner.tmdel));
					case 21:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						step = 22;
						continue;
					case 22:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum += Time.deltaTime;
							return YieldDefault(22);
						}
						owner.level.gui.StopCoroutine("Talking");
						owner.level.gui.istlklips = false;
						step = owner.jmp ? 107 : 23;
						continue;
					case 23:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
							step = 107;
							continue;
						}
						return YieldDefault(23);
					// After the last line the panel is hidden and the step waits for that
					// coroutine.
					case 107:
						return Yield(24, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
					// The return value of YieldDefault is discarded. The call only leaves the
					// state at 1, so later calls land on case 1.
					case 24:
						YieldDefault(1);
						return false;
					// First entry: a 1-second pause before the panel is deployed in case 2.
					default:
						return Yield(2, new WaitForSeconds(1f));
					}
				}
			}
		}
	}

	/// <summary>
	/// Holds the owner and creates a new enumerator on each GetEnumerator, so every run starts
	/// again at the default case.
	/// </summary>
	[System.Serializable]
	internal sealed class Messages6Generator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
	{
		internal LevelMessages owner;

		public Messages6Generator(LevelMessages owner)
		{
			this.owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new Messages6Enumerator(owner);
		}

		/// <summary>
		/// Plays messages6[0] to [3]. The second line points two arrows and waits until
		/// level.ResCount[8] is above zero.
		/// </summary>
		[System.Serializable]
		internal sealed class Messages6Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
		{
			internal Vector3 snapEuler;

			internal Vector3 hintPositionX;

			internal Vector3 hintPositionZ;

			internal Vector3 hintEuler;

			/// <summary>
			/// A separate copy for the second snap of arrow 0, which uses the yaw in
			/// HintArrowPos[6].
			/// </summary>
			internal Vector3 secondSnapEuler;

			internal LevelMessages owner;

			public Messages6Enumerator(LevelMessages owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// Uses the same case layout as the set 5 enumerator; only cases 101 to 104 differ.
			/// </summary>
			public override bool MoveNext()
			{
				int step = _state;
				while (true)
				{
					switch (step)
					{
					case 1:
						return false;
					case 2:
						owner.level.tempstr = string.Empty;
						return Yield(3, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
					case 3:
						owner.level.tempstr = owner.messages6[0];
						owner.level.gui.StartCoroutine("Talking");
						owner.jmp = false;
						owner.accum = 0;
						return Yield(4, new WaitForSeconds(owner.tmdel));
					case 4:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						step = 5;
						continue;
					case 5:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum += Time.deltaTime;
							return YieldDefault(5);
						}
						owner.level.gui.StopCoroutine("Talking");
						owner.level.gui.istlklips = false;
						step = owner.jmp ? 101 : 6;
						continue;
					case 6:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
							step = 101;
							continue;
						}
						return YieldDefault(6);
					// Arrow 0 snaps to the yaw in HintArrowPos[11] with crsnp 3. Arrow 1 is moved
					// and turned from HintArrowPos[10] and runs ArrowHint.
					case 101:
						owner.level.tempstr = owner.messages6[1];
						owner.level.gui.StartCoroutine("Talking");
						snapEuler = owner.HintArrows[0].eulerAngles;
						snapEuler.y = owner.HintArrowPos[11].z;
						owner.HintArrows[0].eulerAngles = snapEuler;
						owner.crsnp = 3;
						owner.StartCoroutine("SnapArrowHint", 0);
						hintPositionX = owner.HintArrows[1].position;
						hintPositionX.x = owner.HintArrowPos[10].x;
						owner.HintArrows[1].position = hintPositionX;
						hintPositionZ = owner.HintArrows[1].position;
						hintPositionZ.z = owner.HintArrowPos[10].y;
						owner.HintArrows[1].position = hintPositionZ;
						hintEuler = owner.HintArrows[1].eulerAngles;
						hintEuler.y = owner.HintArrowPos[10].z;
						owner.HintArrows[1].eulerAngles = hintEuler;
						owner.StartCoroutine("ArrowHint", 1);
						// Here the line talks for a fixed 2 seconds, not tmdel, and no next button
						// is offered.
						return Yield(7, new WaitForSeconds(2f));
					case 7:
						// Talking stops after the 2 seconds even though the step is still waiting
						// for the player.
						owner.level.gui.StopCoroutine("Talking");
						owner.level.gui.istlklips = false;
						step = 8;
						continue;
					// Waits until ResCount[8] becomes positive. Both arrows are reset on either
					// exit from this wait.
					case 8:
						if (owner.level.gui.clsbtrdy)
						{
							owner.ResetArrow(0);
							owner.ResetArrow(1);
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.ResCount[8] > 0)
						{
							owner.ResetArrow(0);
							owner.ResetArrow(1);
							step = 102;
							continue;
						}
						return YieldDefault(8);
					// Third line; cases 9 to 11 repeat the next-button timing.
					case 102:
						owner.level.tempstr = owner.messages6[2];
						owner.level.gui.StartCoroutine("Talking");
						owner.jmp = false;
						owner.accum = 0;
						return Yield(9, new WaitForSeconds(owner.tmdel));
					case 9:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						step = 10;
						continue;
					case 10:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum += Time.deltaTime;
							return YieldDefault(10);
						}
						owner.level.gui.StopCoroutine("Talking");
						owner.level.gui.istlklips = false;
						step = owner.jmp ? 103 : 11;
						continue;
					case 11:
						if (owner.level.gui.clsbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
							step = 103;
							continue;
						}
						return YieldDefault(11);
					// Fourth line snaps arrow 0 again, this time with crsnp 2 and the yaw in
					// HintArrowPos[6].
					case 103:
						owner.level.tempstr = owner.messages6[3];
						owner.level.gui.StartCoroutine("Talking");
						secondSnapEuler = owner.HintArrows[0].eulerAngles;
						secondSnapEuler.y = owner.HintArrowPos[6].z;
						owner.HintArrows[0].eulerAngles = secondSnapEuler;
						owner.crsnp = 2;
						owner.StartCoroutine("SnapArrowHint", 0);
						owner.jmp = false;
						owner.accum = 0;
						return Yield(12, new WaitForSeconds(owner.tmdel));
					case 12:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						step = 13;
						continue;
					case 13:
						// Arrow 0 is active during this line, so both close paths reset it.
						if (owner.level.gui.clsbtrdy)
						{
							owner.ResetArrow(0);
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum += Time.deltaTime;
							return YieldDefault(13);
						}
						owner.level.gui.StopCoroutine("Talking");
						owner.level.gui.istlklips = false;
						step = owner.jmp ? 104 : 14;
						continue;
					case 14:
						if (owner.level.gui.clsbtrdy)
						{
							owner.ResetArrow(0);
							owner.level.gui.nextbten = false;
							owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
							return false;
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
							step = 104;
							continue;
						}
						return YieldDefault(14);
					// The last exit resets arrow 0 before hiding the panel and waits for the hide
					// to finish.
					case 104:
						owner.ResetArrow(0);
						return Yield(15, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
					// Leaves the state at 1 and ends, as in the set 5 sequence.
					case 15:
						YieldDefault(1);
						return false;
					// First entry: a 1-second pause before the panel is deployed.
					default:
						return Yield(2, new WaitForSeconds(1f));
					}
				}
			}
		}
	}

	[System.Serializable]
	internal sealed partial class Messages7Generator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
	{
		/// <summary>
		/// The LevelMessages instance that each new enumerator receives.
		/// </summary>
		internal LevelMessages owner;

		public Messages7Generator(LevelMessages owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// A new enumerator per call, so each run of set 7 starts from its first state.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new Messages7Enumerator(owner);
		}

		[System.Serializable]
		internal sealed partial class Messages7Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Copy buffers for editing arrow rotations, in the same copy, edit and assign-back
			/// pattern as the other sets.
			/// </summary>
			internal Vector3 snapEuler;

			internal Vector3 secondSnapEuler;

			/// <summary>
			/// Gives the state machine access to the level, its GUI and the hint arrows.
			/// </summary>
			internal LevelMessages owner;

			public Messages7Enumerator(LevelMessages owner)
			{
				this.owner = owner;
			}
		}
	}
}
