/*
 * Reduces a texture's alpha channel to a coarse grid of booleans. The szx by szy image is split
 * into ysize rows and xsize columns of cells, and a cell is true when its mean alpha is at least
 * definition. Set xsize, ysize and definition before calling CreateBitMask; ShowBitMask then
 * prints the grid.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GZBitMask {
	public byte xsize;
	public byte ysize;
	public float definition;
	public BitArray[] BitMask;
	public GZBitMask() : base()
	{
	}

	public virtual void CreateBitMask(Texture2D tx, int szx, int szy)
	{
		this.BitMask = new BitArray[this.ysize];
		int idpix = 0;
		int j = 0;
		for (; j < this.ysize; ) {
			this.BitMask[j] = new BitArray(new bool[this.xsize]);
			++j;
		}
		Color[] tab_pix_color = tx.GetPixels(0);
		Boo.Lang.Builtins.print(RuntimeServices.op_Addition("length ", UnityScript.Lang.Extensions.get_length(tab_pix_color)));
		float alpha_moy = 0.0f;
		int pixcnt = 0;
		float keyval = 0.0f;
		for (int i = 0; i < this.ysize; ) {
			j = 0;
			for (; j < this.xsize; ) {
				// Cell row i covers pixel rows from szy*i/ysize (integer division) up to but not
				// including szy*(i+1)/ysize; e.g. szy=10, ysize=3 gives rows 0-2, 3-5 and 6-9.
				for (float pixy = Mathf.Floor((float)(checked(szy * i) / this.ysize)); pixy < Mathf.Floor((float)(checked(szy * (i + 1)) / this.ysize)); ++pixy) {
					for (float pixx = Mathf.Floor((float)(checked(szx * j) / this.xsize)); pixx < Mathf.Floor((float)(checked(szx * (j + 1)) / this.xsize)); ++pixx) {
						// GetPixels returns pixels row by row, so the index is row times width szx
						// plus column.
						idpix = (int)pixy * szx + (int)pixx;
						Boo.Lang.Builtins.print(RuntimeServices.op_Addition("id ", idpix));
						alpha_moy += tab_pix_color[idpix].a;
						pixcnt = pixcnt + 1;
					}
				}
				// A cell with no pixels gives 0/0, which is NaN; NaN fails the < test, so that bit
				// is set true.
				keyval = alpha_moy / pixcnt;
				if (!(keyval < this.definition))
				{
					this.BitMask[i][j] = true;
				}
				else
				{
					this.BitMask[i][j] = false;
				}
				alpha_moy = 0;
				pixcnt = 0;
				keyval = 0f;
				++j;
			}
			++i;
		}
	}

	public virtual void ShowBitMask()
	{
		for (int i = 0; i < this.ysize; ) {
			for (int j = 0; j < this.xsize; ) {
				Boo.Lang.Builtins.print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("BitMask ", i), " row "), j), " col "), this.BitMask[i][j]));
				++j;
			}
			++i;
		}
	}
}
