/*
 * Builds two grids of paired image buttons, 20 pairs on the left and 10 on the right, and switches
 * each button's texture between normal, hover and pressed as the mouse moves and clicks. Awake
 * builds a bit mask per texture set, sets up button 0 of each array, passes its settings down the
 * array through GetData and SetData, places the buttons on a grid, and then starts ButtonsLoop.
 * When the mouse moves, the coroutine calls ButtonsPass and ButtonsPass2, which reset the pair
 * they tracked before and find the pair under the cursor, testing its rectangle first and its mask
 * second. Fire1 presses and releases then switch that button between over and active. OnGUI only
 * draws the texture that each button currently holds in MTx.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ClassTest : MonoBehaviour
{
    /// <summary>
    /// Textures for the first left-hand set. Index 0 is the normal texture and also feeds the mask,
    /// 1 is over and 2 is active, so the array needs at least three entries; Temp2 to Temp4 follow
    /// the same layout.
    /// </summary>
    public Texture2D[] Temp;

    public Texture2D[] Temp2;

    public Texture2D[] Temp3;

    public Texture2D[] Temp4;

    private Texture2D Result;

    /// <summary>
    /// Last mouse position in GUI coordinates, with y measured from the top. Only MouseMoved reads
    /// or writes it.
    /// </summary>
    private Vector2 lastpos;

    /// <summary>
    /// Left grid slots. Awake fills 40 of the 50 (10 rows by 4 columns), and only the first 20 are
    /// given to buttons.
    /// </summary>
    private Rect[] positions;

    /// <summary>
    /// Right grid slots. All 20 are filled (10 rows by 2 columns), and buttons3 and buttons4 take
    /// the first 10.
    /// </summary>
    private Rect[] positions2;

    /// <summary>
    /// buttons and buttons2 share the same rectangles, as do buttons3 and buttons4. Inside a shared
    /// rectangle, the masks decide which button of the pair the cursor is on.
    /// </summary>
    private GZButton[] buttons;

    private GZButton[] buttons2;

    private GZButton[] buttons3;

    private GZButton[] buttons4;

    /// <summary>
    /// Vertical offset passed to BtDraw. OnGUI sets it to 1 on every call, so the -100 set here
    /// never reaches a draw.
    /// </summary>
    public float offY;

    public GZBitMask mask;

    public GZBitMask mask2;

    public GZBitMask mask3;

    public GZBitMask mask4;

    public ClassTest()
    {
        lastpos = new Vector2(0f, 0f);
        positions = new Rect[50];
        positions2 = new Rect[20];
        buttons = new GZButton[20];
        buttons2 = new GZButton[20];
        buttons3 = new GZButton[10];
        buttons4 = new GZButton[10];
        offY = -100f;
        mask = new GZBitMask();
        mask2 = new GZBitMask();
        mask3 = new GZBitMask();
        mask4 = new GZBitMask();
    }

    public virtual void Awake()
    {
        // Each mask is an 8 by 8 grid of cells; isOver scales the cursor's position inside a
        // button onto these cells.
        mask.xsize = 8;
        mask.ysize = 8;
        mask.definition = 0.1f;
        mask.CreateBitMask(Temp[0], 128, 94);
        mask2.xsize = 8;
        mask2.ysize = 8;
        mask2.definition = 0.1f;
        mask2.CreateBitMask(Temp2[0], 128, 94);
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i] = new GZButton();
            buttons2[i] = new GZButton();
        }
        buttons[0].mask = mask;
        buttons[0].pos = new Rect(0f, 0f, 100f, 60f);
        buttons[0].Tx = Temp;
        buttons[0].MTx = buttons[0].Tx[0];
        buttons[0].btstatus = BtStatus.normal;
        buttons[0].enabled = true;
        buttons2[0].mask = mask2;
        buttons2[0].pos = new Rect(0f, 0f, 100f, 60f);
        buttons2[0].Tx = Temp2;
        buttons2[0].MTx = buttons2[0].Tx[0];
        buttons2[0].btstatus = BtStatus.normal;
        buttons2[0].enabled = true;
        // Button j copies button j-1's data, so every button starts from button 0's mask and
        // textures. The loop runs before positions are assigned, so each button still ends with
        // its own rectangle.
        for (int j = 1; j < buttons.Length; j++)
        {
            buttons[j].SetData(buttons[j - 1].GetData());
            buttons2[j].SetData(buttons2[j - 1].GetData());
        }
        int index = 0;
        for (int row = 0; row < 10; row++)
        {
            for (int col = 0; col < 4; col++)
            {
                // Slots go row by row. For example, index 5 is row 1, column 1, giving Rect(120,
                // 100, 100, 60).
                positions[index] = new Rect(20 + 100 * col, 20 + 80 * row, 100f, 60f);
                index++;
                if (index >= positions.Length)
                {
                    break;
                }
            }
            if (index >= positions.Length)
            {
                break;
            }
        }
        // Buttons 0 to 19 take slots 0 to 19, so the left grid shows four columns by five rows.
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].pos = positions[i];
            buttons2[i].pos = positions[i];
        }
        mask3.xsize = 8;
        mask3.ysize = 8;
        mask3.definition = 0.1f;
        mask3.CreateBitMask(Temp3[0], 128, 64);
        mask4.xsize = 8;
        mask4.ysize = 8;
        mask4.definition = 0.1f;
        mask4.CreateBitMask(Temp4[0], 128, 64);
        for (int i = 0; i < buttons3.Length; i++)
        {
            buttons3[i] = new GZButton();
            buttons4[i] = new GZButton();
        }
        buttons3[0].mask = mask3;
        buttons3[0].pos = new Rect(0f, 0f, 100f, 60f);
        buttons3[0].Tx = Temp3;
        buttons3[0].MTx = buttons3[0].Tx[0];
        buttons3[0].btstatus = BtStatus.normal;
        buttons3[0].enabled = true;
        buttons4[0].mask = mask4;
        buttons4[0].pos = new Rect(0f, 0f, 100f, 60f);
        buttons4[0].Tx = Temp4;
        buttons4[0].MTx = buttons4[0].Tx[0];
        buttons4[0].btstatus = BtStatus.normal;
        buttons4[0].enabled = true;
        for (int j = 1; j < buttons3.Length; j++)
        {
            buttons3[j].SetData(buttons3[j - 1].GetData());
            buttons4[j].SetData(buttons4[j - 1].GetData());
        }
        index = 0;
        for (int row = 0; row < 10; row++)
        {
            for (int col = 0; col < 2; col++)
            {
                // For example, index 3 is row 1, column 1, giving Rect(600, 110, 100, 60).
                positions2[index] = new Rect(500 + 100 * col, 30 + 80 * row, 100f, 60f);
                index++;
                if (index >= positions2.Length)
                {
                    break;
                }
            }
            if (index >= positions2.Length)
            {
                break;
            }
        }
        for (int i = 0; i < buttons3.Length; i++)
        {
            buttons3[i].pos = positions2[i];
            buttons4[i].pos = positions2[i];
        }
        // Started last because the loop reads every button array and mask that Awake fills above.
        StartCoroutine_Auto(ButtonsLoop());
    }

    public virtual void OnGUI()
    {
        offY = 1f;
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].BtDraw(0f, offY);
            buttons2[i].BtDraw(0f, offY);
        }
        for (int j = 0; j < buttons3.Length; j++)
        {
            buttons3[j].BtDraw(0f, offY);
            buttons4[j].BtDraw(0f, offY);
        }
    }

    /// <summary>
    /// Input.mousePosition measures y from the bottom of the screen while GUI rectangles measure it
    /// from the top, so y is flipped before the test.
    /// </summary>
    public virtual bool GetHit(GZButton bt)
    {
        Vector2 mousepos = default(Vector2);
        mousepos.x = Input.mousePosition.x;
        mousepos.y = (float)Screen.height - Input.mousePosition.y;
        // The nested conditional is true only when x lies in [pos.x, pos.x + width] and y lies in
        // [pos.y, pos.y + height], edges included.
        if (!((mousepos.x <= bt.pos.x + bt.pos.width) ? ((!(mousepos.x < bt.pos.x)) ? ((mousepos.y <= bt.pos.y + bt.pos.height) ? ((mousepos.y < bt.pos.y) ? false : true) : false) : false) : false))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the mask cell under the cursor, using the cursor's position relative to the button's
    /// top-left corner.
    /// </summary>
    public virtual bool isOver(GZButton bt)
    {
        bool result = true;
        Vector2 mousepos = default(Vector2);
        mousepos.x = Input.mousePosition.x - bt.pos.x;
        mousepos.y = (float)Screen.height - Input.mousePosition.y - bt.pos.y;
        // This scales the local position to a cell, since (xsize - 1) / (width / x) equals 7 * x /
        // width. For example, x = 30 in a 100-wide button gives 2.1, so column 2; y = 45 in a
        // 60-high button gives 5.25, so row 5. A negative offset overflows the checked byte cast
        // and throws, so callers only call this after GetHit succeeds.
        int col = checked((byte)Mathf.Round((float)(bt.mask.xsize - 1) / (bt.pos.width / mousepos.x)));
        int row = checked((byte)Mathf.Round((float)(bt.mask.ysize - 1) / (bt.pos.height / mousepos.y)));
        if (!(bt.mask.BitMask[row][col] != result))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Handles hovering on the left grid. The pair tracked in ide goes back to normal first, then
    /// the first rectangle under the cursor, if any, becomes the new tracked index.
    /// </summary>
    public virtual int ButtonsPass(int ide)
    {
        bool hit = false;
        // This reset runs on every mouse move, so a held (active) button that the cursor moves
        // over drops back to normal and can then only come back as over.
        buttons[ide].MTx = buttons[ide].Tx[0];
        buttons[ide].btstatus = BtStatus.normal;
        buttons2[ide].MTx = buttons2[ide].Tx[0];
        buttons2[ide].btstatus = BtStatus.normal;
        for (int i = 0; i < buttons.Length; i++)
        {
            if (GetHit(buttons[i]))
            {
                ide = i;
                hit = true;
                break;
            }
        }
        if (hit)
        {
            // When both masks are set, buttons wins; buttons2 is checked only where buttons' mask
            // is empty.
            if (isOver(buttons[ide]))
            {
                if (buttons[ide].btstatus != BtStatus.over && buttons[ide].btstatus != BtStatus.active)
                {
                    buttons[ide].MTx = buttons[ide].Tx[1];
                    buttons[ide].btstatus = BtStatus.over;
                }
            }
            else if (isOver(buttons2[ide]) && buttons2[ide].btstatus != BtStatus.over && buttons2[ide].btstatus != BtStatus.active)
            {
                buttons2[ide].MTx = buttons2[ide].Tx[1];
                buttons2[ide].btstatus = BtStatus.over;
            }
            hit = false;
        }
        // If no rectangle was hit, the old index comes back, with that pair already reset to
        // normal.
        return ide;
    }

    /// <summary>
    /// Does the same as ButtonsPass for the right grid, using buttons3 and buttons4.
    /// </summary>
    public virtual int ButtonsPass2(int ide)
    {
        bool hit = false;
        buttons3[ide].MTx = buttons3[ide].Tx[0];
        buttons3[ide].btstatus = BtStatus.normal;
        buttons4[ide].MTx = buttons4[ide].Tx[0];
        buttons4[ide].btstatus = BtStatus.normal;
        for (int i = 0; i < buttons3.Length; i++)
        {
            if (GetHit(buttons3[i]))
            {
                ide = i;
                hit = true;
                break;
            }
        }
        if (hit)
        {
            if (isOver(buttons3[ide]))
            {
                if (buttons3[ide].btstatus != BtStatus.over && buttons3[ide].btstatus != BtStatus.active)
                {
                    buttons3[ide].MTx = buttons3[ide].Tx[1];
                    buttons3[ide].btstatus = BtStatus.over;
                }
            }
            else if (isOver(buttons4[ide]) && buttons4[ide].btstatus != BtStatus.over && buttons4[ide].btstatus != BtStatus.active)
            {
                buttons4[ide].MTx = buttons4[ide].Tx[1];
                buttons4[ide].btstatus = BtStatus.over;
            }
            hit = false;
        }
        return ide;
    }

    /// <summary>
    /// first and second hold the last tracked index in each grid. Hover passes run only when the
    /// mouse has moved, while press and release checks run on every pass.
    /// </summary>
    public virtual IEnumerator ButtonsLoop()
    {
        int first = 0;
        int second = 0;
        while (true)
        {
            if (MouseMoved())
            {
                first = ButtonsPass(first);
                second = ButtonsPass2(second);
            }
            // A press turns the tracked button that is in the over state to active and shows
            // Tx[2]. The first array of each pair takes priority.
            if (Input.GetButtonDown("Fire1"))
            {
                if (buttons[first].btstatus == BtStatus.over)
                {
                    buttons[first].MTx = buttons[first].Tx[2];
                    buttons[first].btstatus = BtStatus.active;
                    print("bt id ");
                }
                else if (buttons2[first].btstatus == BtStatus.over)
                {
                    buttons2[first].MTx = buttons2[first].Tx[2];
                    buttons2[first].btstatus = BtStatus.active;
                    print("bt 2 id ");
                }
                if (buttons3[second].btstatus == BtStatus.over)
                {
                    buttons3[second].MTx = buttons3[second].Tx[2];
                    buttons3[second].btstatus = BtStatus.active;
                    print("bt 3 id ");
                }
                else if (buttons4[second].btstatus == BtStatus.over)
                {
                    buttons4[second].MTx = buttons4[second].Tx[2];
                    buttons4[second].btstatus = BtStatus.active;
                    print("bt 4 id ");
                }
            }
            // A release turns an active button back to over and shows Tx[1], because the cursor is
            // still on it.
            if (Input.GetButtonUp("Fire1"))
            {
                if (buttons[first].btstatus == BtStatus.active)
                {
                    buttons[first].MTx = buttons[first].Tx[1];
                    buttons[first].btstatus = BtStatus.over;
                }
                else if (buttons2[first].btstatus == BtStatus.active)
                {
                    buttons2[first].MTx = buttons2[first].Tx[1];
                    buttons2[first].btstatus = BtStatus.over;
                }
                if (buttons3[second].btstatus == BtStatus.active)
                {
                    buttons3[second].MTx = buttons3[second].Tx[1];
                    buttons3[second].btstatus = BtStatus.over;
                }
                else if (buttons4[second].btstatus == BtStatus.active)
                {
                    buttons4[second].MTx = buttons4[second].Tx[1];
                    buttons4[second].btstatus = BtStatus.over;
                }
            }
            // Polls about every 10 ms; WaitForSeconds still waits at least one frame.
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Reports true and stores the new position when the cursor has moved since the last call.
    /// Because lastpos starts at (0, 0), the first call is true unless the cursor is at the
    /// top-left corner.
    /// </summary>
    public virtual bool MouseMoved()
    {
        Vector2 newpos = default(Vector2);
        newpos.x = Input.mousePosition.x;
        newpos.y = (float)Screen.height - Input.mousePosition.y;
        // Unity's Vector2 equality uses a small tolerance, so tiny movements count as no movement.
        if (!(newpos == lastpos))
        {
            lastpos = newpos;
            return true;
        }
        return false;
    }
}
