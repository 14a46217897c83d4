/*
 * Holds the same fields as GZButton so GetData and SetData can copy its state; enabled starts
 * true.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonData {
	public Rect pos;
	public byte id;
	public Texture2D[] Tx;
	public Texture2D MTx;
	public BtStatus btstatus;
	public bool enabled;
	public GZBitMask mask;

	public ButtonData() : base()
	{
		this.enabled = true;
	}
}
