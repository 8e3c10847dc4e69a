/*
 * Orientation values: NONE is 0, HORIZONTAL is 1 and VERTICAL is 2.
 */
using UnityEngine;

public enum FindSeparating
{
	NONE = 0,
	HORIZONTAL,
	VERTICAL
}
