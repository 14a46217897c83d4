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
		internal LevelMessages self;

		public Messages3Generator(LevelMessages self_)
		{
			self = self_;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new Messages3Enumerator(self);
		}

		internal sealed partial class Messages3Enumerator : Boo.Lang.GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
		{
			internal Customer bte;
			internal float btf;
			internal Vector3 btg;
			internal float bth;
			internal Vector3 bti;
			internal float btj;
			internal Vector3 btk;
			internal float btl;
			internal Vector3 btm;
			internal LevelMessages btn;

			public Messages3Enumerator(LevelMessages self_)
			{
				btn = self_;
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
							btn.level.tempstr = string.Empty;
							return Yield(3, btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(true)));
						case 3:
							btn.level.tempstr = btn.messages3[0];
							btn.level.gui.StartCoroutine("Talking");
							btn.jmp = false;
							btn.accum = 0;
							return Yield(4, new WaitForSeconds(btn.tmdel));
						case 4:
							btn.level.gui.nxtbtrdy = false;
							btn.level.gui.nextbten = true;
							step = 5;
							continue;
						case 5:
							if (btn.level.gui.clsbtrdy)
							{
								btn.Elems = new UnityScript.Lang.Array(2);
								btn.Elems[0] = 31;
								btn.Elems[1] = 20;
								btn.level.StrArr.Add(btn.Elems);
								btn.level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(btn.level.StrArr[0], string.Empty, new object[] { 0 })), 0, false);
								bte.StartCoroutine_Auto(bte.FlyDown());
								btn.level.gui.nextbten = false;
								btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (btn.level.gui.nxtbtrdy)
							{
								btn.jmp = true;
								btn.level.gui.nextbten = false;
								btn.level.gui.nxtbtrdy = false;
							}
							else if (btn.accum < 2f)
							{
								btn.accum += Time.deltaTime;
								return YieldDefault(5);
							}
							btn.level.gui.StopCoroutine("Talking");
							btn.level.gui.istlklips = false;
							step = btn.jmp ? secondMessage : 6;
							continue;
						case 6:
							if (btn.level.gui.clsbtrdy)
							{
								btn.Elems = new UnityScript.Lang.Array(2);
								btn.Elems[0] = 31;
								btn.Elems[1] = 20;
								btn.level.StrArr.Add(btn.Elems);
								btn.level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(btn.level.StrArr[0], string.Empty, new object[] { 0 })), 0, false);
								bte.StartCoroutine_Auto(bte.FlyDown());
								btn.level.gui.nextbten = false;
								btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (btn.level.gui.nxtbtrdy)
							{
								btn.level.gui.nextbten = false;
								btn.level.gui.nxtbtrdy = false;
								step = secondMessage;
								continue;
							}
							return YieldDefault(6);
						case secondMessage:
							btn.Elems = new UnityScript.Lang.Array(2);
							btn.Elems[0] = 31;
							btn.Elems[1] = 20;
							btn.level.StrArr.Add(btn.Elems);
							btn.level.StorageUP(RuntimeServices.UnboxInt32(RuntimeServices.GetSlice(btn.level.StrArr[0], string.Empty, new object[] { 0 })), 0, false);
							btn.level.tempstr = btn.messages3[1];
							btn.level.gui.StartCoroutine("Talking");
							btf = btn.HintArrowPos[11].z;
							btg = btn.HintArrows[0].eulerAngles;
							btg.y = btf;
							btn.HintArrows[0].eulerAngles = btg;
							btn.crsnp = 3;
							btn.StartCoroutine("SnapArrowHint", 0);
							btn.jmp = false;
							btn.accum = 0;
							return Yield(7, new WaitForSeconds(btn.tmdel));
						case 7:
							btn.level.gui.nextbten = true;
							btn.level.gui.nxtbtrdy = false;
							step = 8;
							continue;
						case 8:
							if (btn.level.gui.clsbtrdy)
							{
								bte.StartCoroutine_Auto(bte.FlyDown());
								btn.ResetArrow(0);
								btn.level.gui.nextbten = false;
								btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (btn.level.gui.nxtbtrdy)
							{
								btn.jmp = true;
								btn.level.gui.nextbten = false;
								btn.level.gui.nxtbtrdy = false;
							}
							else if (btn.accum < 2f)
							{
								btn.accum += Time.deltaTime;
								return YieldDefault(8);
							}
							btn.level.gui.StopCoroutine("Talking");
							btn.level.gui.istlklips = false;
							if (btn.jmp)
							{
								btn.ResetArrow(0);
								return Yield(10, bte.StartCoroutine_Auto(bte.FlyDown()));
							}
							step = 9;
							continue;
						case 9:
							if (btn.level.gui.clsbtrdy)
							{
								bte.StartCoroutine_Auto(bte.FlyDown());
								btn.ResetArrow(0);
								btn.level.gui.nextbten = false;
								btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (btn.level.gui.nxtbtrdy)
							{
								btn.level.gui.nextbten = false;
								btn.level.gui.nxtbtrdy = false;
								btn.ResetArrow(0);
								return Yield(10, bte.StartCoroutine_Auto(bte.FlyDown()));
							}
							return YieldDefault(9);
						case 10:
							btn.level.tempstr = btn.messages3[2];
							btn.level.gui.StartCoroutine("Talking");
							bth = btn.HintArrowPos[7].x;
							bti = btn.HintArrows[0].position;
							bti.x = bth;
							btn.HintArrows[0].position = bti;
							btj = btn.HintArrowPos[7].y;
							btk = btn.HintArrows[0].position;
							btk.z = btj;
							btn.HintArrows[0].position = btk;
							btl = btn.HintArrowPos[7].z;
							btm = btn.HintArrows[0].eulerAngles;
							btm.y = btl;
							btn.HintArrows[0].eulerAngles = btm;
							btn.StartCoroutine("ArrowHint", 0);
							return Yield(11, new WaitForSeconds(2f));
						case 11:
							btn.level.gui.StopCoroutine("Talking");
							btn.level.gui.istlklips = false;
							step = 12;
							continue;
						case 12:
							if (btn.level.gui.clsbtrdy)
							{
								btn.ResetArrow(0);
								btn.level.gui.nextbten = false;
								btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (btn.level.customer.isFlyToSell)
							{
								btn.ResetArrow(0);
								return Yield(13, btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(12);
						case 13:
							return Yield(14, new WaitForSeconds(1.2f));
						case 14:
							btn.level.tempstr = string.Empty;
							return Yield(15, btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(true)));
						case 15:
							btn.level.tempstr = btn.messages3[3];
							btn.level.gui.StartCoroutine("Talking");
							btn.jmp = false;
							btn.accum = 0;
							return Yield(16, new WaitForSeconds(btn.tmdel));
						case 16:
							btn.level.gui.nextbten = true;
							btn.level.gui.nxtbtrdy = false;
							step = 17;
							continue;
						case 17:
							if (btn.level.gui.clsbtrdy)
							{
								btn.level.gui.nextbten = false;
								btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (btn.level.gui.nxtbtrdy)
							{
								btn.jmp = true;
								btn.level.gui.nextbten = false;
								btn.level.gui.nxtbtrdy = false;
							}
							else if (btn.accum < 2f)
							{
								btn.accum += Time.deltaTime;
								return YieldDefault(17);
							}
							btn.level.gui.StopCoroutine("Talking");
							btn.level.gui.istlklips = false;
							if (btn.jmp)
							{
								return Yield(19, btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false)));
							}
							step = 18;
							continue;
						case 18:
							if (btn.level.gui.clsbtrdy)
							{
								btn.level.gui.nextbten = false;
								btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (btn.level.gui.nxtbtrdy)
							{
								btn.level.gui.nextbten = false;
								btn.level.gui.nxtbtrdy = false;
								return Yield(19, btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(18);
						case 19:
						case 20:
							if (btn.level.ResCount[31] > 0)
							{
								btn.level.tempstr = string.Empty;
								return Yield(21, btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(true)));
							}
							return YieldDefault(20);
						case 21:
							btn.level.tempstr = btn.messages3[4];
							btn.level.gui.StartCoroutine("Talking");
							btn.jmp = false;
							btn.accum = 0;
							return Yield(22, new WaitForSeconds(btn.tmdel));
						case 22:
							btn.level.gui.nextbten = true;
							btn.level.gui.nxtbtrdy = false;
							step = 23;
							continue;
						case 23:
							if (btn.level.gui.clsbtrdy)
							{
								btn.level.gui.nextbten = false;
								btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (btn.level.gui.nxtbtrdy)
							{
								btn.jmp = true;
								btn.level.gui.nextbten = false;
								btn.level.gui.nxtbtrdy = false;
							}
							else if (btn.accum < 2f)
							{
								btn.accum += Time.deltaTime;
								return YieldDefault(23);
							}
							btn.level.gui.StopCoroutine("Talking");
							btn.level.gui.istlklips = false;
							if (btn.jmp)
							{
								return Yield(25, btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false)));
							}
							step = 24;
							continue;
						case 24:
							if (btn.level.gui.clsbtrdy)
							{
								btn.level.gui.nextbten = false;
								btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (btn.level.gui.nxtbtrdy)
							{
								btn.level.gui.nextbten = false;
								btn.level.gui.nxtbtrdy = false;
								return Yield(25, btn.level.gui.StartCoroutine_Auto(btn.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(24);
						case 25:
							YieldDefault(1);
							return false;
						case 0:
						default:
							bte = (Customer)UnityEngine.Object.FindObjectOfType(typeof(Customer));
							return Yield(2, new WaitForSeconds(1f));
					}
				}
			}
		}
	}

	[Serializable]
	internal sealed class Messages4Generator : Boo.Lang.GenericGenerator<YieldInstruction>
	{
		internal LevelMessages self;

		public Messages4Generator(LevelMessages self_)
		{
			self = self_;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new Messages4Enumerator(self);
		}

		[Serializable]
		internal sealed class Messages4Enumerator : Boo.Lang.GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
		{
			internal Transform fleaClone;

			internal float arrowX8;

			internal Vector3 arrowPos8;

			internal float arrowZ8;

			internal Vector3 arrowPosZ8;

			internal float arrowYaw8;

			internal Vector3 arrowEuler8;

			internal float arrowX12;

			internal Vector3 arrowPos12;

			internal float arrowZ12;

			internal Vector3 arrowPosZ12;

			internal float arrowYaw12;

			internal Vector3 arrowEuler12;

			internal float arrowX17;

			internal Vector3 arrowPos17;

			internal float arrowZ17;

			internal Vector3 arrowPosZ17;

			internal float arrowYaw17;

			internal Vector3 arrowEuler17;

			internal LevelMessages self;

			public Messages4Enumerator(LevelMessages self_)
			{
				self = self_;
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
							self.level.tempstr = string.Empty;
							return Yield(3, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(true)));
						case 3:
							self.level.tempstr = self.messages4[0];
							self.level.gui.StartCoroutine("Talking");
							self.jmp = false;
							self.accum = 0;
							return Yield(4, new WaitForSeconds(self.tmdel));
						case 4:
							self.level.gui.nextbten = true;
							self.level.gui.nxtbtrdy = false;
							step = 5;
							continue;
						case 5:
							if (self.level.gui.clsbtrdy)
							{
								self.level.gui.nextbten = false;
								self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (self.level.gui.nxtbtrdy)
							{
								self.jmp = true;
								self.level.gui.nextbten = false;
								self.level.gui.nxtbtrdy = false;
							}
							else if (self.accum < 2f)
							{
								self.accum += Time.deltaTime;
								return YieldDefault(5);
							}
							self.level.gui.StopCoroutine("Talking");
							self.level.gui.istlklips = false;
							if (self.jmp)
							{
								return Yield(7, new WaitForSeconds(1f));
							}
							step = 6;
							continue;
						case 6:
							if (self.level.gui.clsbtrdy)
							{
								self.level.gui.nextbten = false;
								self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (self.level.gui.nxtbtrdy)
							{
								self.level.gui.nextbten = false;
								self.level.gui.nxtbtrdy = false;
								return Yield(7, new WaitForSeconds(1f));
							}
							return YieldDefault(6);
						case 7:
							self.level.tempstr = string.Empty;
							self.level.tempstr = self.messages4[1];
							self.level.gui.StartCoroutine("Talking");
							self.jmp = false;
							self.accum = 0;
							return Yield(8, new WaitForSeconds(self.tmdel));
						case 8:
							self.level.gui.nextbten = true;
							self.level.gui.nxtbtrdy = false;
							step = 9;
							continue;
						case 9:
							if (self.level.gui.clsbtrdy)
							{
								self.level.gui.nextbten = false;
								self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (self.level.gui.nxtbtrdy)
							{
								self.jmp = true;
								self.level.gui.nextbten = false;
								self.level.gui.nxtbtrdy = false;
							}
							else if (self.accum < 2f)
							{
								self.accum += Time.deltaTime;
								return YieldDefault(9);
							}
							self.level.gui.StopCoroutine("Talking");
							self.level.gui.istlklips = false;
							if (self.jmp)
							{
								return Yield(11, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false)));
							}
							step = 10;
							continue;
						case 10:
							if (self.level.gui.clsbtrdy)
							{
								self.level.gui.nextbten = false;
								self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (self.level.gui.nxtbtrdy)
							{
								self.level.gui.nextbten = false;
								self.level.gui.nxtbtrdy = false;
								return Yield(11, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(10);
						case 11:
						case 12:
							if (self.level.ResCount[31] > 0)
							{
								self.level.tempstr = string.Empty;
								return Yield(13, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(true)));
							}
							return YieldDefault(12);
						case 13:
							self.level.tempstr = self.messages4[2];
							self.level.gui.StartCoroutine("Talking");
							arrowX8 = self.HintArrowPos[8].x;
							arrowPos8 = self.HintArrows[0].position;
							arrowPos8.x = arrowX8;
							self.HintArrows[0].position = arrowPos8;
							arrowZ8 = self.HintArrowPos[8].y;
							arrowPosZ8 = self.HintArrows[0].position;
							arrowPosZ8.z = arrowZ8;
							self.HintArrows[0].position = arrowPosZ8;
							arrowYaw8 = self.HintArrowPos[8].z;
							arrowEuler8 = self.HintArrows[0].eulerAngles;
							arrowEuler8.y = arrowYaw8;
							self.HintArrows[0].eulerAngles = arrowEuler8;
							self.StartCoroutine("ArrowHint", 0);
							return Yield(14, new WaitForSeconds(2f));
						case 14:
							self.level.gui.StopCoroutine("Talking");
							self.level.gui.istlklips = false;
							step = 15;
							continue;
						case 15:
							if (self.level.gui.clsbtrdy)
							{
								self.ResetArrow(0);
								self.level.gui.nextbten = false;
								self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (self.level.cook.isOccupied)
							{
								self.ResetArrow(0);
								step = 16;
								continue;
							}
							return YieldDefault(15);
						case 16:
							if (self.level.ResCount[38] <= 0)
							{
								return YieldDefault(16);
							}
							self.level.tempstr = string.Empty;
							self.level.tempstr = self.messages4[3];
							self.level.gui.StartCoroutine("Talking");
							arrowX12 = self.HintArrowPos[12].x;
							arrowPos12 = self.HintArrows[0].position;
							arrowPos12.x = arrowX12;
							self.HintArrows[0].position = arrowPos12;
							arrowZ12 = self.HintArrowPos[12].y;
							arrowPosZ12 = self.HintArrows[0].position;
							arrowPosZ12.z = arrowZ12;
							self.HintArrows[0].position = arrowPosZ12;
							arrowYaw12 = self.HintArrowPos[12].z;
							arrowEuler12 = self.HintArrows[0].eulerAngles;
							arrowEuler12.y = arrowYaw12;
							self.HintArrows[0].eulerAngles = arrowEuler12;
							self.StartCoroutine("ArrowHint", 0);
							self.jmp = false;
							self.accum = 0;
							return Yield(17, new WaitForSeconds(self.tmdel));
						case 17:
							self.level.gui.nextbten = true;
							self.level.gui.nxtbtrdy = false;
							step = 18;
							continue;
						case 18:
							if (self.level.gui.clsbtrdy)
							{
								self.ResetArrow(0);
								self.level.gui.nextbten = false;
								self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (self.level.gui.nxtbtrdy)
							{
								self.jmp = true;
								self.level.gui.nextbten = false;
								self.level.gui.nxtbtrdy = false;
							}
							else if (self.accum < 2f)
							{
								self.accum += Time.deltaTime;
								return YieldDefault(18);
							}
							self.level.gui.StopCoroutine("Talking");
							self.level.gui.istlklips = false;
							if (self.jmp)
							{
								self.ResetArrow(0);
								return Yield(20, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false)));
							}
							step = 19;
							continue;
						case 19:
							if (self.level.gui.clsbtrdy)
							{
								self.ResetArrow(0);
								self.level.gui.nextbten = false;
								self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (self.level.gui.nxtbtrdy)
							{
								self.level.gui.nextbten = false;
								self.level.gui.nxtbtrdy = false;
								self.ResetArrow(0);
								return Yield(20, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false)));
							}
							if (self.level.StrArr.length > 0 && (self.level.StrArr.length >= 2 || RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(self.level.StrArr[0], string.Empty, new object[] { 0 }), 38)))
							{
								self.level.gui.nextbten = false;
								self.level.gui.nxtbtrdy = false;
								self.ResetArrow(0);
								return Yield(20, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false)));
							}
							return YieldDefault(19);
						case 20:
							fleaClone = null;
							return Yield(21, new WaitForSeconds(3f));
						case 21:
							RuntimeServices.SetProperty(self.level.Flea.GetComponent(typeof(FleaAI)), "isfrag", true);
							fleaClone = (Transform)UnityEngine.Object.Instantiate(self.level.Flea, self.level.Flea.position, self.level.Flea.rotation);
							return Yield(22, new WaitForSeconds(1f));
						case 22:
							arrowX17 = self.HintArrowPos[17].x;
							arrowPos17 = self.HintArrows[0].position;
							arrowPos17.x = arrowX17;
							self.HintArrows[0].position = arrowPos17;
							arrowZ17 = self.HintArrowPos[17].y;
							arrowPosZ17 = self.HintArrows[0].position;
							arrowPosZ17.z = arrowZ17;
							self.HintArrows[0].position = arrowPosZ17;
							arrowYaw17 = self.HintArrowPos[17].z;
							arrowEuler17 = self.HintArrows[0].eulerAngles;
							arrowEuler17.y = arrowYaw17;
							self.HintArrows[0].eulerAngles = arrowEuler17;
							self.StartCoroutine("ArrowHint", 0);
							self.level.tempstr = string.Empty;
							self.level.tempstr = self.messages4[4];
							return Yield(23, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(true)));
						case 23:
							self.level.gui.StartCoroutine("Talking");
							self.jmp = false;
							self.accum = 0;
							return Yield(24, new WaitForSeconds(self.tmdel));
						case 24:
							self.level.gui.nextbten = false;
							self.level.gui.nxtbtrdy = false;
							step = 25;
							continue;
						case 25:
							if (self.level.gui.clsbtrdy)
							{
								self.ResetArrow(0);
								UnityEngine.Object.Destroy(fleaClone.gameObject);
								self.level.gui.nextbten = false;
								self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (self.accum < 2f)
							{
								self.accum += Time.deltaTime;
								return YieldDefault(25);
							}
							self.level.gui.StopCoroutine("Talking");
							self.level.gui.istlklips = false;
							if (self.jmp)
							{
								return Yield(27, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false)));
							}
							step = 26;
							continue;
						case 26:
							if (self.level.gui.clsbtrdy)
							{
								self.ResetArrow(0);
								UnityEngine.Object.Destroy(fleaClone.gameObject);
								self.level.gui.nextbten = false;
								self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false));
								return false;
							}
							if (self.fleafrag)
							{
								self.ResetArrow(0);
								return Yield(27, self.level.gui.StartCoroutine_Auto(self.level.gui.CommunicatorDeploy(false)));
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
		internal LevelMessages self;

		public Messages5Generator(LevelMessages self_)
		{
			self = self_;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new Messages5Enumerator(self);
		}
	}
}
