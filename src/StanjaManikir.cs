/*
 * Thirteen states numbered 0 to 12: Lak and Stikeri each have an Odaljeno state then five zoomed
 * ones, followed by Prstenje.
 */
using UnityEngine;

public enum StanjaManikir
{
	LakOdaljeno,
	LakZumirano0,
	LakZumirano1,
	LakZumirano2,
	LakZumirano3,
	LakZumirano4,
	StikeriOdaljeno,
	StikeriZumirano0,
	StikeriZumirano1,
	StikeriZumirano2,
	StikeriZumirano3,
	StikeriZumirano4,
	Prstenje
}
