/*
 * Plays a scripted briefing coroutine built from the owner's messages8 lines. MoveNext is a
 * hand-written state machine: it waits, deploys the communicator, and shows three lines. It then
 * stores two ingredients and points hint arrows at the mixer, waits until the player mixes objects
 * 42 and 45, shows a last line and retracts the communicator. The GUI sets the nxtbtrdy and
 * clsbtrdy flags while the enumerator clears them, and the owner's jmp and accum carry timing
 * across frames. Pressing close at any wait calls Abort, which ends the sequence early;
 * Messages9Generator creates a fresh Messages9Enumerator for its owner on each enumeration.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class LevelMessages : MonoBehaviour
{
    internal sealed partial class Messages8Generator : GenericGenerator<YieldInstruction>
    {
        internal sealed partial class Messages8Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            // Steps that continue within the same call without yielding.
            private const int SayMessage1 = 20;
            /// <summary>
            /// All four values are above 19, the highest state passed to Yield, so they cannot
            /// collide with a step resumed from _state.
            /// </summary>
            private const int SayMessage2 = 21;
            private const int ShowMixingHint = 22;
            private const int FinishBriefing = 23;

            public override bool MoveNext()
            {
                // Each call resumes from the state stored by the last Yield. Cases that end in
                // break instead of return run on through the loop within the same frame.
                int step = _state;
                while (true)
                {
                    var gui = owner.level.gui;
                    switch (step)
                    {
                        case 0:
                            return Yield(2, new WaitForSeconds(1f));
                        case 2:
                            owner.level.tempstr = string.Empty;
                            // Yielding the started coroutine makes Unity resume this enumerator
                            // only once the communicator has finished deploying.
                            return Yield(3, gui.StartCoroutine_Auto(gui.CommunicatorDeploy(true)));
                        case 3:
                            Say(0);
                            return WaitForReader(4);
                        case SayMessage1:
                            Say(1);
                            return WaitForReader(7);
                        case SayMessage2:
                            Say(2);
                            return WaitForReader(10);
                        case 4:
                        case 7:
                        case 10:
                        case 16:
                            // Each message follows the same four-step cycle. For example, state 4
                            // shows the next button and moves to 5, which times the speech, then
                            // to 6, which waits for the press, and then StepAfter picks the next
                            // message.
                            gui.nextbten = true;
                            gui.nxtbtrdy = false;
                            step++;
                            break;
                        case 5:
                        case 8:
                        case 11:
                        case 17:
                            // After the tmdel wait the lips keep moving for up to 2 seconds of
                            // accumulated frame time. If next is pressed first, jmp is set and the
                            // step after this one is skipped.
                            if (gui.clsbtrdy)
                                return Abort(step);
                            if (gui.nxtbtrdy)
                            {
                                owner.jmp = true;
                                HideNext();
                            }
                            else if (owner.accum < 2f)
                            {
                                owner.accum = owner.accum + Time.deltaTime;
                                return YieldDefault(step);
                            }
                            StopTalking();
                            // With jmp set, 5 goes straight to StepAfter(6), which is SayMessage1.
                            // Without it, 5 goes to 6 and keeps waiting for the next press.
                            step = owner.jmp ? StepAfter(step + 1) : step + 1;
                            break;
                        case 6:
                        case 9:
                        case 12:
                        case 18:
                            if (gui.clsbtrdy)
                                return Abort(step);
                            if (!gui.nxtbtrdy)
                                return YieldDefault(step);
                            HideNext();
                            step = StepAfter(step);
                            break;
                        case ShowMixingHint:
                            StoreIngredients();
                            Say(3);
                            snapEuler = owner.HintArrows[0].eulerAngles;
                            // position and eulerAngles return copies of the struct, so each vector
                            // is changed in a local field and assigned back. Writing a component
                            // of the property directly would not move the arrow.
                            snapEuler.y = owner.HintArrowPos[11].z;
                            owner.HintArrows[0].eulerAngles = snapEuler;
                            owner.crsnp = 3;
                            owner.StartCoroutine("SnapArrowHint", 0);
                            hintPositionX = owner.HintArrows[1].position;
                            hintPositionX.x = owner.HintArrowPos[14].x;
                            owner.HintArrows[1].position = hintPositionX;
                            hintPositionZ = owner.HintArrows[1].position;
                            hintPositionZ.z = owner.HintArrowPos[14].y;
                            owner.HintArrows[1].position = hintPositionZ;
                            hintEuler = owner.HintArrows[1].eulerAngles;
                            hintEuler.y = owner.HintArrowPos[14].z;
                            owner.HintArrows[1].eulerAngles = hintEuler;
                            owner.StartCoroutine("ArrowHint", 1);
                            // After 2 seconds, state 13 stops the talking and falls into the
                            // polling loop of state 14.
                            return Yield(13, new WaitForSeconds(2f));
                        case 13:
                            StopTalking();
                            step = 14;
                            break;
                        case 14:
                            if (gui.clsbtrdy)
                            {
                                owner.ResetArrow(0);
                                owner.ResetArrow(1);
                                return CloseCommunicator();
                            }
                            // Both mixer slots must hold objects, with IDs 42 and 45 in either
                            // order, and the mixer must be mixing. Otherwise state 14 is polled
                            // again on the next frame.
                            if (IsFilled(owner.level.mixer.slot1) && IsFilled(owner.level.mixer.slot2)
                                && (HasId(owner.level.mixer.slot1, 42) && HasId(owner.level.mixer.slot2, 45)
                                    || HasId(owner.level.mixer.slot2, 42) && HasId(owner.level.mixer.slot1, 45))
                                && owner.level.mixer.isMixing)
                            {
                                owner.ResetArrow(0);
                                owner.ResetArrow(1);
                                // Both arrows are cleared as soon as the right mix starts, and the
                                // next line comes 4 seconds later.
                                return Yield(15, new WaitForSeconds(4f));
                            }
                            return YieldDefault(14);
                        case 15:
                            Say(4);
                            secondHintPositionX = owner.HintArrows[0].position;
                            secondHintPositionX.x = owner.HintArrowPos[16].x;
                            owner.HintArrows[0].position = secondHintPositionX;
                            secondHintPositionZ = owner.HintArrows[0].position;
                            secondHintPositionZ.z = owner.HintArrowPos[16].y;
                            owner.HintArrows[0].position = secondHintPositionZ;
                            secondHintEuler = owner.HintArrows[0].eulerAngles;
                            secondHintEuler.y = owner.HintArrowPos[16].z;
                            owner.HintArrows[0].eulerAngles = secondHintEuler;
                            owner.StartCoroutine("ArrowHint", 0);
                            // State 16 enters the same next-button cycle as the earlier lines.
                            // Since 18 is not mapped in StepAfter, the cycle ends at
                            // FinishBriefing.
                            return WaitForReader(16);
                        case FinishBriefing:
                            owner.ResetArrow(0);
                            return Yield(19, gui.StartCoroutine_Auto(gui.CommunicatorDeploy(false)));
                        case 19:
                            // The returned bool is ignored. The call only moves the state to 1,
                            // which falls to default, so this call and any later call return
                            // false.
                            YieldDefault(1);
                            return false;
                        default:
                            return false;
                    }
                }
            }

            /// <summary>
            /// Maps the waiting state of each message cycle to the step that follows it. Any other
            /// value, here 18, ends the briefing.
            /// </summary>
            private static int StepAfter(int waitState)
            {
                switch (waitState)
                {
                    case 6:
                        return SayMessage1;
                    case 9:
                        return SayMessage2;
                    case 12:
                        return ShowMixingHint;
                    default:
                        return FinishBriefing;
                }
            }

            private void Say(int index)
            {
                // Setting tempstr and starting Talking shows the line. StopTalking later stops the
                // same coroutine by name.
                owner.level.tempstr = owner.messages8[index];
                owner.level.gui.StartCoroutine("Talking");
            }

            private bool WaitForReader(int state)
            {
                // Resets the skip flag and the 2-second talk timer that states 5, 8, 11 and 17 use
                // after this wait.
                owner.jmp = false;
                owner.accum = 0;
                return Yield(state, new WaitForSeconds(owner.tmdel));
            }

            private void StopTalking()
            {
                owner.level.gui.StopCoroutine("Talking");
                owner.level.gui.istlklips = false;
            }

            private void HideNext()
            {
                owner.level.gui.nextbten = false;
                owner.level.gui.nxtbtrdy = false;
            }

            // Closing early still leaves the level in the state the briefing would have set up.
            private bool Abort(int step)
            {
                // Steps above 12 are states 17 and 18, reached after ShowMixingHint has already
                // stored the ingredients and state 14 has reset arrow 1. So only arrow 0 is still
                // shown. Earlier steps have not stored them yet.
                if (step > 12)
                    owner.ResetArrow(0);
                else
                    StoreIngredients();
                return CloseCommunicator();
            }

            private bool CloseCommunicator()
            {
                owner.level.gui.nextbten = false;
                // The retract coroutine is started without waiting for it. Returning false ends
                // this enumerator while the communicator closes.
                owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
                return false;
            }

            private void StoreIngredients()
            {
                StoreIngredient(42, 0);
                StoreIngredient(45, 1);
            }

            private void StoreIngredient(int objectId, byte slot)
            {
                // A new two-element array is created on each call rather than refilling the
                // previous one already added to StrArr.
                owner.Elems = new UnityScript.Lang.Array(2);
                owner.Elems[0] = objectId;
                owner.Elems[1] = 15;
                owner.level.StrArr.Add(owner.Elems);
                // StorageUP receives the first value of the StrArr entry at index slot. For
                // example, StoreIngredient(45, 1) appends [45, 15] and passes StrArr[1][0] with
                // slot 1.
                owner.level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(owner.level.StrArr[slot], string.Empty, new object[] { 0 })), slot, false);
            }

            private static bool IsFilled(object slot)
            {
                // Casting to UnityEngine.Object uses Unity's bool conversion, which is false for
                // null and for destroyed objects. A slot that is not a UnityEngine.Object throws
                // InvalidCastException.
                return (bool)(UnityEngine.Object)slot;
            }

            private static bool HasId(object slot, int objectId)
            {
                // Reads ObjectID by name at runtime from the slot's ObjectStatus component and
                // compares it with Boo runtime equality.
                return RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(((Component)slot).GetComponent(typeof(ObjectStatus)), "ObjectID"), objectId);
            }
        }
    }

    [Serializable] internal sealed partial class Messages9Generator : GenericGenerator<YieldInstruction>
    {
        internal LevelMessages owner;

        public Messages9Generator(LevelMessages owner) => this.owner = owner;
        /// <summary>
        /// Each enumeration gets its own enumerator, so restarting the coroutine begins from the
        /// initial state.
        /// </summary>
        public override IEnumerator<YieldInstruction> GetEnumerator() => new Messages9Enumerator(owner);

        [Serializable]
        internal sealed partial class Messages9Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            /// <summary>
            /// These hold copied arrow vectors between steps, as the Messages8 enumerator does,
            /// because Transform properties return copies.
            /// </summary>
            internal UnityEngine.Vector3 hintPositionX;
            internal UnityEngine.Vector3 hintPositionZ;
            internal UnityEngine.Vector3 hintEuler;
            internal LevelMessages owner;

            public Messages9Enumerator(LevelMessages owner) => this.owner = owner;
        }
    }
}
