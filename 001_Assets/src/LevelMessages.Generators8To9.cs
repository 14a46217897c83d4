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
            private const int SayMessage2 = 21;
            private const int ShowMixingHint = 22;
            private const int FinishBriefing = 23;

            public override bool MoveNext()
            {
                int step = _state;
                while (true)
                {
                    var gui = bwb.level.gui;
                    switch (step)
                    {
                        case 0:
                            return Yield(2, new WaitForSeconds(1f));
                        case 2:
                            bwb.level.tempstr = string.Empty;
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
                            gui.nextbten = true;
                            gui.nxtbtrdy = false;
                            step++;
                            break;
                        case 5:
                        case 8:
                        case 11:
                        case 17:
                            if (gui.clsbtrdy)
                                return Abort(step);
                            if (gui.nxtbtrdy)
                            {
                                bwb.jmp = true;
                                HideNext();
                            }
                            else if (bwb.accum < 2f)
                            {
                                bwb.accum = bwb.accum + Time.deltaTime;
                                return YieldDefault(step);
                            }
                            StopTalking();
                            step = bwb.jmp ? StepAfter(step + 1) : step + 1;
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
                            bvn = bwb.HintArrowPos[11].z;
                            bvo = bwb.HintArrows[0].eulerAngles;
                            bvo.y = bvn;
                            bwb.HintArrows[0].eulerAngles = bvo;
                            bwb.crsnp = 3;
                            bwb.StartCoroutine("SnapArrowHint", 0);
                            bvp = bwb.HintArrowPos[14].x;
                            bvq = bwb.HintArrows[1].position;
                            bvq.x = bvp;
                            bwb.HintArrows[1].position = bvq;
                            bvr = bwb.HintArrowPos[14].y;
                            bvs = bwb.HintArrows[1].position;
                            bvs.z = bvr;
                            bwb.HintArrows[1].position = bvs;
                            bvt = bwb.HintArrowPos[14].z;
                            bvu = bwb.HintArrows[1].eulerAngles;
                            bvu.y = bvt;
                            bwb.HintArrows[1].eulerAngles = bvu;
                            bwb.StartCoroutine("ArrowHint", 1);
                            return Yield(13, new WaitForSeconds(2f));
                        case 13:
                            StopTalking();
                            step = 14;
                            break;
                        case 14:
                            if (gui.clsbtrdy)
                            {
                                bwb.ResetArrow(0);
                                bwb.ResetArrow(1);
                                return CloseCommunicator();
                            }
                            if (IsFilled(bwb.level.mixer.slot1) && IsFilled(bwb.level.mixer.slot2)
                                && (HasId(bwb.level.mixer.slot1, 42) && HasId(bwb.level.mixer.slot2, 45)
                                    || HasId(bwb.level.mixer.slot2, 42) && HasId(bwb.level.mixer.slot1, 45))
                                && bwb.level.mixer.isMixing)
                            {
                                bwb.ResetArrow(0);
                                bwb.ResetArrow(1);
                                return Yield(15, new WaitForSeconds(4f));
                            }
                            return YieldDefault(14);
                        case 15:
                            Say(4);
                            bvv = bwb.HintArrowPos[16].x;
                            bvw = bwb.HintArrows[0].position;
                            bvw.x = bvv;
                            bwb.HintArrows[0].position = bvw;
                            bvx = bwb.HintArrowPos[16].y;
                            bvy = bwb.HintArrows[0].position;
                            bvy.z = bvx;
                            bwb.HintArrows[0].position = bvy;
                            bvz = bwb.HintArrowPos[16].z;
                            bwa = bwb.HintArrows[0].eulerAngles;
                            bwa.y = bvz;
                            bwb.HintArrows[0].eulerAngles = bwa;
                            bwb.StartCoroutine("ArrowHint", 0);
                            return WaitForReader(16);
                        case FinishBriefing:
                            bwb.ResetArrow(0);
                            return Yield(19, gui.StartCoroutine_Auto(gui.CommunicatorDeploy(false)));
                        case 19:
                            YieldDefault(1);
                            return false;
                        default:
                            return false;
                    }
                }
            }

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
                bwb.level.tempstr = bwb.messages8[index];
                bwb.level.gui.StartCoroutine("Talking");
            }

            private bool WaitForReader(int state)
            {
                bwb.jmp = false;
                bwb.accum = 0;
                return Yield(state, new WaitForSeconds(bwb.tmdel));
            }

            private void StopTalking()
            {
                bwb.level.gui.StopCoroutine("Talking");
                bwb.level.gui.istlklips = false;
            }

            private void HideNext()
            {
                bwb.level.gui.nextbten = false;
                bwb.level.gui.nxtbtrdy = false;
            }

            // Closing early still leaves the level in the state the briefing would have set up.
            private bool Abort(int step)
            {
                if (step > 12)
                    bwb.ResetArrow(0);
                else
                    StoreIngredients();
                return CloseCommunicator();
            }

            private bool CloseCommunicator()
            {
                bwb.level.gui.nextbten = false;
                bwb.level.gui.StartCoroutine_Auto(bwb.level.gui.CommunicatorDeploy(false));
                return false;
            }

            private void StoreIngredients()
            {
                StoreIngredient(42, 0);
                StoreIngredient(45, 1);
            }

            private void StoreIngredient(int objectId, byte slot)
            {
                bwb.Elems = new UnityScript.Lang.Array(2);
                bwb.Elems[0] = objectId;
                bwb.Elems[1] = 15;
                bwb.level.StrArr.Add(bwb.Elems);
                bwb.level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(bwb.level.StrArr[slot], string.Empty, new object[] { 0 })), slot, false);
            }

            private static bool IsFilled(object slot)
            {
                return (bool)(UnityEngine.Object)slot;
            }

            private static bool HasId(object slot, int objectId)
            {
                return RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(((Component)slot).GetComponent(typeof(ObjectStatus)), "ObjectID"), objectId);
            }
        }
    }

    [Serializable] internal sealed partial class Messages9Generator : GenericGenerator<YieldInstruction>
    {
        internal LevelMessages bwc;

        public Messages9Generator(LevelMessages self_) => bwc = self_;
        public override IEnumerator<YieldInstruction> GetEnumerator() => new Messages9Enumerator(bwc);

        [Serializable]
        internal sealed partial class Messages9Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            internal float bwd;
            internal UnityEngine.Vector3 bwe;
            internal float bwf;
            internal UnityEngine.Vector3 bwg;
            internal float bwh;
            internal UnityEngine.Vector3 bwi;
            internal LevelMessages bwj;

            public Messages9Enumerator(LevelMessages self_) => bwj = self_;
        }
    }
}
