/*
 * Draws a store screen in immediate-mode GUI, also in edit mode: a full-screen backdrop, a Map
 * button that loads the map scene, and two arrow buttons that slide a row of five goods buttons.
 * startoffset persists between frames and only the arrows change it, while celloffset is rebuilt
 * from it on every OnGUI pass.
 */
using UnityEngine;
[ExecuteInEditMode()]
[System.Serializable]
public class Store : MonoBehaviour
{
  public Texture2D larr;
  public Texture2D rarr;
  float cell;
  float cellst;
  float celloffset;
  float startoffset;
  public Texture2D backdrop;
  public GUISkin gSkin;
  public GUISkin GzSkin;
  public Texture2D[] goods;

  public Store()
  {
    this.cell = 200;
    this.cellst = 20;
  }

  public virtual void OnGUI()
  {
    // The missing-skin message is logged on every OnGUI call, which can be several times per
    // frame.
    if (gSkin) GUI.skin = gSkin;
    else
    {
      Debug.Log("StartMenuGUI : GUI Skin object missing!");
    }
    var backstyle = new GUIStyle();
    backstyle.normal.background = backdrop;
    GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, backstyle);
    if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height - 100, 140, 30), "Map")) Application.LoadLevel("MapScreen");
    // The 220 step matches the cell pitch (200 cell plus 20 gap), so one click moves the row by
    // exactly one cell.
    if (GUI.Button(new Rect(Screen.width / 6 - 100, Screen.height / 2, 100, 100), larr)) startoffset -= 220;
    if (GUI.Button(new Rect(Screen.width - 130, Screen.height / 2, 100, 100), rarr)) startoffset += 220;
    // This is reset each pass so the layout always starts from startoffset. Example: with
    // startoffset -220, cell 0 sits at x = -200 off screen and cell 1 at x = 20.
    this.celloffset = startoffset;
    // goods must hold at least five textures, because indices 0 to 4 are read every frame.
    for (int i = 0; i < 5; i++)
    {
      GUI.Button(new Rect(this.cellst + this.celloffset, this.cellst, this.cell, this.cell), goods[i]);
      this.celloffset += 220;
    }
  }

  public virtual void Main()
  {
  }
}
