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
                            this.bwj.level.tempstr = string.Empty;
                            return this.Yield(3, this.bwj.level.gui.StartCoroutine_Auto(this.bwj.level.gui.CommunicatorDeploy(true)));
                        case 3:
                            this.bwj.level.tempstr = this.bwj.messages9[0];
                            this.bwj.level.gui.StartCoroutine("Talking");
                            this.bwj.jmp = false;
                            this.bwj.accum = 0;
                            return this.Yield(4, new WaitForSeconds(this.bwj.tmdel));
                        case 4:
                            this.bwj.level.gui.nextbten = true;
                            this.bwj.level.gui.nxtbtrdy = false;
                            step = 5;
                            break;
                        case 5:
                            if (this.bwj.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.bwj.level.gui.nxtbtrdy)
                            {
                                this.bwj.jmp = true;
                                this.bwj.level.gui.nextbten = false;
                                this.bwj.level.gui.nxtbtrdy = false;
                                step = 101;
                                break;
                            }
                            if (this.bwj.accum < 2f)
                            {
                                this.bwj.accum += Time.deltaTime;
                                return this.YieldDefault(5);
                            }
                            step = 101;
                            break;
                        case 101:
                            this.bwj.level.gui.StopCoroutine("Talking");
                            this.bwj.level.gui.istlklips = false;
                            step = this.bwj.jmp ? 102 : 6;
                            break;
                        case 6:
                            if (this.bwj.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.bwj.level.gui.nxtbtrdy)
                            {
                                this.bwj.level.gui.nextbten = false;
                                this.bwj.level.gui.nxtbtrdy = false;
                                step = 102;
                                break;
                            }
                            return this.YieldDefault(6);
                        case 102:
                            this.bwj.level.tempstr = this.bwj.messages9[1];
                            this.bwj.level.gui.StartCoroutine("Talking");
                            this.bwj.jmp = false;
                            this.bwj.accum = 0;
                            return this.Yield(7, new WaitForSeconds(this.bwj.tmdel));
                        case 7:
                            this.bwj.level.gui.nextbten = true;
                            this.bwj.level.gui.nxtbtrdy = false;
                            step = 8;
                            break;
                        case 8:
                            if (this.bwj.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.bwj.level.gui.nxtbtrdy)
                            {
                                this.bwj.jmp = true;
                                this.bwj.level.gui.nextbten = false;
                                this.bwj.level.gui.nxtbtrdy = false;
                                step = 103;
                                break;
                            }
                            if (this.bwj.accum < 2f)
                            {
                                this.bwj.accum += Time.deltaTime;
                                return this.YieldDefault(8);
                            }
                            step = 103;
                            break;
                        case 103:
                            this.bwj.level.gui.StopCoroutine("Talking");
                            this.bwj.level.gui.istlklips = false;
                            step = this.bwj.jmp ? 104 : 9;
                            break;
                        case 9:
                            if (this.bwj.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.bwj.level.gui.nxtbtrdy)
                            {
                                this.bwj.level.gui.nextbten = false;
                                this.bwj.level.gui.nxtbtrdy = false;
                                step = 104;
                                break;
                            }
                            return this.YieldDefault(9);
                        case 104:
                            this.bwj.level.tempstr = this.bwj.messages9[2];
                            this.bwj.level.gui.StartCoroutine("Talking");
                            this.bwd = this.bwj.HintArrowPos[8].x;
                            this.bwe = this.bwj.HintArrows[0].position;
                            this.bwe.x = this.bwd;
                            this.bwj.HintArrows[0].position = this.bwe;
                            this.bwf = this.bwj.HintArrowPos[8].y;
                            this.bwg = this.bwj.HintArrows[0].position;
                            this.bwg.z = this.bwf;
                            this.bwj.HintArrows[0].position = this.bwg;
                            this.bwh = this.bwj.HintArrowPos[8].z;
                            this.bwi = this.bwj.HintArrows[0].eulerAngles;
                            this.bwi.y = this.bwh;
                            this.bwj.HintArrows[0].eulerAngles = this.bwi;
                            this.bwj.StartCoroutine("ArrowHint", 0);
                            this.bwj.jmp = false;
                            this.bwj.accum = 0;
                            return this.Yield(10, new WaitForSeconds(this.bwj.tmdel));
                        case 10:
                            this.bwj.level.gui.nextbten = true;
                            this.bwj.level.gui.nxtbtrdy = false;
                            step = 11;
                            break;
                        case 11:
                            if (this.bwj.level.gui.clsbtrdy)
                            {
                                this.bwj.ResetArrow(0);
                                step = 100;
                                break;
                            }
                            if (this.bwj.level.gui.nxtbtrdy)
                            {
                                this.bwj.ResetArrow(0);
                                this.bwj.jmp = true;
                                this.bwj.level.gui.nextbten = false;
                                this.bwj.level.gui.nxtbtrdy = false;
                                step = 105;
                                break;
                            }
                            if (this.bwj.accum < 2f)
                            {
                                this.bwj.accum += Time.deltaTime;
                                return this.YieldDefault(11);
                            }
                            step = 105;
                            break;
                        case 105:
                            this.bwj.level.gui.StopCoroutine("Talking");
                            this.bwj.level.gui.istlklips = false;
                            step = this.bwj.jmp ? 106 : 12;
                            break;
                        case 12:
                            if (this.bwj.level.gui.clsbtrdy)
                            {
                                this.bwj.ResetArrow(0);
                                step = 100;
                                break;
                            }
                            if (this.bwj.level.gui.nxtbtrdy)
                            {
                                this.bwj.ResetArrow(0);
                                this.bwj.level.gui.nextbten = false;
                                this.bwj.level.gui.nxtbtrdy = false;
                                step = 106;
                                break;
                            }
                            return this.YieldDefault(12);
                        case 106:
                            this.bwj.level.gui.StartCoroutine_Auto(this.bwj.level.gui.CommunicatorDeploy(false));
                            step = 13;
                            break;
                        case 13:
                            if (this.bwj.level.ResCount[30] <= 0)
                            {
                                return this.YieldDefault(13);
                            }
                            this.bwj.level.tempstr = this.bwj.messages9[3];
                            this.bwj.level.gui.StartCoroutine_Auto(this.bwj.level.gui.CommunicatorDeploy(true));
                            this.bwj.level.gui.StartCoroutine("Talking");
                            this.bwj.jmp = false;
                            this.bwj.accum = 0;
                            return this.Yield(14, new WaitForSeconds(this.bwj.tmdel));
                        case 14:
                            this.bwj.level.gui.nextbten = true;
                            this.bwj.level.gui.nxtbtrdy = false;
                            step = 15;
                            break;
                        case 15:
                            if (this.bwj.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.bwj.level.gui.nxtbtrdy)
                            {
                                this.bwj.jmp = true;
                                this.bwj.level.gui.nextbten = false;
                                this.bwj.level.gui.nxtbtrdy = false;
                                step = 107;
                                break;
                            }
                            if (this.bwj.accum < 2f)
                            {
                                this.bwj.accum += Time.deltaTime;
                                return this.YieldDefault(15);
                            }
                            step = 107;
                            break;
                        case 107:
                            this.bwj.level.gui.StopCoroutine("Talking");
                            this.bwj.level.gui.istlklips = false;
                            step = this.bwj.jmp ? 108 : 16;
                            break;
                        case 16:
                            if (this.bwj.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.bwj.level.gui.nxtbtrdy)
                            {
                                this.bwj.level.gui.nextbten = false;
                                this.bwj.level.gui.nxtbtrdy = false;
                                step = 108;
                                break;
                            }
                            return this.YieldDefault(16);
                        case 108:
                            return this.Yield(17, this.bwj.level.gui.StartCoroutine_Auto(this.bwj.level.gui.CommunicatorDeploy(false)));
                        case 17:
                            this.YieldDefault(1);
                            return false;
                        case 100:
                            this.bwj.level.gui.nextbten = false;
                            this.bwj.level.gui.StartCoroutine_Auto(this.bwj.level.gui.CommunicatorDeploy(false));
                            return false;
                        default:
                            return this.Yield(2, new WaitForSeconds(1f));
                    }
                }
            }
        }
    }

    [Serializable]
    internal sealed class Messages10Generator : GenericGenerator<YieldInstruction>
    {
        internal LevelMessages self;

        public Messages10Generator(LevelMessages self)
        {
            this.self = self;
        }

        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Messages10Enumerator(this.self);
        }

        [Serializable]
        internal sealed class Messages10Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            internal float arrowX;
            internal Vector3 arrowPosition;
            internal float arrowZ;
            internal Vector3 arrowDepthPosition;
            internal float arrowYaw;
            internal Vector3 arrowAngles;
            internal LevelMessages self;

            public Messages10Enumerator(LevelMessages self)
            {
                this.self = self;
            }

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
                            this.self.level.tempstr = string.Empty;
                            return this.Yield(3, this.self.level.gui.StartCoroutine_Auto(this.self.level.gui.CommunicatorDeploy(true)));
                        case 3:
                            this.self.level.tempstr = this.self.messages10[0];
                            this.self.level.gui.StartCoroutine("Talking");
                            this.self.jmp = false;
                            this.self.accum = 0;
                            return this.Yield(4, new WaitForSeconds(this.self.tmdel));
                        case 4:
                            this.self.level.gui.nextbten = true;
                            this.self.level.gui.nxtbtrdy = false;
                            step = 5;
                            break;
                        case 5:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.jmp = true;
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 101;
                                break;
                            }
                            if (this.self.accum < 2f)
                            {
                                this.self.accum += Time.deltaTime;
                                return this.YieldDefault(5);
                            }
                            step = 101;
                            break;
                        case 101:
                            this.self.level.gui.StopCoroutine("Talking");
                            this.self.level.gui.istlklips = false;
                            step = this.self.jmp ? 102 : 6;
                            break;
                        case 6:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 102;
                                break;
                            }
                            return this.YieldDefault(6);
                        case 102:
                            this.self.level.tempstr = this.self.messages10[1];
                            this.self.level.gui.StartCoroutine("Talking");
                            this.self.jmp = false;
                            this.self.accum = 0;
                            return this.Yield(7, new WaitForSeconds(this.self.tmdel));
                        case 7:
                            this.self.level.gui.nextbten = true;
                            this.self.level.gui.nxtbtrdy = false;
                            step = 8;
                            break;
                        case 8:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.jmp = true;
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 103;
                                break;
                            }
                            if (this.self.accum < 2f)
                            {
                                this.self.accum += Time.deltaTime;
                                return this.YieldDefault(8);
                            }
                            step = 103;
                            break;
                        case 103:
                            this.self.level.gui.StopCoroutine("Talking");
                            this.self.level.gui.istlklips = false;
                            step = this.self.jmp ? 104 : 9;
                            break;
                        case 9:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 104;
                                break;
                            }
                            return this.YieldDefault(9);
                        case 104:
                            this.self.level.tempstr = this.self.messages10[2];
                            this.self.level.gui.StartCoroutine("Talking");
                            this.self.jmp = false;
                            this.self.accum = 0;
                            return this.Yield(10, new WaitForSeconds(this.self.tmdel));
                        case 10:
                            this.self.level.gui.nextbten = true;
                            this.self.level.gui.nxtbtrdy = false;
                            step = 11;
                            break;
                        case 11:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.jmp = true;
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 105;
                                break;
                            }
                            if (this.self.accum < 2f)
                            {
                                this.self.accum += Time.deltaTime;
                                return this.YieldDefault(11);
                            }
                            step = 105;
                            break;
                        case 105:
                            this.self.level.gui.StopCoroutine("Talking");
                            this.self.level.gui.istlklips = false;
                            step = this.self.jmp ? 106 : 12;
                            break;
                        case 12:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 106;
                                break;
                            }
                            return this.YieldDefault(12);
                        case 106:
                            this.self.level.tempstr = this.self.messages10[3];
                            this.self.level.gui.StartCoroutine("Talking");
                            this.arrowX = this.self.HintArrowPos[15].x;
                            this.arrowPosition = this.self.HintArrows[0].position;
                            this.arrowPosition.x = this.arrowX;
                            this.self.HintArrows[0].position = this.arrowPosition;
                            this.arrowZ = this.self.HintArrowPos[15].y;
                            this.arrowDepthPosition = this.self.HintArrows[0].position;
                            this.arrowDepthPosition.z = this.arrowZ;
                            this.self.HintArrows[0].position = this.arrowDepthPosition;
                            this.arrowYaw = this.self.HintArrowPos[15].z;
                            this.arrowAngles = this.self.HintArrows[0].eulerAngles;
                            this.arrowAngles.y = this.arrowYaw;
                            this.self.HintArrows[0].eulerAngles = this.arrowAngles;
                            this.self.StartCoroutine("ArrowHint", 0);
                            return this.Yield(13, new WaitForSeconds(2f));
                        case 13:
                            this.self.level.gui.StopCoroutine("Talking");
                            this.self.level.gui.istlklips = false;
                            step = 14;
                            break;
                        case 14:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                this.self.ResetArrow(0);
                                step = 100;
                                break;
                            }
                            if (this.self.level.shop1.slot && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.self.level.shop1.slot.GetComponent(typeof(ObjectStatus)), "ObjectID"), 37) || (this.self.level.shop1.slot2 && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.self.level.shop1.slot2.GetComponent(typeof(ObjectStatus)), "ObjectID"), 37)) || (this.self.level.shop1.slot3 && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(this.self.level.shop1.slot3.GetComponent(typeof(ObjectStatus)), "ObjectID"), 37)))
                            {
                                this.self.ResetArrow(0);
                                step = 107;
                                break;
                            }
                            return this.YieldDefault(14);
                        case 107:
                            this.self.level.tempstr = this.self.messages10[4];
                            this.self.level.gui.StartCoroutine("Talking");
                            this.self.jmp = false;
                            this.self.accum = 0;
                            return this.Yield(15, new WaitForSeconds(this.self.tmdel));
                        case 15:
                            this.self.level.gui.nextbten = true;
                            this.self.level.gui.nxtbtrdy = false;
                            step = 16;
                            break;
                        case 16:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.jmp = true;
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 108;
                                break;
                            }
                            if (this.self.accum < 2f)
                            {
                                this.self.accum += Time.deltaTime;
                                return this.YieldDefault(16);
                            }
                            step = 108;
                            break;
                        case 108:
                            this.self.level.gui.StopCoroutine("Talking");
                            this.self.level.gui.istlklips = false;
                            step = this.self.jmp ? 109 : 17;
                            break;
                        case 17:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 109;
                                break;
                            }
                            return this.YieldDefault(17);
                        case 109:
                            return this.Yield(18, this.self.level.gui.StartCoroutine_Auto(this.self.level.gui.CommunicatorDeploy(false)));
                        case 18:
                            this.YieldDefault(1);
                            return false;
                        case 100:
                            this.self.level.gui.nextbten = false;
                            this.self.level.gui.StartCoroutine_Auto(this.self.level.gui.CommunicatorDeploy(false));
                            return false;
                        default:
                            return this.Yield(2, new WaitForSeconds(1f));
                    }
                }
            }
        }
    }

    [Serializable]
    internal sealed class Messages15Generator : GenericGenerator<YieldInstruction>
    {
        internal LevelMessages self;

        public Messages15Generator(LevelMessages self)
        {
            this.self = self;
        }

        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Messages15Enumerator(this.self);
        }

        [Serializable]
        internal sealed class Messages15Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            internal LevelMessages self;

            public Messages15Enumerator(LevelMessages self)
            {
                this.self = self;
            }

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
                            this.self.level.tempstr = string.Empty;
                            return this.Yield(3, this.self.level.gui.StartCoroutine_Auto(this.self.level.gui.CommunicatorDeploy(true)));
                        case 3:
                            this.self.level.tempstr = this.self.messages15[0];
                            this.self.level.gui.StartCoroutine("Talking");
                            this.self.jmp = false;
                            this.self.accum = 0;
                            return this.Yield(4, new WaitForSeconds(this.self.tmdel));
                        case 4:
                            this.self.level.gui.nextbten = true;
                            this.self.level.gui.nxtbtrdy = false;
                            step = 5;
                            break;
                        case 5:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.jmp = true;
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 101;
                                break;
                            }
                            if (this.self.accum < 2f)
                            {
                                this.self.accum += Time.deltaTime;
                                return this.YieldDefault(5);
                            }
                            step = 101;
                            break;
                        case 101:
                            this.self.level.gui.StopCoroutine("Talking");
                            this.self.level.gui.istlklips = false;
                            step = this.self.jmp ? 102 : 6;
                            break;
                        case 6:
                            if (this.self.level.gui.clsbtrdy)
                            {
                                step = 100;
                                break;
                            }
                            if (this.self.level.gui.nxtbtrdy)
                            {
                                this.self.level.gui.nextbten = false;
                                this.self.level.gui.nxtbtrdy = false;
                                step = 102;
                                break;
                            }
                            return this.YieldDefault(6);
                        case 102:
                            return this.Yield(7, this.self.level.gui.StartCoroutine_Auto(this.self.level.gui.CommunicatorDeploy(false)));
                        case 7:
                            this.YieldDefault(1);
                            return false;
                        case 100:
                            this.self.level.gui.nextbten = false;
                            this.self.level.gui.StartCoroutine_Auto(this.self.level.gui.CommunicatorDeploy(false));
                            return false;
                        default:
                            return this.Yield(2, new WaitForSeconds(1f));
                    }
                }
            }
        }
    }

    [Serializable]
    internal sealed partial class Messages25Generator : GenericGenerator<YieldInstruction>
    {
        internal LevelMessages bwu;

        public Messages25Generator(LevelMessages self)
        {
            this.bwu = self;
        }

        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Messages25Enumerator(this.bwu);
        }

        [Serializable]
        internal sealed partial class Messages25Enumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            internal LevelMessages bwv;

            public Messages25Enumerator(LevelMessages self)
            {
                this.bwv = self;
            }
        }
    }
}
