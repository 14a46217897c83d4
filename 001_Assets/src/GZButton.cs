/*
 * Draws MTx while enabled, at pos shifted by the given offset. GetData and SetData copy all seven
 * fields to and from a ButtonData.
 */
using System;
using UnityEngine;

[Serializable]
public class GZButton {
	public Rect pos;
	public byte id;
	public Texture2D[] Tx;
	public Texture2D MTx;
	public BtStatus btstatus;
	public bool enabled;
	public GZBitMask mask;

	public GZButton() : base()
	{
		this.enabled = true;
	}

	public virtual void BtDraw(float offsetX, float offsetY)
	{
		if (this.enabled)
		{
			GUI.DrawTexture(new Rect(offsetX + this.pos.x, offsetY + this.pos.y, this.pos.width, this.pos.height), this.MTx, ScaleMode.StretchToFill, true, 0f);
		}
	}

	public virtual ButtonData GetData()
	{
		// The Tx array, the textures and mask are copied as references, so the button and the
		// ButtonData share the same objects.
		return new ButtonData{ pos = this.pos, id = this.id, Tx = this.Tx, MTx = this.MTx, btstatus = this.btstatus, enabled = this.enabled, mask = this.mask };
	}

	public virtual void SetData(ButtonData data)
	{
		this.pos = data.pos;
		this.id = data.id;
		this.Tx = data.Tx;
		this.MTx = data.MTx;
		this.btstatus = data.btstatus;
		this.enabled = data.enabled;
		this.mask = data.mask;
	}
}
