/*
 * Flip and rotation flags sit in bits 24 to 26 of a tile value; for example, FlipX is 16777216.
 */
using System;

[Flags]
public enum tk2dTileFlags
{
	None = 0,
	
	// 24 bits for tileId
	
	FlipX = (1 << 24), // 24+0
	FlipY = (1 << 25), // 24+1
	Rot90 = (1 << 26), // 24+2
};
