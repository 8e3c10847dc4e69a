/*
 * Ends the run when a collider whose name contains "Veliki" enters: shows Efekat, sends Poginuo to
 * Kontrola, plays PustiEfekat here, then deactivates itself.
 */
using UnityEngine;

public class TriggerMali : MonoBehaviour {

	public GameObject Efekat;

	void OnTriggerEnter(Collider other)
	{
		if(other.name.Contains("Veliki"))
		{
			Efekat.SetActive(true);

			GameObject.Find("Kontrola").SendMessage("Poginuo");
			GameObject.Find("PustiEfekat").SendMessage("PustiEff",transform.position);
			
			// Deactivating stops any later hit from reporting a second death.
			gameObject.SetActive(false);
		}
	}
}
