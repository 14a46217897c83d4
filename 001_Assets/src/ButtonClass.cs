/*
 * An empty MonoBehaviour whose virtual Main does nothing unless a subclass overrides it.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonClass : MonoBehaviour
{
	public ButtonClass() : base()
	{
	}

	public virtual void Main()
	{
	}
}
