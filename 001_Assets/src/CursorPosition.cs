using System;
using UnityEngine;

[System.Serializable]
public class CursorPosition : MonoBehaviour
{
        private GUIGroup gui;

    // Use this for initialization
    public virtual void Awake()
    {
        gui = (GUIGroup)UnityEngine.Object.FindObjectOfType(typeof(GUIGroup));		
    }

    // Update is called every frame, if the MonoBehaviour is enabled
    public virtual void Update()
	{
        if (Input.GetButtonDown("Fire1"))
		{
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3 pos = ray.GetPoint(400);
            pos.y = -0.3f;
            print("position " + pos);
        }
    }

    public virtual void OnGUI()
	{
        GUI.depth = 0;

        // Compute a fixed position for the game object
        Vector2 guiPosition = GUIUtility.ScreenToGUIPoint(Input.mousePosition);
        guiPosition.y = -(guiPosition.y) + Screen.height;

        GUI.Label(new Rect(guiPosition.x - 15, guiPosition.y-10, 50, 50), gui.cursortx); // курсор
	}
}
