using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class InitCustomerGUI : MonoBehaviour
{
	public Texture2D[] Temp;
	public Texture2D[] Temp2;
	public Texture2D[] Temp3;
	public Texture2D[] Temp4;
	
	private Texture2D Result;
	
	private Vector2 lastpos = new Vector2(0,0);
	
	public Rect[] positions = new Rect[20];
	public Rect[] positions2 = new Rect[6];
	public GZButton[] buttons = new GZButton[19];
	public GZButton[] buttons2 = new GZButton[19];
	public GZButton[] buttons3 = new GZButton[6];
	public GZButton[] buttons4 = new GZButton[6];
	
	public float offsetY;
	
	public GZBitMask mask = new GZBitMask();
	public GZBitMask mask2 = new GZBitMask();
	public GZBitMask mask3 = new GZBitMask();
	public GZBitMask mask4 = new GZBitMask();
	
	public int btgrcount = 19;
	public int btgr2count = 6;
	
	Customer customer;

	/// <summary>
	/// Builds four hit masks (8×8 cells, definition 0.1) from the first texture of each texture
	/// array. The first two are sampled at 128×94, the size of the left grid cells, and the last
	/// two at 128×64, the size of the right column cells. It then configures button 0 of each group
	/// and seeds every later button from its predecessor, so a button group and its partner group
	/// share one mask each.
	/// </summary>
	public virtual void Awake()
	{
		DontDestroyOnLoad(this);
		
		mask.xsize = 8;
		mask.ysize = 8;
		mask.definition = 0.1f;
		mask.CreateBitMask(Temp[0], 128, 94);
		
		mask2.xsize = 8;
		mask2.ysize = 8;
		mask2.definition = 0.1f;
		mask2.CreateBitMask(Temp2[0], 128, 94);
		
		for(int i = 0; i < buttons.Length; i++)
		{
			buttons[i] = new GZButton();
			buttons2[i] = new GZButton();	
		}

		buttons[0].mask = mask;
		buttons[0].pos = new Rect(0,0,100,60);
		buttons[0].Tx = Temp;
		buttons[0].MTx = buttons[0].Tx[0];
		buttons[0].btstatus = BtStatus.normal;
		buttons[0].enabled = true; 
		
		buttons2[0].mask = mask2;
		buttons2[0].pos = new Rect(0,0,100,60);
		buttons2[0].Tx = Temp2;
		buttons2[0].MTx = buttons2[0].Tx[0];
		buttons2[0].btstatus = BtStatus.normal; 
		buttons2[0].enabled = true;
		
		// Order matters: button i reads GetData from button i-1, which this loop has already set,
		// so all buttons in a group take their settings from button 0.
		for(int i = 1; i < buttons.Length; i++)
		{
			buttons[i].SetData(buttons[i-1].GetData());
			buttons2[i].SetData(buttons2[i-1].GetData());
		}
		
		mask3.xsize = 8;
		mask3.ysize = 8;
		mask3.definition = 0.1f;
		mask3.CreateBitMask(Temp3[0], 128, 64);
		
		mask4.xsize = 8;
		mask4.ysize = 8;
		mask4.definition = 0.1f;
		mask4.CreateBitMask(Temp4[0], 128, 64);
		
		for(int i = 0; i < buttons3.Length; i++)
		{
			buttons3[i] = new GZButton();
			buttons4[i] = new GZButton();	
		}

		buttons3[0].mask = mask3;
		buttons3[0].pos = new Rect(0,0,100,60);
		buttons3[0].Tx = Temp3;
		buttons3[0].MTx = buttons3[0].Tx[0];
		buttons3[0].btstatus = BtStatus.normal;
		buttons3[0].enabled = true; 
		
		buttons4[0].mask = mask4;
		buttons4[0].pos = new Rect(0,0,100,60);
		buttons4[0].Tx = Temp4;
		buttons4[0].MTx = buttons4[0].Tx[0];
		buttons4[0].btstatus = BtStatus.normal; 
		buttons4[0].enabled = true;
		
		for(int i = 1; i < buttons3.Length; i++)
		{
			buttons3[i].SetData(buttons3[i-1].GetData());
			buttons4[i].SetData(buttons4[i-1].GetData());
		}	
		
	}
	
	
	public virtual void StartLoop()
	{
		// The Customer lookup must happen before the coroutine starts, because MouseMoved and both
		// passes dereference customer on their first iteration.
		customer = (Customer)FindObjectOfType(typeof(Customer));
		StartCoroutine("ButtonsLoop");
	}

	public virtual void StopLoop()
	{
		StopCoroutine("ButtonsLoop");
	}

	/// <summary>
	/// Lays out positions as a grid of four 128-wide columns with rows 90 apart starting at y=90,
	/// stopping once 20 rects are filled (five rows). With width 800, column x values are 64, 192,
	/// 320 and 448.
	/// </summary>
	public virtual void RescalePositions(int width,int height)
	{
		
		// Integer arithmetic: a height of 600 gives offsetY 0, and 768 gives 84. GetHit and isOver
		// subtract this offset from the mouse y.
		offsetY = height/2 - 300;
		int k = 0;
		for(int i = 0; i < 10; i++)
		{
			for(int n = 0; n < 4; n++)
			{
				positions[k] = new Rect(width/2 - 400 + 64 + 128*n, 0 + 90*i + 90, 128, 94);
				k++;
				if (k >= positions.Length)
				break;
			}
			if (k >= positions.Length)
			break;
		}
		
		for(int i = 0; i < buttons.Length; i++)
		{
			// Buttons take positions[i+1], so slot 0 (x 64, y 90 at width 800) is never used.
			// Groups one and two stack on identical rects and are told apart only by their masks.
			buttons[i].pos = positions[i+1];
			buttons2[i].pos = positions[i+1];
		}
		
		// The second layout is one column at width/2+260, with six rows 64 apart starting at
		// y=180.
		k = 0;
		for(int i = 0; i < 10; i++)
		{
			for(int n = 0; n < 1; n++)
			{
				positions2[k] = new Rect(width/2 + 260 + 100*n, 0 + 180 + 64*i, 128, 64);
				k++;
				if (k >= positions2.Length)
				break;
			}
			if (k >= positions2.Length)
			break;
		}
		
		for(int i = 0; i < buttons3.Length; i++)
		{
			buttons3[i].pos = positions2[i];
			buttons4[i].pos = positions2[i];
		}
	}
	
	public virtual void DrawButtons(float offx,float offy)
	{
		
		for(int i = 0; i < buttons.Length; ++i)
		{
			buttons[i].BtDraw(offx, offy);
			buttons2[i].BtDraw(offx, offy);
		}
		
		for(int i = 0; i < buttons3.Length; ++i)
		{
			buttons3[i].BtDraw(offx, offy);
			buttons4[i].BtDraw(offx, offy);
		}
		
	}
	
	/// <summary>
	/// Converts Unity's bottom-left mouse coordinates to top-left GUI space, shifted by offsetY,
	/// then tests the rect with inclusive edges.
	/// </summary>
	public virtual bool GetHit(GZButton bt)
	{
		Vector2 mousepos;
		mousepos.x = Input.mousePosition.x;
		mousepos.y = Screen.height - Input.mousePosition.y - offsetY;
		if(mousepos.x <= bt.pos.x+bt.pos.width && mousepos.x >= bt.pos.x && mousepos.y <= bt.pos.y+bt.pos.height && mousepos.y >= bt.pos.y)
			return true;
		else
			return false;
	}

	/// <summary>
	/// Maps the cursor's offset inside the rect to a mask cell: (size-1)/(width/mx) equals
	/// (size-1)*mx/width. For example, width 128, mx 32 and xsize 8 give 7/4 = 1.75, which rounds
	/// to cell 2. Callers only use it after GetHit succeeds, which keeps the cells in 0..size-1.
	/// BitMask is indexed row first, then column.
	/// </summary>
	public virtual bool isOver(GZButton bt)
	{
		bool r = true;
		
		Vector2 mousepos;
		mousepos.x = Input.mousePosition.x - bt.pos.x;
		mousepos.y = Screen.height - Input.mousePosition.y - bt.pos.y - offsetY;
		
		byte cellx = checked((byte)Mathf.Round((bt.mask.xsize-1)/(bt.pos.width/mousepos.x)));
		byte celly = checked((byte)Mathf.Round((bt.mask.ysize-1)/(bt.pos.height/mousepos.y)));
		
		if(bt.mask.BitMask[celly][cellx] == r)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// Resets the previously tracked pair to the normal texture and state, including any active
	/// state. It then takes the first of the first Resources.length buttons whose rect contains the
	/// cursor and checks the group-one mask before group two. Because of the reset, a button still
	/// under a moving cursor re-enters over, and OnButtonOver fires again, with true meaning group
	/// two. If nothing is hit, the old index is returned unchanged.
	/// </summary>
	public virtual int ButtonsPass(int ide)
	{
		
		bool flag = false;
		
	    buttons[ide].MTx = buttons[ide].Tx[0];
		buttons[ide].btstatus = BtStatus.normal;
	
		buttons2[ide].MTx = buttons2[ide].Tx[0];
		buttons2[ide].btstatus = BtStatus.normal;
		
		for(int i = 0; i < customer.Resources.length; ++i)
		{
			if(GetHit(buttons[i]))
			{
				ide = i;
				flag = true;
				break;
			}	
		}

	 	if(flag)
		{
			if(isOver(buttons[ide]))
			{
				if(buttons[ide].btstatus != BtStatus.over && buttons[ide].btstatus != BtStatus.active)
				{
					buttons[ide].MTx = buttons[ide].Tx[1];
					buttons[ide].btstatus = BtStatus.over;			
					customer.OnButtonOver(false,checked((byte)ide));
				}
			}
			else
			if(isOver(buttons2[ide]))
			{
				if(buttons2[ide].btstatus != BtStatus.over && buttons2[ide].btstatus != BtStatus.active)
				{
					buttons2[ide].MTx = buttons2[ide].Tx[1];
					buttons2[ide].btstatus = BtStatus.over;
					customer.OnButtonOver(true,checked((byte)ide));
				}
			}	
			
			flag = false;
		}
		return ide;	
		
	}

	/// <summary>
	/// Works the same way for groups three and four, bounded by Cargo.length, but raises no hover
	/// callback.
	/// </summary>
	public virtual int ButtonsPass2(int ide)
	{
		
		bool flag = false;
		
	    buttons3[ide].MTx = buttons3[ide].Tx[0];
		buttons3[ide].btstatus = BtStatus.normal;
	
		buttons4[ide].MTx = buttons4[ide].Tx[0];
		buttons4[ide].btstatus = BtStatus.normal;
		
		for(int i = 0; i < customer.Cargo.length; ++i)
		{
			if(GetHit(buttons3[i]))
			{
				ide = i;
				flag = true;
				break;
			}	
		}

	 	if(flag)
		{
			if(isOver(buttons3[ide]))
			{
				if(buttons3[ide].btstatus != BtStatus.over && buttons3[ide].btstatus != BtStatus.active)
				{
					buttons3[ide].MTx = buttons3[ide].Tx[1];
					buttons3[ide].btstatus = BtStatus.over;			
				}
			}
			else
			if(isOver(buttons4[ide]))
			{
				if(buttons4[ide].btstatus != BtStatus.over && buttons4[ide].btstatus != BtStatus.active)
				{
					buttons4[ide].MTx = buttons4[ide].Tx[1];
					buttons4[ide].btstatus = BtStatus.over;
				}
			}	
			
			flag = false;
		}
		return ide;	
		
	}
		
	/// <summary>
	/// Runs once per frame via yield return null. Hover is recomputed only when the mouse moves,
	/// and gr1 and gr2 remember the last hovered index for the press and release handling.
	/// </summary>
	public virtual IEnumerator ButtonsLoop()
	{
		int gr1 = 0;
		int gr2 = 0;
		while(true)
		{
							
		if(MouseMoved())
		{
			gr1 = ButtonsPass(gr1);
			gr2 = ButtonsPass2(gr2);
		}
		if (Input.GetButtonDown ("Fire1"))
		{
			// On press, an over button switches to Tx[2] and active and notifies the customer. The
			// else-if means at most one button of each stacked pair is pressed.
			if(buttons[gr1].btstatus == BtStatus.over)
			{
				buttons[gr1].MTx = buttons[gr1].Tx[2];
				buttons[gr1].btstatus = BtStatus.active;
				customer.PressedAL(checked((byte)gr1));
			}
			else
			if(buttons2[gr1].btstatus == BtStatus.over)
			{
				buttons2[gr1].MTx = buttons2[gr1].Tx[2];
				buttons2[gr1].btstatus = BtStatus.active;
				customer.PressedL(checked((byte)gr1));
			}
			
			if(buttons3[gr2].btstatus == BtStatus.over)
			{
				buttons3[gr2].MTx = buttons3[gr2].Tx[2];
				buttons3[gr2].btstatus = BtStatus.active;
				customer.PressedAR(checked((byte)gr2));
			}
			else
			if(buttons4[gr2].btstatus == BtStatus.over)
			{
				buttons4[gr2].MTx = buttons4[gr2].Tx[2];
				buttons4[gr2].btstatus = BtStatus.active;
				customer.PressedR(checked((byte)gr2));
			}		
			
		}
		// On release, an active button returns to over with Tx[1]; no customer callback is made
		// here.
		if (Input.GetButtonUp ("Fire1"))
		{
			if(buttons[gr1].btstatus == BtStatus.active)
			{
				buttons[gr1].MTx = buttons[gr1].Tx[1];
				buttons[gr1].btstatus = BtStatus.over;
			}
			else
			if(buttons2[gr1].btstatus == BtStatus.active)
			{
				buttons2[gr1].MTx = buttons2[gr1].Tx[1];
				buttons2[gr1].btstatus = BtStatus.over;
			}
			
			if(buttons3[gr2].btstatus == BtStatus.active)
			{
				buttons3[gr2].MTx = buttons3[gr2].Tx[1];
				buttons3[gr2].btstatus = BtStatus.over;
			}
			else
			if(buttons4[gr2].btstatus == BtStatus.active)
			{
				buttons4[gr2].MTx = buttons4[gr2].Tx[1];
				buttons4[gr2].btstatus = BtStatus.over;
			}
						
		}
		
		yield return null;
		}
	}

	/// <summary>
	/// Compares against lastpos in flipped coordinates, which start at the origin. Any movement
	/// clears customer.isHint and stores the new position.
	/// </summary>
	public virtual bool MouseMoved()
	{
		Vector2 newpos;
		newpos.x = Input.mousePosition.x;
		newpos.y = Screen.height - Input.mousePosition.y;
		if(newpos != lastpos)
		{
			customer.isHint = false;

			lastpos = newpos;
			return true;
		}
		else
			return false;
	}
}
