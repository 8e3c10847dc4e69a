using UnityEngine;

/// <summary>
/// Item kinds numbered by declaration order, from NONE at 0 to BOMB at 6.
/// </summary>
public enum ItemsTypes
{
	NONE = 0,
	VERTICAL_STRIPPED,
	HORIZONTAL_STRIPPED,
	PACKAGE,
	CHOCOBOMB,
	INGREDIENT,
	BOMB
}
