/*
 * Forwards Hop to Kontrola's KrajJedne by SendMessage.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour {

	public void Hop()
	{
		GameObject.Find("Kontrola").SendMessage("KrajJedne");
	}
}
