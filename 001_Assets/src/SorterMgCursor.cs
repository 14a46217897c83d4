/*
 * Hides the system cursor and draws cursortx at the mouse instead, when the account's tglcursor
 * flag is set.
 */
using System;
using UnityEngine;

[Serializable]
public class SorterMgCursor : MonoBehaviour
{
    public SorterMgLevel gui;
    public void Awake()
    {
        if (gui.account.tglcursor) Screen.showCursor = false; else Screen.showCursor = true;
    }
    public void OnGUI()
    {
        GUI.depth = -1;
        Vector2 _pos = GUIUtility.ScreenToGUIPoint(Input.mousePosition);
        // Mouse y counts up from the bottom of the screen, while GUI y counts down from the top.
        _pos.y = -_pos.y + Screen.height;
        if (gui.account.tglcursor) GUI.DrawTexture(new Rect(_pos.x - 7, _pos.y - 5, 50, 50), gui.cursortx, ScaleMode.StretchToFill, true, 0.0F);
    }
}
