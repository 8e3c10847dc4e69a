/*
 * Plays the toilet scene when it is enabled, then returns to the bathroom. OnEnable resets the
 * saved ZadnjaNuzda value to 0 and starts Pisanje. Pisanje clears the need-to-pee flag, runs the
 * door and pet animations over about 10.1 seconds, restores the model, credits energy and opens
 * the bathroom room. OnDisable stops the coroutine, so leaving early skips the energy credit and
 * the return.
 */
using UnityEngine;
using System.Collections;

public class klonjaSoba : MonoBehaviour {

	public PodesavanjeModela podModela;
	public KontrolaEnergija energije;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaAnimacija animacije;

	private bool gledajUnaokolo;

	public Animator vrataWCAnimator;

	 
	void OnEnable(){

		RenderSettings.ambientLight = Color.white;

		int idruga = PlayerPrefs.GetInt ("ZadnjaNuzda", 0);

		PlayerPrefs.SetInt ("ZadnjaNuzda", 0);

		StartCoroutine ("Pisanje");
	}
	
	void OnDisable(){

		StopCoroutine ("Pisanje");

	}
	void Update () {
		if (gledajUnaokolo) {
		}
	}

	IEnumerator Pisanje(){

		PodesiModel (true);
		// Cleared at once so the bathroom hint and the toilet entry do not trigger again. It is
		// cleared again after the animation.
		Konstante.pishkiMuSe = false;
		vrataWCAnimator.SetInteger ("BrojAnimacije", 2);
		yield return new WaitForSeconds (1f);
		animacije.Piski3 ();
		gledajUnaokolo = true;
		yield return new WaitForSeconds (6.9f);
		gledajUnaokolo = false;
		vrataWCAnimator.SetInteger ("BrojAnimacije", 0);
		yield return new WaitForSeconds (0.5f);
		podModela.PodesiModelPosleNuzde ();
		animacije.KadSeIspiski ();
		Konstante.pishkiMuSe = false;
		yield return new WaitForSeconds (1.7f);
		// Energy is credited only at the end, just before switching back to the bathroom.
		energije.Pishkio (true);
		kontrolaProtoka.UpaliSobuKupatilo ();


	}

	IEnumerator VrataWcAnimacija(){
		vrataWCAnimator.SetInteger ("BrojAnimacije", 2);
		yield return new WaitForSeconds (4.8f);
		vrataWCAnimator.SetInteger ("BrojAnimacije", 0);
	}
	private void PodesiModel(bool malaNuzda){
		
		podModela.PodesiModelPisanje (5);
	}


}
