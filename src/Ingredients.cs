/*
 * None as the zero default, then four ingredient kinds numbered 1 to 4.
 */
using UnityEngine;

public enum Ingredients
{
	None,
	Ingredient1,
	Ingredient2,
	Ingredient3,
	Ingredient4,
}
