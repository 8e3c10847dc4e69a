/*
 * Square kinds: NONE is 0, then EMPTY through THRIVING are numbered 1 to 8.
 */
using UnityEngine;

public enum SquareTypes
{
	NONE = 0,
	EMPTY,
	BLOCK,
	WIREBLOCK,
	SOLIDBLOCK,
	DOUBLESOLIDBLOCK,
	DOUBLEBLOCK,
	UNDESTROYABLE,
	THRIVING
}
