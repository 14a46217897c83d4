/*
 * Holds creature textures and audio clips in public fields, set from outside this code, on a
 * component that survives scene loads once Awake has run.
 */
using System;

[Serializable]
public class CreatureRes : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D Status;
	public UnityEngine.Texture2D Ramka;
	public UnityEngine.AudioClip[] DeathSnd;
	public UnityEngine.AudioClip[] SongSnd;
	public UnityEngine.AudioClip[] HungerSnd;
	public UnityEngine.Texture2D[] Death;
	public UnityEngine.Texture2D[] Feed;
	public UnityEngine.Texture2D[] Idle;
	public UnityEngine.Texture2D[] MoveN;
	public UnityEngine.Texture2D[] MoveNE;
	public UnityEngine.Texture2D[] MoveE;
	public UnityEngine.Texture2D[] MoveSE;
	public UnityEngine.Texture2D[] MoveS;
	public UnityEngine.Texture2D[] Fly;
	public UnityEngine.Texture2D[] Sing;
	public UnityEngine.Texture2D[] Collect;
	public UnityEngine.Texture2D[] Hintergrund;
	public UnityEngine.Texture2D[] MisungHintergrund;
	public UnityEngine.Texture2D[] BldUpgrades;
	public UnityEngine.Texture2D[] TreesBk;

	/// <summary>
	/// DontDestroyOnLoad on this component keeps its game object alive when a new scene loads, so
	/// these asset references stay reachable; Unity only honours this for root game objects.
	/// </summary>
	public void Awake() => UnityEngine.Object.DontDestroyOnLoad(this);

	public void Main()
	{
	}
}
