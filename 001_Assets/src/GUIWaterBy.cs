/*
 * Sells food when this object is clicked, and clears the level's isFoodPlace flag while the
 * pointer is over it.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIWaterBy : MonoBehaviour
{
	public LevelStatus level;
	public int price;
	public AudioClip sound;

	public GUIWaterBy()
	{
		price = 15;
	}

	public virtual void Awake()
	{
		level = ((LevelStatus)FindObjectOfType(typeof(LevelStatus)));
		if (!level)
		{
			print("XUI");
		}
	}

	public virtual void OnMouseDown()
	{
		// A purchase needs enough credits and food below 4. Adding 4 and then clamping fills food
		// to the cap of 4, so 1 becomes 4, not 5.
		if (Input.GetButtonDown("Fire1") && level.credits >= price && (int)level.food < 4)
		{
			AudioSource.PlayClipAtPoint(sound, transform.position, 5f);
			level.food += 4;
			level.food = Mathf.Clamp(level.food, 0, 4);
			level.credits -= price;
		}
	}

	public virtual void OnMouseEnter()
	{
		level.isFoodPlace = false;
	}

	public virtual void OnMouseExit()
	{
		level.isFoodPlace = true;
	}
}
