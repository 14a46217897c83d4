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
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        bvl.level.tempstr = string.Empty;
                        return Yield(3, bvl.level.gui.StartCoroutine_Auto(bvl.level.gui.CommunicatorDeploy(true)));
                    case 3:
                        return ShowMessage(0);
                    case 19:
                        YieldDefault(1);
                        return false;
                }
                if (_state < 4 || _state > 18)
                    return Yield(2, new WaitForSeconds(1f));

                // Each message uses three states: arm the buttons, talk, wait for the player.
                int message = (_state - 4) / 3;
                int first = 4 + 3 * message;
                int step = _state - first;
                if (step != 2)
                {
                    if (step == 0)
                    {
                        bvl.level.gui.nextbten = true;
                        bvl.level.gui.nxtbtrdy = false;
                    }
                    if (bvl.level.gui.clsbtrdy)
                    {
                        CloseCommunicator(message, true);
                        return false;
                    }
                    if (bvl.level.gui.nxtbtrdy)
                    {
                        bvl.jmp = true;
                        bvl.level.gui.nextbten = false;
                        bvl.level.gui.nxtbtrdy = false;
                    }
                    else if (bvl.accum < 2f)
                    {
                        bvl.accum += Time.deltaTime;
                        return YieldDefault(first + 1);
                    }
                    bvl.level.gui.StopCoroutine("Talking");
                    bvl.level.gui.istlklips = false;
                    if (!bvl.jmp)
                        step = 2;
                }
                if (step == 2)
                {
                    if (bvl.level.gui.clsbtrdy)
                    {
                        CloseCommunicator(message, false);
                        return false;
                    }
                    if (!bvl.level.gui.nxtbtrdy)
                        return YieldDefault(first + 2);
                    bvl.level.gui.nextbten = false;
                    bvl.level.gui.nxtbtrdy = false;
                }
                if (message < 4)
                    return ShowMessage(message + 1);
                return Yield(19, bvl.level.gui.StartCoroutine_Auto(bvl.level.gui.CommunicatorDeploy(false)));
            }

            private bool ShowMessage(int message)
            {
                if (message >= 3)
                    bvl.ResetArrow(0);
                bvl.level.tempstr = bvl.messages7[message];
                bvl.level.gui.StartCoroutine("Talking");
                if (message == 2)
                {
                    bvh = bvl.HintArrowPos[6].z;
                    bvi = bvl.HintArrows[0].eulerAngles;
                    bvi.y = bvh;
                    bvl.HintArrows[0].eulerAngles = bvi;
                    bvl.crsnp = 2;
                    bvl.StartCoroutine("SnapArrowHint", 0);
                }
                else if (message == 3)
                {
                    bvj = bvl.HintArrowPos[11].z;
                    bvk = bvl.HintArrows[0].eulerAngles;
                    bvk.y = bvj;
                    bvl.HintArrows[0].eulerAngles = bvk;
                    bvl.crsnp = 3;
                    bvl.StartCoroutine("SnapArrowHint", 0);
                }
                bvl.jmp = false;
                bvl.accum = 0;
                return Yield(4 + 3 * message, new WaitForSeconds(bvl.tmdel));
            }

            private void CloseCommunicator(int message, bool talking)
            {
                if (message == 3 || (message == 2 && !talking))
                    bvl.ResetArrow(0);
                bvl.level.gui.nextbten = false;
                bvl.level.gui.StartCoroutine_Auto(bvl.level.gui.CommunicatorDeploy(false));
                if (message == 2 && talking)
                    bvl.ResetArrow(0);
            }
        }
    }

    [Serializable]
    internal sealed partial class Messages8Generator : GenericGenerator<YieldInstruction>
    {
        internal LevelMessages bvm;

        public Messages8Generator(LevelMessages self_)
        {
            bvm = self_;
        }

        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Messages8Enumerator(bvm);
        }

        [Serializable]
        internal sealed partial class Messages8Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            internal float bvn;
            internal Vector3 bvo;
            internal float bvp;
            internal Vector3 bvq;
            internal float bvr;
            internal Vector3 bvs;
            internal float bvt;
            internal Vector3 bvu;
            internal float bvv;
            internal Vector3 bvw;
            internal float bvx;
            internal Vector3 bvy;
            internal float bvz;
            internal Vector3 bwa;

            internal LevelMessages bwb;

            public Messages8Enumerator(LevelMessages self_)
            {
                bwb = self_;
            }
        }
    }
}
