/*
 * Value kinds FLOATING, INTEGER and STRINGTYPE, numbered 0, 1 and 2.
 */
using UnityEngine;


public enum TipPrefs
{
	FLOATING = 0,
	INTEGER,
	STRINGTYPE
}
