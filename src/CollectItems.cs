/*
 * Item kinds to collect: None as the zero default, then Item1 to Item6.
 */
using UnityEngine;

public enum CollectItems
{
	None,
	Item1,
	Item2,
	Item3,
	Item4,
	Item5,
	Item6,
}
