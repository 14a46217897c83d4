using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

using UnityScript.Lang;

public partial class LevelMessages : MonoBehaviour
{
	internal sealed partial class Messages3Generator : Boo.Lang.GenericGenerator<YieldInstruction>
	{
		internal LevelMessages owner;

		public Messages3Generator(LevelMessages owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new Messages3Enumerator(owner);
		}

		internal sealed partial class Messages3Enumerator : Boo.Lang.GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
		{
			internal Customer customer;
			internal Vector3 snapEuler;
			internal Vector3 hintPositionX;
			internal Vector3 hintPositionZ;
			internal Vector3 hintEuler;
			internal LevelMessages owner;

			public Messages3Enumerator(LevelMessages owner)
			{
				this.owner = owner;
			}

			public override bool MoveNext()
			{
				const int secondMessage = 100;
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
							owner.level.tempstr = owner.messages3[0];
							owner.level.gui.StartCoroutine("Talking");
							owner.jmp = false;
							owner.accum = 0;
							return Yield(4, new WaitForSeconds(owner.tmdel));
						case 4:
							owner.level.gui.nxtbtrdy = false;
							owner.level.gui.nextbten = true;
							step = 5;
							continue;
						case 5:
							if (owner.level.gui.clsbtrdy)
							{
								owner.Elems = new UnityScript.Lang.Array(2);
								owner.Elems[0] = 31;
								owner.Elems[1] = 20;
								owner.level.StrArr.Add(owner.Elems);
								owner.level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(owner.level.StrArr[0], string.Empty, new object[] { 0 })), 0, false);
								customer.StartCoroutine_Auto(customer.FlyDown());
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
							step = owner.jmp ? secondMessage : 6;
							continue;
						case 6:
							if (owner.level.gui.clsbtrdy)
							{
								owner.Elems = new UnityScript.Lang.Array(2);
								owner.Elems[0] = 31;
								owner.Elems[1] = 20;
								owner.level.StrArr.Add(owner.Elems);
								owner.level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(owner.level.StrArr[0], string.Empty, new object[] { 0 })), 0, false);
								customer.StartCoroutine_Auto(customer.FlyDown());
								owner.level.gui.nextbten = false;
								owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (owner.level.gui.nxtbtrdy)
							{
								owner.level.gui.nextbten = false;
								owner.level.gui.nxtbtrdy = false;
								step = secondMessage;
								continue;
							}
							return YieldDefault(6);
						case secondMessage:
							owner.Elems = new UnityScript.Lang.Array(2);
							owner.Elems[0] = 31;
							owner.Elems[1] = 20;
							owner.level.StrArr.Add(owner.Elems);
							owner.level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(owner.level.StrArr[0], string.Empty, new object[] { 0 })), 0, false);
							owner.level.tempstr = owner.messages3[1];
							owner.level.gui.StartCoroutine("Talking");
							snapEuler = owner.HintArrows[0].eulerAngles;
							snapEuler.y = owner.HintArrowPos[11].z;
							owner.HintArrows[0].eulerAngles = snapEuler;
							owner.crsnp = 3;
							owner.StartCoroutine("SnapArrowHint", 0);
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
								customer.StartCoroutine_Auto(customer.FlyDown());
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
								return YieldDefault(8);
							}
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							if (owner.jmp)
							{
								owner.ResetArrow(0);
								return Yield(10, customer.StartCoroutine_Auto(customer.FlyDown()));
							}
							step = 9;
							continue;
						case 9:
							if (owner.level.gui.clsbtrdy)
							{
								customer.StartCoroutine_Auto(customer.FlyDown());
								owner.ResetArrow(0);
								owner.level.gui.nextbten = false;
								owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (owner.level.gui.nxtbtrdy)
							{
								owner.level.gui.nextbten = false;
								owner.level.gui.nxtbtrdy = false;
								owner.ResetArrow(0);
								return Yield(10, customer.StartCoroutine_Auto(customer.FlyDown()));
							}
							return YieldDefault(9);
						case 10:
							owner.level.tempstr = owner.messages3[2];
							owner.level.gui.StartCoroutine("Talking");
							hintPositionX = owner.HintArrows[0].position;
							hintPositionX.x = owner.HintArrowPos[7].x;
							owner.HintArrows[0].position = hintPositionX;
							hintPositionZ = owner.HintArrows[0].position;
							hintPositionZ.z = owner.HintArrowPos[7].y;
							owner.HintArrows[0].position = hintPositionZ;
							hintEuler = owner.HintArrows[0].eulerAngles;
							hintEuler.y = owner.HintArrowPos[7].z;
							owner.HintArrows[0].eulerAngles = hintEuler;
							owner.StartCoroutine("ArrowHint", 0);
							return Yield(11, new WaitForSeconds(2f));
						case 11:
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							step = 12;
							continue;
						case 12:
							if (owner.level.gui.clsbtrdy)
							{
								owner.ResetArrow(0);
								owner.level.gui.nextbten = false;
								owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (owner.level.customer.isFlyToSell)
							{
								owner.ResetArrow(0);
								return Yield(13, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(12);
						case 13:
							return Yield(14, new WaitForSeconds(1.2f));
						case 14:
							owner.level.tempstr = string.Empty;
							return Yield(15, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
						case 15:
							owner.level.tempstr = owner.messages3[3];
							owner.level.gui.StartCoroutine("Talking");
							owner.jmp = false;
							owner.accum = 0;
							return Yield(16, new WaitForSeconds(owner.tmdel));
						case 16:
							owner.level.gui.nextbten = true;
							owner.level.gui.nxtbtrdy = false;
							step = 17;
							continue;
						case 17:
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
								return YieldDefault(17);
							}
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							if (owner.jmp)
							{
								return Yield(19, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							step = 18;
							continue;
						case 18:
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
								return Yield(19, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(18);
						case 19:
						case 20:
							if (owner.level.ResCount[31] > 0)
							{
								owner.level.tempstr = string.Empty;
								return Yield(21, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
							}
							return YieldDefault(20);
						case 21:
							owner.level.tempstr = owner.messages3[4];
							owner.level.gui.StartCoroutine("Talking");
							owner.jmp = false;
							owner.accum = 0;
							return Yield(22, new WaitForSeconds(owner.tmdel));
						case 22:
							owner.level.gui.nextbten = true;
							owner.level.gui.nxtbtrdy = false;
							step = 23;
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
								owner.jmp = true;
								owner.level.gui.nextbten = false;
								owner.level.gui.nxtbtrdy = false;
							}
							else if (owner.accum < 2f)
							{
								owner.accum += Time.deltaTime;
								return YieldDefault(23);
							}
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							if (owner.jmp)
							{
								return Yield(25, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							step = 24;
							continue;
						case 24:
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
								return Yield(25, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(24);
						case 25:
							YieldDefault(1);
							return false;
						case 0:
						default:
							customer = (Customer)UnityEngine.Object.FindObjectOfType(typeof(Customer));
							return Yield(2, new WaitForSeconds(1f));
					}
				}
			}
		}
	}

	[Serializable]
	internal sealed class Messages4Generator : Boo.Lang.GenericGenerator<YieldInstruction>
	{
		internal LevelMessages owner;

		public Messages4Generator(LevelMessages owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new Messages4Enumerator(owner);
		}

		[Serializable]
		internal sealed class Messages4Enumerator : Boo.Lang.GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
		{
			internal Transform fleaClone;

			internal Vector3 hintPositionX;

			internal Vector3 hintPositionZ;

			internal Vector3 hintEuler;

			internal Vector3 secondHintPositionX;

			internal Vector3 secondHintPositionZ;

			internal Vector3 secondHintEuler;

			internal Vector3 thirdHintPositionX;

			internal Vector3 thirdHintPositionZ;

			internal Vector3 thirdHintEuler;

			internal LevelMessages owner;

			public Messages4Enumerator(LevelMessages owner)
			{
				this.owner = owner;
			}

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
							owner.level.tempstr = owner.messages4[0];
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
							if (owner.jmp)
							{
								return Yield(7, new WaitForSeconds(1f));
							}
							step = 6;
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
								return Yield(7, new WaitForSeconds(1f));
							}
							return YieldDefault(6);
						case 7:
							owner.level.tempstr = string.Empty;
							owner.level.tempstr = owner.messages4[1];
							owner.level.gui.StartCoroutine("Talking");
							owner.jmp = false;
							owner.accum = 0;
							return Yield(8, new WaitForSeconds(owner.tmdel));
						case 8:
							owner.level.gui.nextbten = true;
							owner.level.gui.nxtbtrdy = false;
							step = 9;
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
								owner.jmp = true;
								owner.level.gui.nextbten = false;
								owner.level.gui.nxtbtrdy = false;
							}
							else if (owner.accum < 2f)
							{
								owner.accum += Time.deltaTime;
								return YieldDefault(9);
							}
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							if (owner.jmp)
							{
								return Yield(11, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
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
								owner.level.gui.nextbten = false;
								owner.level.gui.nxtbtrdy = false;
								return Yield(11, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(10);
						case 11:
						case 12:
							if (owner.level.ResCount[31] > 0)
							{
								owner.level.tempstr = string.Empty;
								return Yield(13, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
							}
							return YieldDefault(12);
						case 13:
							owner.level.tempstr = owner.messages4[2];
							owner.level.gui.StartCoroutine("Talking");
							hintPositionX = owner.HintArrows[0].position;
							hintPositionX.x = owner.HintArrowPos[8].x;
							owner.HintArrows[0].position = hintPositionX;
							hintPositionZ = owner.HintArrows[0].position;
							hintPositionZ.z = owner.HintArrowPos[8].y;
							owner.HintArrows[0].position = hintPositionZ;
							hintEuler = owner.HintArrows[0].eulerAngles;
							hintEuler.y = owner.HintArrowPos[8].z;
							owner.HintArrows[0].eulerAngles = hintEuler;
							owner.StartCoroutine("ArrowHint", 0);
							return Yield(14, new WaitForSeconds(2f));
						case 14:
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							step = 15;
							continue;
						case 15:
							if (owner.level.gui.clsbtrdy)
							{
								owner.ResetArrow(0);
								owner.level.gui.nextbten = false;
								owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (owner.level.cook.isOccupied)
							{
								owner.ResetArrow(0);
								step = 16;
								continue;
							}
							return YieldDefault(15);
						case 16:
							if (owner.level.ResCount[38] <= 0)
							{
								return YieldDefault(16);
							}
							owner.level.tempstr = string.Empty;
							owner.level.tempstr = owner.messages4[3];
							owner.level.gui.StartCoroutine("Talking");
							secondHintPositionX = owner.HintArrows[0].position;
							secondHintPositionX.x = owner.HintArrowPos[12].x;
							owner.HintArrows[0].position = secondHintPositionX;
							secondHintPositionZ = owner.HintArrows[0].position;
							secondHintPositionZ.z = owner.HintArrowPos[12].y;
							owner.HintArrows[0].position = secondHintPositionZ;
							secondHintEuler = owner.HintArrows[0].eulerAngles;
							secondHintEuler.y = owner.HintArrowPos[12].z;
							owner.HintArrows[0].eulerAngles = secondHintEuler;
							owner.StartCoroutine("ArrowHint", 0);
							owner.jmp = false;
							owner.accum = 0;
							return Yield(17, new WaitForSeconds(owner.tmdel));
						case 17:
							owner.level.gui.nextbten = true;
							owner.level.gui.nxtbtrdy = false;
							step = 18;
							continue;
						case 18:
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
								return YieldDefault(18);
							}
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							if (owner.jmp)
							{
								owner.ResetArrow(0);
								return Yield(20, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							step = 19;
							continue;
						case 19:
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
								owner.ResetArrow(0);
								return Yield(20, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							if (owner.level.StrArr.length > 0 && (owner.level.StrArr.length >= 2 || RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(owner.level.StrArr[0], string.Empty, new object[] { 0 }), 38)))
							{
								owner.level.gui.nextbten = false;
								owner.level.gui.nxtbtrdy = false;
								owner.ResetArrow(0);
								return Yield(20, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(19);
						case 20:
							fleaClone = null;
							return Yield(21, new WaitForSeconds(3f));
						case 21:
							RuntimeServices.SetProperty(owner.level.Flea.GetComponent(typeof(FleaAI)), "isfrag", true);
							fleaClone = (Transform)UnityEngine.Object.Instantiate(owner.level.Flea, owner.level.Flea.position, owner.level.Flea.rotation);
							return Yield(22, new WaitForSeconds(1f));
						case 22:
							thirdHintPositionX = owner.HintArrows[0].position;
							thirdHintPositionX.x = owner.HintArrowPos[17].x;
							owner.HintArrows[0].position = thirdHintPositionX;
							thirdHintPositionZ = owner.HintArrows[0].position;
							thirdHintPositionZ.z = owner.HintArrowPos[17].y;
							owner.HintArrows[0].position = thirdHintPositionZ;
							thirdHintEuler = owner.HintArrows[0].eulerAngles;
							thirdHintEuler.y = owner.HintArrowPos[17].z;
							owner.HintArrows[0].eulerAngles = thirdHintEuler;
							owner.StartCoroutine("ArrowHint", 0);
							owner.level.tempstr = string.Empty;
							owner.level.tempstr = owner.messages4[4];
							return Yield(23, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(true)));
						case 23:
							owner.level.gui.StartCoroutine("Talking");
							owner.jmp = false;
							owner.accum = 0;
							return Yield(24, new WaitForSeconds(owner.tmdel));
						case 24:
							owner.level.gui.nextbten = false;
							owner.level.gui.nxtbtrdy = false;
							step = 25;
							continue;
						case 25:
							if (owner.level.gui.clsbtrdy)
							{
								owner.ResetArrow(0);
								UnityEngine.Object.Destroy(fleaClone.gameObject);
								owner.level.gui.nextbten = false;
								owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (owner.accum < 2f)
							{
								owner.accum += Time.deltaTime;
								return YieldDefault(25);
							}
							owner.level.gui.StopCoroutine("Talking");
							owner.level.gui.istlklips = false;
							if (owner.jmp)
							{
								return Yield(27, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							step = 26;
							continue;
						case 26:
							if (owner.level.gui.clsbtrdy)
							{
								owner.ResetArrow(0);
								UnityEngine.Object.Destroy(fleaClone.gameObject);
								owner.level.gui.nextbten = false;
								owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (owner.fleafrag)
							{
								owner.ResetArrow(0);
								return Yield(27, owner.level.gui.StartCoroutine_Auto(owner.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(26);
						case 27:
							YieldDefault(1);
							return false;
						case 0:
						default:
							return Yield(2, new WaitForSeconds(1f));
					}
				}
			}
		}
	}

	[Serializable]
	internal sealed partial class Messages5Generator : Boo.Lang.GenericGenerator<YieldInstruction>
	{
		internal LevelMessages owner;

		public Messages5Generator(LevelMessages owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new Messages5Enumerator(owner);
		}
	}
}
