using UnityEngine;

public class Emojis : MonoBehaviour {

	// Emotikon ispred teksta notifikacije, po rednom broju notifikacije u Lokalizacija/Notifikacije
	public string VratiEmotikonePreNotifikacije(int notifId)
	{
		switch (notifId)
		{
			case 5: case 6: return "\U0001F354 ";		// gladan
			case 7: case 8: return "\U0001F634 ";		// umoran
			case 9: case 10: return "\u2600\uFE0F ";	// naspavao se
			case 11: case 12: return "\U0001FA7A ";		// pregled
			case 13: return "\U0001F381 ";				// nove stvari
			case 14: case 15: return "\U0001FAA5 ";		// zubi
			case 18: case 19: return "\U0001F6BD ";		// wc
			case 20: case 21: return "\U0001F6C1 ";		// prljav
			case 22: case 23: return "\U0001F3AE ";		// mini igre
			case 28: case 29: return "\U0001F3A1 ";		// tocak srece
			case 30: case 31: return "\U0001F484 ";		// sminkanje
			case 32: case 33: return "\U0001F485 ";		// lakiranje
			case 34: case 35: return "\U0001F381 ";		// special offer
			default: return "\U0001F49B ";				// vrati se
		}
	}

	// Emotikon posle teksta: tuzan kad avatar nesto treba, inace srce
	public string VratiEmotikonePosleNotifikacije(int notifId)
	{
		if ((notifId >= 5 && notifId <= 8) || notifId == 14 || notifId == 15 || (notifId >= 18 && notifId <= 21))
		{
			return " \U0001F622";
		}
		return " \u2764\uFE0F";
	}
}
