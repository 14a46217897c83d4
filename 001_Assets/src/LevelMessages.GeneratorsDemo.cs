/*
 * Runs the in-level communicator dialogues as hand-written coroutine state machines that Unity
 * steps once per MoveNext. Each enumerator waits one second, opens the communicator and waits for
 * it to finish, then shows its messages one by one through Say. After each message it waits tmdel
 * seconds and enables the next button. A press within the following 2 seconds of polling jumps
 * straight on; otherwise the talking stops and the machine waits for a press. The close button,
 * checked at every button wait, retracts the communicator and ends the run. Progress lives in
 * _state, the owner's jmp and accum, and the gui's button flags.
 */
using System;
using Boo.Lang;
using UnityEngine;

public partial class LevelMessages : MonoBehaviour
{
	internal sealed partial class Messages25Generator : GenericGenerator<YieldInstruction>
	{
		internal sealed partial class Messages25Enumerator : GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Each case either returns true with a pending yield instruction or returns false to
			/// stop. A case that sets state and breaks loops back into the switch within the same
			/// call, so no frame passes between the two cases.
			/// </summary>
			public override bool MoveNext()
			{
				int state = _state;
				while (true)
				{
					switch (state)
					{
					// Terminal state: once it is reached, every later call reports completion.
					case 1:
						return false;
					case 2:
						owner.level.tempstr = string.Empty;
						// Yielding the Coroutine returned by StartCoroutine_Auto makes Unity
						// resume this machine only after the communicator has finished deploying.
						return Yield(3, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
					case 3:
						return Say(owner.messages15[0], 4);
					case 4:
						// Enables the next button and clears any press made before it appeared, so
						// only a fresh click counts.
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						state = 5;
						break;
					case 5:
						// Checked before the next button, so a close wins when both flags are set
						// in the same frame.
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						// A press during the 2-second window sets jmp, so the code below skips
						// straight to the next message.
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							// Say reset accum to 0. At a steady 60 frames per second, deltaTime is
							// about 0.0167, so roughly 120 polls pass before accum reaches 2 and
							// the window closes.
							owner.accum = owner.accum + Time.deltaTime;
							return YieldDefault(5);
						}
						// Reached either by a press or by the window running out; in both cases
						// the talking animation stops before the next step is chosen.
						StopTalking();
						if (owner.jmp)
						{
							return Say(owner.messages15[1], 7);
						}
						// No press in time: state 6 keeps the message on screen and polls every
						// frame until the next button is pressed.
						state = 6;
						break;
					case 6:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (!owner.level.gui.nxtbtrdy)
						{
							return YieldDefault(6);
						}
						owner.level.gui.nextbten = false;
						owner.level.gui.nxtbtrdy = false;
						return Say(owner.messages15[1], 7);
					case 7:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						state = 8;
						break;
					case 8:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum = owner.accum + Time.deltaTime;
							return YieldDefault(8);
						}
						StopTalking();
						if (owner.jmp)
						{
							// After the last message, a press retracts the communicator, and the
							// machine waits for the retraction to finish before ending.
							return Yield(10, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
						}
						state = 9;
						break;
					case 9:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (!owner.level.gui.nxtbtrdy)
						{
							return YieldDefault(9);
						}
						owner.level.gui.nextbten = false;
						owner.level.gui.nxtbtrdy = false;
						return Yield(10, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
					case 10:
						// Records state 1 so that any further MoveNext call returns false at once.
						YieldDefault(1);
						return false;
					default:
						// States not listed above fall here: the machine waits one second, then
						// opens the communicator in state 2.
						return Yield(2, new WaitForSeconds(1f));
					}
				}
			}

			/// <summary>
			/// Stores the message in tempstr and starts the gui's Talking coroutine by name. It
			/// resets jmp and accum so the next 2-second window starts from zero. The yield then
			/// delays tmdel seconds before nextState enables the next button.
			/// </summary>
			private bool Say(string message, int nextState)
			{
				owner.level.tempstr = message;
				owner.level.gui.StartCoroutine("Talking");
				owner.jmp = false;
				owner.accum = 0;
				return Yield(nextState, new WaitForSeconds(owner.tmdel));
			}

			/// <summary>
			/// Unity's StopCoroutine with a string halts only coroutines that were started by name,
			/// which matches how Say starts Talking.
			/// </summary>
			private void StopTalking()
			{
				owner.level.gui.StopCoroutine("Talking");
				owner.level.gui.istlklips = false;
			}

			/// <summary>
			/// Hides the next button and starts the retraction without waiting for it. Returning
			/// false ends this enumerator immediately, so any remaining messages are never shown.
			/// </summary>
			private bool CloseCommunicator()
			{
				owner.level.gui.nextbten = false;
				owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class Messages47Generator : GenericGenerator<YieldInstruction>
	{
		/// <summary>
		/// The component whose level, messages15, jmp, accum and tmdel fields all the states read
		/// and write.
		/// </summary>
		internal LevelMessages owner;

		public Messages47Generator(LevelMessages owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Each call builds a fresh enumerator bound to the same owner, so every run starts from
		/// the initial state.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new Messages47Enumerator(owner);
		}

		[Serializable]
		internal sealed class Messages47Enumerator : GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
		{
			internal LevelMessages owner;

			public Messages47Enumerator(LevelMessages owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// Same flow as the two-message dialogue, extended to three entries of messages15.
			/// States 4 to 6 handle the first entry, 7 to 9 the second, 10 to 12 the third, and 13
			/// ends the run.
			/// </summary>
			public override bool MoveNext()
			{
				int state = _state;
				while (true)
				{
					switch (state)
					{
					case 1:
						return false;
					case 2:
						owner.level.tempstr = string.Empty;
						return Yield(3, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
					case 3:
						return Say(owner.messages15[0], 4);
					case 4:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						state = 5;
						break;
					case 5:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum = owner.accum + Time.deltaTime;
							return YieldDefault(5);
						}
						StopTalking();
						if (owner.jmp)
						{
							return Say(owner.messages15[1], 7);
						}
						state = 6;
						break;
					case 6:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (!owner.level.gui.nxtbtrdy)
						{
							return YieldDefault(6);
						}
						owner.level.gui.nextbten = false;
						owner.level.gui.nxtbtrdy = false;
						return Say(owner.messages15[1], 7);
					case 7:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						state = 8;
						break;
					case 8:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum = owner.accum + Time.deltaTime;
							return YieldDefault(8);
						}
						StopTalking();
						if (owner.jmp)
						{
							// The third message, index 2, so messages15 needs at least three
							// entries for this path.
							return Say(owner.messages15[2], 10);
						}
						state = 9;
						break;
					case 9:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (!owner.level.gui.nxtbtrdy)
						{
							return YieldDefault(9);
						}
						owner.level.gui.nextbten = false;
						owner.level.gui.nxtbtrdy = false;
						return Say(owner.messages15[2], 10);
					case 10:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						state = 11;
						break;
					case 11:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum = owner.accum + Time.deltaTime;
							return YieldDefault(11);
						}
						StopTalking();
						if (owner.jmp)
						{
							// Only the third message's wait leads to the retraction, so every
							// message must be passed through before the normal close.
							return Yield(13, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
						}
						state = 12;
						break;
					case 12:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (!owner.level.gui.nxtbtrdy)
						{
							return YieldDefault(12);
						}
						owner.level.gui.nextbten = false;
						owner.level.gui.nxtbtrdy = false;
						return Yield(13, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
					// As in the shorter dialogue, this records state 1 so that later calls stop
					// immediately.
					case 13:
						YieldDefault(1);
						return false;
					default:
						return Yield(2, new WaitForSeconds(1f));
					}
				}
			}

			private bool Say(string message, int nextState)
			{
				owner.level.tempstr = message;
				owner.level.gui.StartCoroutine("Talking");
				owner.jmp = false;
				owner.accum = 0;
				return Yield(nextState, new WaitForSeconds(owner.tmdel));
			}

			private void StopTalking()
			{
				owner.level.gui.StopCoroutine("Talking");
				owner.level.gui.istlklips = false;
			}

			private bool CloseCommunicator()
			{
				owner.level.gui.nextbten = false;
				owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class DemoMessageGenerator : GenericGenerator<YieldInstruction>
	{
		internal LevelMessages owner;

		/// <summary>
		/// Demo-end dialogue that uses two fixed strings instead of messages15. After closing
		/// normally, it stays alive and keeps polling for a key combination.
		/// </summary>
		public DemoMessageGenerator(LevelMessages owner)
		{
			this.owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new DemoMessageEnumerator(owner);
		}

		[Serializable]
		internal sealed class DemoMessageEnumerator : GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
		{
			internal LevelMessages owner;

			public DemoMessageEnumerator(LevelMessages owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// States 2 to 9 follow the same message-and-wait pattern as the other enumerators.
			/// States 10 and 11 then replace the terminal step with a key poll.
			/// </summary>
			public override bool MoveNext()
			{
				int state = _state;
				while (true)
				{
					switch (state)
					{
					case 1:
						return false;
					case 2:
						owner.level.tempstr = string.Empty;
						return Yield(3, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
					case 3:
						return Say("Demo version levels are completed.", 4);
					case 4:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						state = 5;
						break;
					case 5:
						if (owner.level.gui.clsbtrdy)
						{
							// Closing here returns false, so the End+F5 poll in states 10 and 11
							// is reached only after the second message's normal close.
							return CloseCommunicator();
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum = owner.accum + Time.deltaTime;
							return YieldDefault(5);
						}
						StopTalking();
						if (owner.jmp)
						{
							owner.level.tempstr = string.Empty;
							return Say("This level is made just for familiarization with creatures and other content that is currently done.", 7);
						}
						state = 6;
						break;
					case 6:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (!owner.level.gui.nxtbtrdy)
						{
							return YieldDefault(6);
						}
						owner.level.gui.nextbten = false;
						owner.level.gui.nxtbtrdy = false;
						owner.level.tempstr = string.Empty;
						return Say("This level is made just for familiarization with creatures and other content that is currently done.", 7);
					case 7:
						owner.level.gui.nextbten = true;
						owner.level.gui.nxtbtrdy = false;
						state = 8;
						break;
					case 8:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (owner.level.gui.nxtbtrdy)
						{
							owner.jmp = true;
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
						}
						else if (owner.accum < 2f)
						{
							owner.accum = owner.accum + Time.deltaTime;
							return YieldDefault(8);
						}
						StopTalking();
						if (owner.jmp)
						{
							return Yield(10, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
						}
						state = 9;
						break;
					case 9:
						if (owner.level.gui.clsbtrdy)
						{
							return CloseCommunicator();
						}
						if (!owner.level.gui.nxtbtrdy)
						{
							return YieldDefault(9);
						}
						owner.level.gui.nextbten = false;
						owner.level.gui.nxtbtrdy = false;
						return Yield(10, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
					// States 10 and 11 share this poll. On the first pass, state 10 arrives right
					// after the retraction coroutine has completed.
					case 10:
					case 11:
						// Both keys must be held in the same frame. The owner then restarts its
						// DemoMessage coroutine by name and this enumerator ends; otherwise it
						// yields one frame and checks again in state 11.
						if (Input.GetKey(KeyCode.End) && Input.GetKey(KeyCode.F5))
						{
							owner.StartCoroutine("DemoMessage");
							return false;
						}
						return YieldDefault(11);
					default:
						// The one-second wait happens again whenever the demo dialogue is
						// restarted, because the restart creates a fresh run.
						return Yield(2, new WaitForSeconds(1f));
					}
				}
			}

			private bool Say(string message, int nextState)
			{
				owner.level.tempstr = message;
				owner.level.gui.StartCoroutine("Talking");
				owner.jmp = false;
				owner.accum = 0;
				return Yield(nextState, new WaitForSeconds(owner.tmdel));
			}

			private void StopTalking()
			{
				owner.level.gui.StopCoroutine("Talking");
				owner.level.gui.istlklips = false;
			}

			private bool CloseCommunicator()
			{
				owner.level.gui.nextbten = false;
				owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
				return false;
			}
		}
	}
}
