/*
 * Star counts starting at 1, so STARS_3 is 3; the default value 0 has no name.
 */
using UnityEngine;

public enum CollectStars
{
	STAR_1 = 1,	
	STARS_2,
	STARS_3
}
