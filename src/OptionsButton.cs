/*
 * Opens and closes the options drop-down by playing a clip on the button's grandchild forwards or
 * backwards. The longer clip is used when recording is supported and the shorter one otherwise.
 * The recording button is shown or hidden on enable to match.
 */
using UnityEngine;

public class OptionsButton : MonoBehaviour
{
	public GameObject dugmeSnimanje;
	public GameObject OptionsDugme;

	private bool spusteneOptions;
	/// <summary>
	/// When arg is true, each call toggles between open and closed; when it is false, the menu
	/// snaps to the closed idle clip.
	/// </summary>
	public void OtvoriZatvoriOptionsDugme(bool arg){ 	//  openclosebutton
		OptionsDugme.SetActive(true);
		// Expects an Animation on the first child of the first child, holding optionsDugme,
		// optionsDugmeKrace and optionsDugmeIdle.
		Animation jezickoOpcija = OptionsDugme.transform.GetChild (0).GetChild (0).GetComponent<Animation>();
		if (arg) {
			if (!spusteneOptions) {
				spusteneOptions = true;
				if (Konstante.podrzanoSnimanje) {
					jezickoOpcija ["optionsDugme"].speed = 1;
					jezickoOpcija.Play ("optionsDugme");
				} else {
					jezickoOpcija ["optionsDugmeKrace"].speed = 1;
					jezickoOpcija.Play ("optionsDugmeKrace");
				}

			} else {
				spusteneOptions = false;
				if (Konstante.podrzanoSnimanje) {
					// Speed -1 with normalizedTime 1 plays the opening clip from its end back to
					// its start.
					jezickoOpcija ["optionsDugme"].speed = -1;
					jezickoOpcija ["optionsDugme"].normalizedTime = 1f;		
					jezickoOpcija.Play ("optionsDugme");
				} else {
					jezickoOpcija ["optionsDugmeKrace"].speed = -1;
					jezickoOpcija ["optionsDugmeKrace"].normalizedTime = 1f;		
					jezickoOpcija.Play ("optionsDugmeKrace");
				}
			}
		} else {
			spusteneOptions = false;
			jezickoOpcija.Play ("optionsDugmeIdle");
		}

	}

	public void PodesiDugmeSnimanje ()
	{
		if (Konstante.podrzanoSnimanje) {
			dugmeSnimanje.SetActive (true);
		} else {
			dugmeSnimanje.SetActive (false);
		}

	}

	/// <summary>
	/// Gives the state from the last toggle request, not the progress of the animation.
	/// </summary>
	public bool getOptionsButtonState(){
		return spusteneOptions;
	}

	void OnEnable ()
	{
		PodesiDugmeSnimanje ();
	}
}
