/*
 * Runs scripted message sequences for a level as step-numbered state machines that Unity drives as
 * coroutines. Each MoveNext call reads _state, runs one stretch of steps and hands Unity a
 * YieldInstruction to wait on before it resumes at the next step. Each sequence waits one second,
 * opens the communicator panel through level.gui.CommunicatorDeploy(true), then shows entries of a
 * messages array one at a time through level.tempstr and the gui "Talking" coroutine. Flags on
 * level.gui that other code sets drive progress: nxtbtrdy moves on, and clsbtrdy ends the whole
 * sequence at step 100. The per-entry values jmp and accum live on the shared LevelMessages owner,
 * and some steps also wait on game state such as a resource count or shop slot contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class LevelMessages : MonoBehaviour
{
    internal sealed partial class Messages9Generator : GenericGenerator<YieldInstruction>
    {
        internal sealed partial class Messages9Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            /// <summary>
            /// Advances the Messages9 sequence. It shows four messages9 entries, places a hint
            /// arrow during the third, and holds with the panel closed before the fourth until
            /// level.ResCount[30] turns positive. Returning true hands Unity the instruction stored
            /// by Yield or YieldDefault, and returning false ends the coroutine.
            /// </summary>
            public override bool MoveNext()
            {
                // The loop lets a step set step and break, so the next step runs in the same
                // frame. Only a return gives control back to Unity. A new enumerator starts with
                // _state 0, which falls to the default case.
                int step = this._state;
                while (true)
                {
                    switch (step)
                    {
                        // Step 1 is the finished state. The last normal step records it before
                        // returning false, so any later MoveNext also returns false.
                        case 1:
                            return false;
                        case 2:
                            // The text is blanked first so the panel does not show a leftover line
                            // while it opens.
                            this.owner.level.tempstr = string.Empty;
                            // Yielding the Coroutine from StartCoroutine_Auto makes Unity resume
                            // this sequence only after CommunicatorDeploy(true) has run to its
                            // end.
                            return this.Yield(3, this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(true)));
                        case 3:
                            // Step 3 shows the first entry and starts the same pattern that every
                            // entry follows.
                            this.owner.level.tempstr = this.owner.messages9[0];
                            // Talking is started by name so that StopCoroutine("Talking") in step
                            // 101 can stop it by the same name.
                            this.owner.level.gui.StartCoroutine("Talking");
                            // jmp records whether next was seen while talking, and accum counts
                            // seconds of talking. Both sit on the owner and keep the last entry's
                            // values, so they are reset for each entry.
                            this.owner.jmp = false;
                            this.owner.accum = 0;
                            // No input is looked at during these tmdel seconds, because the flags
                            // are not read until step 5.
                            return this.Yield(4, new WaitForSeconds(this.owner.tmdel));
                        case 4:
                            // nextbten is switched on only after the tmdel wait. nxtbtrdy is
                            // cleared at the same moment so that a value left over from earlier
                            // cannot skip this entry.
                            this.owner.level.gui.nextbten = true;
                            this.owner.level.gui.nxtbtrdy = false;
                            step = 5;
                            break;
                        case 5:
                            // Step 5 runs once per frame, and close is checked before next, so
                            // close wins if both are set in the same frame.
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            // When next is seen while talking, jmp becomes true and step 101 goes
                            // straight to the following entry without waiting for a second press.
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.jmp = true;
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 101;
                                break;
                            }
                            // Otherwise talking lasts at most 2 seconds of summed frame time. For
                            // example, at 60 fps deltaTime is about 0.0167, so about 120 frames
                            // pass before the fall-through to 101 with jmp still false.
                            if (this.owner.accum < 2f)
                            {
                                this.owner.accum += Time.deltaTime;
                                // YieldDefault(5) waits one frame and then reruns this step.
                                return this.YieldDefault(5);
                            }
                            step = 101;
                            break;
                        case 101:
                            // Talking is stopped and istlklips cleared however step 5 ended: by
                            // the next flag or by the 2 second limit.
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            // Example: if next was seen in step 5, jmp is true and step 102 shows
                            // the next entry at once. If the 2 seconds ran out, step 6 waits with
                            // the text still on screen.
                            step = this.owner.jmp ? 102 : 6;
                            break;
                        case 6:
                            // Step 6 has no time limit and nextbten is still on from step 4, so
                            // only close or next leaves it.
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                // Both flags are cleared here so the same press is not read again
                                // by the next entry's waiting steps.
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 102;
                                break;
                            }
                            return this.YieldDefault(6);
                        case 102:
                            // The second entry repeats the steps 3 to 6 pattern as steps 102, 7,
                            // 8, 103 and 9.
                            this.owner.level.tempstr = this.owner.messages9[1];
                            this.owner.level.gui.StartCoroutine("Talking");
                            this.owner.jmp = false;
                            this.owner.accum = 0;
                            return this.Yield(7, new WaitForSeconds(this.owner.tmdel));
                        case 7:
                            this.owner.level.gui.nextbten = true;
                            this.owner.level.gui.nxtbtrdy = false;
                            step = 8;
                            break;
                        case 8:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.jmp = true;
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 103;
                                break;
                            }
                            if (this.owner.accum < 2f)
                            {
                                this.owner.accum += Time.deltaTime;
                                return this.YieldDefault(8);
                            }
                            step = 103;
                            break;
                        case 103:
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            step = this.owner.jmp ? 104 : 9;
                            break;
                        case 9:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 104;
                                break;
                            }
                            return this.YieldDefault(9);
                        case 104:
                            // The third entry also places and starts hint arrow 0 before the usual
                            // tmdel wait.
                            this.owner.level.tempstr = this.owner.messages9[2];
                            this.owner.level.gui.StartCoroutine("Talking");
                            // Transform.position and eulerAngles return copies, so each value is
                            // changed on a local copy and assigned back. HintArrowPos[8] gives
                            // three values: its x becomes position.x, its y becomes position.z and
                            // its z becomes the y rotation.
                            this.hintPositionX = this.owner.HintArrows[0].position;
                            this.hintPositionX.x = this.owner.HintArrowPos[8].x;
                            this.owner.HintArrows[0].position = this.hintPositionX;
                            // position is read again after the first assignment so the x just set
                            // is kept when z is written.
                            this.hintPositionZ = this.owner.HintArrows[0].position;
                            this.hintPositionZ.z = this.owner.HintArrowPos[8].y;
                            this.owner.HintArrows[0].position = this.hintPositionZ;
                            this.hintEuler = this.owner.HintArrows[0].eulerAngles;
                            this.hintEuler.y = this.owner.HintArrowPos[8].z;
                            this.owner.HintArrows[0].eulerAngles = this.hintEuler;
                            // ArrowHint is started on the owner by name with argument 0, the same
                            // index as HintArrows[0] and ResetArrow(0).
                            this.owner.StartCoroutine("ArrowHint", 0);
                            this.owner.jmp = false;
                            this.owner.accum = 0;
                            return this.Yield(10, new WaitForSeconds(this.owner.tmdel));
                        case 10:
                            this.owner.level.gui.nextbten = true;
                            this.owner.level.gui.nxtbtrdy = false;
                            step = 11;
                            break;
                        case 11:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                // Every way out of steps 11 and 12 calls ResetArrow(0): close,
                                // next in either step, or a timeout that passes through step 12.
                                this.owner.ResetArrow(0);
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.ResetArrow(0);
                                this.owner.jmp = true;
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 105;
                                break;
                            }
                            if (this.owner.accum < 2f)
                            {
                                this.owner.accum += Time.deltaTime;
                                return this.YieldDefault(11);
                            }
                            // A timeout here leaves the arrow in place until step 12 sees close or
                            // next.
                            step = 105;
                            break;
                        case 105:
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            step = this.owner.jmp ? 106 : 12;
                            break;
                        case 12:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                this.owner.ResetArrow(0);
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.ResetArrow(0);
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 106;
                                break;
                            }
                            return this.YieldDefault(12);
                        case 106:
                            // The panel is hidden without waiting for it, unlike the awaited
                            // deploys, and the sequence moves on in the same frame.
                            this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(false));
                            step = 13;
                            break;
                        case 13:
                            // Step 13 checks level.ResCount[30] once per frame. It holds with the
                            // panel closed and nextbten off until that count is above zero.
                            if (this.owner.level.ResCount[30] <= 0)
                            {
                                return this.YieldDefault(13);
                            }
                            this.owner.level.tempstr = this.owner.messages9[3];
                            // Reopening the panel and Talking start together, and the deploy is
                            // not awaited, so the text begins while the panel opens.
                            this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(true));
                            // From here the fourth entry follows the usual pattern through steps
                            // 14, 15, 107 and 16.
                            this.owner.level.gui.StartCoroutine("Talking");
                            this.owner.jmp = false;
                            this.owner.accum = 0;
                            return this.Yield(14, new WaitForSeconds(this.owner.tmdel));
                        case 14:
                            this.owner.level.gui.nextbten = true;
                            this.owner.level.gui.nxtbtrdy = false;
                            step = 15;
                            break;
                        case 15:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.jmp = true;
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 107;
                                break;
                            }
                            if (this.owner.accum < 2f)
                            {
                                this.owner.accum += Time.deltaTime;
                                return this.YieldDefault(15);
                            }
                            step = 107;
                            break;
                        case 107:
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            step = this.owner.jmp ? 108 : 16;
                            break;
                        case 16:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 108;
                                break;
                            }
                            return this.YieldDefault(16);
                        case 108:
                            // The final step closes the panel and waits for that coroutine to
                            // finish before ending.
                            return this.Yield(17, this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(false)));
                        case 17:
                            // The return value of YieldDefault(1) is ignored. The call only
                            // records state 1, and returning false ends the coroutine.
                            this.YieldDefault(1);
                            return false;
                        case 100:
                            // Step 100 is the shared exit for close at any waiting step. It turns
                            // nextbten off, hides the panel without waiting, and ends the
                            // coroutine.
                            this.owner.level.gui.nextbten = false;
                            this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(false));
                            return false;
                        default:
                            // The start state waits one second before step 2 opens the panel.
                            return this.Yield(2, new WaitForSeconds(1f));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Enumerable wrapper for the Messages10 sequence. It keeps the owner only to pass it to each
    /// enumerator it creates.
    /// </summary>
    [Serializable]
    internal sealed class Messages10Generator : GenericGenerator<YieldInstruction>
    {
        internal LevelMessages owner;

        public Messages10Generator(LevelMessages owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Each call builds a new enumerator at state 0, so enumerating the same generator again
        /// restarts the sequence from its first wait.
        /// </summary>
        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Messages10Enumerator(this.owner);
        }

        [Serializable]
        internal sealed class Messages10Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            /// <summary>
            /// hintPositionX, hintPositionZ and hintEuler hold struct copies while hint arrow 0 is
            /// moved and turned.
            /// </summary>
            internal Vector3 hintPositionX;
            internal Vector3 hintPositionZ;
            internal Vector3 hintEuler;
            /// <summary>
            /// The owner provides level and its gui, the messages10 array, tmdel, the hint arrow
            /// data, and the shared jmp and accum values.
            /// </summary>
            internal LevelMessages owner;

            public Messages10Enumerator(LevelMessages owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Advances the Messages10 sequence through five messages10 entries. During the fourth,
            /// a hint arrow is placed from HintArrowPos[15], and the sequence waits until one of
            /// level.shop1's three slots holds an object whose ObjectStatus ObjectID equals 37.
            /// Then the fifth entry shows.
            /// </summary>
            public override bool MoveNext()
            {
                int step = this._state;
                while (true)
                {
                    switch (step)
                    {
                        case 1:
                            return false;
                        case 2:
                            this.owner.level.tempstr = string.Empty;
                            return this.Yield(3, this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(true)));
                        case 3:
                            this.owner.level.tempstr = this.owner.messages10[0];
                            this.owner.level.gui.StartCoroutine("Talking");
                            this.owner.jmp = false;
                            this.owner.accum = 0;
                            return this.Yield(4, new WaitForSeconds(this.owner.tmdel));
                        case 4:
                            this.owner.level.gui.nextbten = true;
                            this.owner.level.gui.nxtbtrdy = false;
                            step = 5;
                            break;
                        case 5:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.jmp = true;
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 101;
                                break;
                            }
                            if (this.owner.accum < 2f)
                            {
                                this.owner.accum += Time.deltaTime;
                                return this.YieldDefault(5);
                            }
                            step = 101;
                            break;
                        case 101:
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            step = this.owner.jmp ? 102 : 6;
                            break;
                        case 6:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 102;
                                break;
                            }
                            return this.YieldDefault(6);
                        // Entries two and three repeat the same timed or skip pattern, using steps
                        // 102, 7, 8, 103, 9 and then 104, 10, 11, 105, 12.
                        case 102:
                            this.owner.level.tempstr = this.owner.messages10[1];
                            this.owner.level.gui.StartCoroutine("Talking");
                            this.owner.jmp = false;
                            this.owner.accum = 0;
                            return this.Yield(7, new WaitForSeconds(this.owner.tmdel));
                        case 7:
                            this.owner.level.gui.nextbten = true;
                            this.owner.level.gui.nxtbtrdy = false;
                            step = 8;
                            break;
                        case 8:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.jmp = true;
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 103;
                                break;
                            }
                            if (this.owner.accum < 2f)
                            {
                                this.owner.accum += Time.deltaTime;
                                return this.YieldDefault(8);
                            }
                            step = 103;
                            break;
                        case 103:
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            step = this.owner.jmp ? 104 : 9;
                            break;
                        case 9:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 104;
                                break;
                            }
                            return this.YieldDefault(9);
                        case 104:
                            this.owner.level.tempstr = this.owner.messages10[2];
                            this.owner.level.gui.StartCoroutine("Talking");
                            this.owner.jmp = false;
                            this.owner.accum = 0;
                            return this.Yield(10, new WaitForSeconds(this.owner.tmdel));
                        case 10:
                            this.owner.level.gui.nextbten = true;
                            this.owner.level.gui.nxtbtrdy = false;
                            step = 11;
                            break;
                        case 11:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.jmp = true;
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 105;
                                break;
                            }
                            if (this.owner.accum < 2f)
                            {
                                this.owner.accum += Time.deltaTime;
                                return this.YieldDefault(11);
                            }
                            step = 105;
                            break;
                        case 105:
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            step = this.owner.jmp ? 106 : 12;
                            break;
                        case 12:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 106;
                                break;
                            }
                            return this.YieldDefault(12);
                        case 106:
                            // Every path into step 106 has left nextbten false, so the fourth
                            // entry offers no next control. Only close or the shop slot check in
                            // step 14 moves on.
                            this.owner.level.tempstr = this.owner.messages10[3];
                            this.owner.level.gui.StartCoroutine("Talking");
                            // As in the Messages9 arrow step, the x of HintArrowPos[15] sets
                            // position.x, its y sets position.z and its z sets the y rotation,
                            // each through a copied struct.
                            this.hintPositionX = this.owner.HintArrows[0].position;
                            this.hintPositionX.x = this.owner.HintArrowPos[15].x;
                            this.owner.HintArrows[0].position = this.hintPositionX;
                            this.hintPositionZ = this.owner.HintArrows[0].position;
                            this.hintPositionZ.z = this.owner.HintArrowPos[15].y;
                            this.owner.HintArrows[0].position = this.hintPositionZ;
                            this.hintEuler = this.owner.HintArrows[0].eulerAngles;
                            this.hintEuler.y = this.owner.HintArrowPos[15].z;
                            this.owner.HintArrows[0].eulerAngles = this.hintEuler;
                            this.owner.StartCoroutine("ArrowHint", 0);
                            // A fixed 2 second wait replaces tmdel here, and accum is not used.
                            return this.Yield(13, new WaitForSeconds(2f));
                        case 13:
                            // Talking is stopped when the 2 seconds end, not by any input.
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            step = 14;
                            break;
                        case 14:
                            // Close in step 14 resets the arrow and ends through step 100.
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                this.owner.ResetArrow(0);
                                step = 100;
                                break;
                            }
                            // Each slot is tested first so that GetComponent runs only on a slot
                            // that is set. ObjectID is read by name at run time and compared with
                            // 37 through the runtime equality operator. A match in any one of the
                            // three slots is enough. Example: slot is empty and slot2 holds a
                            // matching object, so the arrow is reset and step 107 runs.
                            if (this.owner.level.shop1.slot && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.owner.level.shop1.slot.GetComponent(typeof(ObjectStatus)), "ObjectID"), 37) || (this.owner.level.shop1.slot2 && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.owner.level.shop1.slot2.GetComponent(typeof(ObjectStatus)), "ObjectID"), 37)) || (this.owner.level.shop1.slot3 && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.owner.level.shop1.slot3.GetComponent(typeof(ObjectStatus)), "ObjectID"), 37)))
                            {
                                this.owner.ResetArrow(0);
                                step = 107;
                                break;
                            }
                            // With no match, the check repeats on the next frame.
                            return this.YieldDefault(14);
                        case 107:
                            // The fifth entry returns to the usual pattern through steps 15, 16,
                            // 108 and 17, with nextbten turned on again in step 15.
                            this.owner.level.tempstr = this.owner.messages10[4];
                            this.owner.level.gui.StartCoroutine("Talking");
                            this.owner.jmp = false;
                            this.owner.accum = 0;
                            return this.Yield(15, new WaitForSeconds(this.owner.tmdel));
                        case 15:
                            this.owner.level.gui.nextbten = true;
                            this.owner.level.gui.nxtbtrdy = false;
                            step = 16;
                            break;
                        case 16:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.jmp = true;
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 108;
                                break;
                            }
                            if (this.owner.accum < 2f)
                            {
                                this.owner.accum += Time.deltaTime;
                                return this.YieldDefault(16);
                            }
                            step = 108;
                            break;
                        case 108:
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            step = this.owner.jmp ? 109 : 17;
                            break;
                        case 17:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 109;
                                break;
                            }
                            return this.YieldDefault(17);
                        case 109:
                            // The last step closes the panel and waits for it to finish, then step
                            // 18 records state 1 and ends.
                            return this.Yield(18, this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(false)));
                        case 18:
                            // Only state 1 is recorded here, so later calls return false.
                            this.YieldDefault(1);
                            return false;
                        case 100:
                            // Close exit: nextbten is turned off and the panel is hidden without
                            // waiting.
                            this.owner.level.gui.nextbten = false;
                            this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(false));
                            return false;
                        default:
                            // The start state waits one second before step 2 opens the panel.
                            return this.Yield(2, new WaitForSeconds(1f));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Enumerable wrapper for the one-entry Messages15 sequence. Each enumeration gets a new
    /// enumerator.
    /// </summary>
    [Serializable]
    internal sealed class Messages15Generator : GenericGenerator<YieldInstruction>
    {
        internal LevelMessages owner;

        public Messages15Generator(LevelMessages owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// A fresh enumerator begins at state 0, so the sequence always starts with its one second
        /// wait.
        /// </summary>
        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Messages15Enumerator(this.owner);
        }

        [Serializable]
        internal sealed class Messages15Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            /// <summary>
            /// The owner provides level, gui, messages15 and the shared jmp, accum and tmdel
            /// values.
            /// </summary>
            internal LevelMessages owner;

            public Messages15Enumerator(LevelMessages owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Shows messages15[0] with the same handling as other entries: up to 2 seconds of
            /// talking, skipped early by next, then a wait for next or close. The panel then
            /// closes.
            /// </summary>
            public override bool MoveNext()
            {
                int step = this._state;
                while (true)
                {
                    switch (step)
                    {
                        case 1:
                            return false;
                        case 2:
                            this.owner.level.tempstr = string.Empty;
                            return this.Yield(3, this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(true)));
                        case 3:
                            this.owner.level.tempstr = this.owner.messages15[0];
                            this.owner.level.gui.StartCoroutine("Talking");
                            this.owner.jmp = false;
                            this.owner.accum = 0;
                            return this.Yield(4, new WaitForSeconds(this.owner.tmdel));
                        case 4:
                            this.owner.level.gui.nextbten = true;
                            this.owner.level.gui.nxtbtrdy = false;
                            step = 5;
                            break;
                        case 5:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.jmp = true;
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 101;
                                break;
                            }
                            // The same 2 second limit as in the longer sequences. When it runs
                            // out, jmp stays false and step 6 waits for input.
                            if (this.owner.accum < 2f)
                            {
                                this.owner.accum += Time.deltaTime;
                                return this.YieldDefault(5);
                            }
                            step = 101;
                            break;
                        case 101:
                            this.owner.level.gui.StopCoroutine("Talking");
                            this.owner.level.gui.istlklips = false;
                            step = this.owner.jmp ? 102 : 6;
                            break;
                        case 6:
                            if (this.owner.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.owner.level.gui.nxtbtrdy)
                            {
                                this.owner.level.gui.nextbten = false;
                                this.owner.level.gui.nxtbtrdy = false;
                                step = 102;
                                break;
                            }
                            return this.YieldDefault(6);
                        // Step 102 is reached by next, either during talking or in step 6. It
                        // closes the panel and waits for that before ending through step 7.
                        case 102:
                            return this.Yield(7, this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(false)));
                        case 7:
                            // Records state 1 so any later MoveNext returns false.
                            this.YieldDefault(1);
                            return false;
                        case 100:
                            // Close at any wait ends here without awaiting the panel hide.
                            this.owner.level.gui.nextbten = false;
                            this.owner.level.gui.StartCoroutine_Auto(this.owner.level.gui.CommunicatorDeploy(false));
                            return false;
                        default:
                            // The start state waits one second before step 2.
                            return this.Yield(2, new WaitForSeconds(1f));
                    }
                }
            }
        }
    }

    [Serializable]
    internal sealed partial class Messages25Generator : GenericGenerator<YieldInstruction>
    {
        /// <summary>
        /// The LevelMessages instance whose level, gui and message data the Messages25 sequence
        /// uses.
        /// </summary>
        internal LevelMessages owner;

        /// <summary>
        /// Stores the owner for GetEnumerator to pass on.
        /// </summary>
        public Messages25Generator(LevelMessages owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Builds a new Messages25Enumerator for each enumeration, so each run starts from the
        /// enumerator's initial state.
        /// </summary>
        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Messages25Enumerator(this.owner);
        }

        [Serializable]
        internal sealed partial class Messages25Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            /// <summary>
            /// The owner whose fields the Messages25 steps read and write.
            /// </summary>
            internal LevelMessages owner;

            /// <summary>
            /// Keeps the owner passed in by Messages25Generator.GetEnumerator.
            /// </summary>
            public Messages25Enumerator(LevelMessages owner)
            {
                this.owner = owner;
            }
        }
    }
}
