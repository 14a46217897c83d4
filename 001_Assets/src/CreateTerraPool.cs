/*
 * On a Fire1 press while the level's isFoodPlace flag is set, places a pool prefab 400 units along
 * the mouse ray at height -0.3 and plays a sound. The LevelStatus it reads and updates is found
 * once in Awake.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CreateTerraPool : MonoBehaviour
{
	public GameObject pool;
	private Vector3 pos;
    private LevelStatus level;
    public AudioClip CreateSound;

    public CreateTerraPool()
    {
        pos = new Vector3(0, 0, 0);
    }

// Use this for initialization
    public virtual void Awake()
    {
        level = (LevelStatus)FindObjectOfType(typeof(LevelStatus));
        if (!level)
        {
            Debug.Log("No link to levelInfo state .");
        }
    }

    // Update is called every frame, if the MonoBehaviour is enabled
    public virtual void Update()
	{
        if (Input.GetButtonDown("Fire1") && level.isFoodPlace)
		{
            // Testcount rises on every such click, even when the point lies beyond the 120-unit
            // radius and nothing is placed.
            level.Testcount = level.Testcount + 1;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
 		    pos = ray.GetPoint(400);
            pos.y = -0.3f;
            if (Vector3.Distance(pos, Vector3.zero) <= 120)
            {
                Instantiate(pool, pos, pool.GetComponent<Transform>().rotation);

                AudioSource.PlayClipAtPoint(CreateSound, pos);
            }
	    }
	}
   
}
