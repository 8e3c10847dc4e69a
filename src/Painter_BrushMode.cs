/*
 * Marked Serializable. PAINT is 0 and DECAL is 1, so a zeroed field reads as PAINT.
 */
using System;


[Serializable]
public enum Painter_BrushMode
{
	/// <summary>
	/// Uses <see cref="BrushState.Brush"/>
	/// </summary>
	PAINT,

	/// <summary>
	/// Requires a BrushState Object to be set, using a decal projector to project a BrushState onto the target
	/// </summary>
	DECAL,
}
