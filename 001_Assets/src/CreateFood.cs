/*
 * Places food where the mouse points on a Fire2 press, taking the point 400 units along the camera
 * ray at height 10. The scene's LevelStatus, found once in Awake, supplies the food count and the
 * isFoodPlace flag that gate placement, and each placed item spends one food.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CreateFood : MonoBehaviour
{
    // тип
	public GameObject food;
	private Vector3 pos;
    private Vector3 comps;
    private LevelStatus levelInfo;
    public AudioClip CreateSound;
	
    public CreateFood()
    {
        pos = new Vector3(0, 0, 0);
        comps = new Vector3 (1,0,0);
    }

// Use this for initialization
    public virtual void Awake()
    {
        levelInfo = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
	    if (!levelInfo)
        {
            Debug.Log ("No link to levelInfo state .");
        }
    }

// Update is call.every frame, if the MonoBehaviour is enabled
    public virtual void Update()
	{
        if (Input.GetButtonDown("Fire2") && levelInfo.food > 0 && levelInfo.isFoodPlace)
		{
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
 		    pos = ray.GetPoint(400);
            pos.y = 10;
            // Points farther than 175 units from the origin are ignored, and no food is spent and
            // no sound is played.
            if (Vector3.Distance(pos, Vector3.zero) <= 175)
            {
                Instantiate(food, pos, food.GetComponent<Transform>().rotation);
                levelInfo.food -= 1;

                AudioSource.PlayClipAtPoint(CreateSound, pos);
            }
	    }
	}
}
