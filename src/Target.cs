/*
 * Goal kinds numbered by declaration order, from SCORE at 0 to BOMBS at 5.
 */
using UnityEngine;

public enum Target
{
	SCORE = 0,
	COLLECT, 
	ITEMS,
	BLOCKS,
	CAGES,
	BOMBS	
}
