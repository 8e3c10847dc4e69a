/*
 * Toggles sound, stored in PlayerPrefs "MuzikaOn" as 1 for on and 2 for off, with 1 as the
 * default. A click flips the value, sets AudioListener.volume to 0 or 1 and Konstante.muzika, then
 * redraws: the off label shows when sound is off and the parent's first child shows when it is on.
 * Start publishes gameObject statically so PauseScript can trigger clicks.
 */
using UnityEngine;

public class MiniGamesSoundButton : MonoBehaviour {

	public GameObject SoundOFFLabel;

	public static GameObject soundButtonInstance = null;

	void Start () {
		
		soundButtonInstance = gameObject;
		
	}

	void OnEnable()
	{
		SetUpButtonLook ();
	}

	void SetUpButtonLook ()
	{
		if(PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
		{
			SoundOFFLabel.SetActive(false);
			SoundOFFLabel.transform.parent.GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			SoundOFFLabel.SetActive(true);
			SoundOFFLabel.transform.parent.GetChild(0).gameObject.SetActive(false);
		}
	}
	
	public void SoundButtonClicked()
	{
		if(PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
		{
			PlayerPrefs.SetInt("MuzikaOn", 2);
			AudioListener.volume = 0;
			Konstante.muzika = false;
		}
		else
		{
			PlayerPrefs.SetInt("MuzikaOn", 1);
			AudioListener.volume = 1;
			Konstante.muzika = true;
		}
		
		SetUpButtonLook ();
	}
}
