/*
 * Runs two scripted dialogues as generator coroutines that yield Unity wait instructions. The
 * message-7 enumerator is a hand-written state machine. After a one-second delay it deploys the
 * GUI communicator and shows each of the five lines in owner.messages7 by setting
 * owner.level.tempstr and starting the GUI "Talking" coroutine. It then polls the GUI next and
 * close button flags once per frame. Hint arrow 0 is snapped for the third and fourth lines and
 * reset afterwards. The message-8 generator only stores its owner and passes it to a new
 * enumerator on each enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

public partial class LevelMessages : MonoBehaviour
{
    internal sealed partial class Messages7Generator : GenericGenerator<YieldInstruction>
    {
        internal sealed partial class Messages7Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            public override bool MoveNext()
            {
                // States 1 and 19 end the sequence, while states 2 and 3 open the communicator and
                // show the first line.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        owner.level.tempstr = string.Empty;
                        return Yield(3, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
                    case 3:
                        return ShowMessage(0);
                    case 19:
                        YieldDefault(1);
                        return false;
                }
                // The start state 0, or any value outside 4..18, waits one second and then moves
                // to state 2.
                if (_state < 4 || _state > 18)
                    return Yield(2, new WaitForSeconds(1f));

                // Each message uses three states: arm the buttons, talk, wait for the player.
                int message = (_state - 4) / 3;
                // Example: for state 11, message is (11-4)/3 = 2, first is 10 and step is 1.
                int first = 4 + 3 * message;
                int step = _state - first;
                // Steps 0 and 1 cover the talking phase. Step 0 arms the next button once, and
                // step 1 is re-entered every frame.
                if (step != 2)
                {
                    if (step == 0)
                    {
                        owner.level.gui.nextbten = true;
                        owner.level.gui.nxtbtrdy = false;
                    }
                    // Pressing close at any point retracts the communicator and ends the sequence.
                    if (owner.level.gui.clsbtrdy)
                    {
                        CloseCommunicator(message, true);
                        return false;
                    }
                    // Pressing next while the line is spoken sets jmp, which skips the waiting
                    // step.
                    if (owner.level.gui.nxtbtrdy)
                    {
                        owner.jmp = true;
                        owner.level.gui.nextbten = false;
                        owner.level.gui.nxtbtrdy = false;
                    }
                    else if (owner.accum < 2f)
                    {
                        // With no press, talking lasts until about 2 seconds of frame time have
                        // built up.
                        owner.accum += Time.deltaTime;
                        return YieldDefault(first + 1);
                    }
                    // Reached on either a skip or a timeout, so the lip animation stops in both
                    // cases.
                    owner.level.gui.StopCoroutine("Talking");
                    owner.level.gui.istlklips = false;
                    // After a timeout, control falls through to step 2 within the same call.
                    if (!owner.jmp)
                        step = 2;
                }
                if (step == 2)
                {
                    if (owner.level.gui.clsbtrdy)
                    {
                        CloseCommunicator(message, false);
                        return false;
                    }
                    // Waits one frame at a time until the player presses next.
                    if (!owner.level.gui.nxtbtrdy)
                        return YieldDefault(first + 2);
                    owner.level.gui.nextbten = false;
                    owner.level.gui.nxtbtrdy = false;
                }
                // Messages 0 to 4 make five lines. After the last one, the communicator is
                // retracted and the sequence finishes in state 19.
                if (message < 4)
                    return ShowMessage(message + 1);
                return Yield(19, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
            }

            private bool ShowMessage(int message)
            {
                if (message >= 3)
                    owner.ResetArrow(0);
                owner.level.tempstr = owner.messages7[message];
                owner.level.gui.StartCoroutine("Talking");
                if (message == 2)
                {
                    snapEuler = owner.HintArrows[0].eulerAngles;
                    snapEuler.y = owner.HintArrowPos[6].z;
                    owner.HintArrows[0].eulerAngles = snapEuler;
                    owner.crsnp = 2;
                    owner.StartCoroutine("SnapArrowHint", 0);
                }
                else if (message == 3)
                {
                    secondSnapEuler = owner.HintArrows[0].eulerAngles;
                    secondSnapEuler.y = owner.HintArrowPos[11].z;
                    owner.HintArrows[0].eulerAngles = secondSnapEuler;
                    owner.crsnp = 3;
                    owner.StartCoroutine("SnapArrowHint", 0);
                }
                // Clears the skip flag and timer so each talking phase starts fresh. The tmdel
                // wait resumes in that message's step 0.
                owner.jmp = false;
                owner.accum = 0;
                return Yield(4 + 3 * message, new WaitForSeconds(owner.tmdel));
            }

            private void CloseCommunicator(int message, bool talking)
            {
                if (message == 3 || (message == 2 && !talking))
                    owner.ResetArrow(0);
                owner.level.gui.nextbten = false;
                owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
                if (message == 2 && talking)
                    owner.ResetArrow(0);
            }
        }
    }

    [Serializable]
    internal sealed partial class Messages8Generator : GenericGenerator<YieldInstruction>
    {
        internal LevelMessages owner;

        public Messages8Generator(LevelMessages owner)
        {
            this.owner = owner;
        }

        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            // Each enumeration gets its own enumerator, so the vector fields below are not shared
            // between runs.
            return new Messages8Enumerator(owner);
        }

        [Serializable]
        internal sealed partial class Messages8Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            internal Vector3 snapEuler;
            internal Vector3 hintPositionX;
            internal Vector3 hintPositionZ;
            internal Vector3 hintEuler;
            internal Vector3 secondHintPositionX;
            internal Vector3 secondHintPositionZ;
            internal Vector3 secondHintEuler;

            internal LevelMessages owner;

            public Messages8Enumerator(LevelMessages owner)
            {
                this.owner = owner;
            }
        }
    }
}
