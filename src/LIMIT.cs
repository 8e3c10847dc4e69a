/*
 * Round limit kinds: MOVES is 0 and TIME is 1, so MOVES is the default.
 */
using UnityEngine;

public enum LIMIT
{
	MOVES = 0,
	TIME	
}
