/*
 * Catch the Cake's sounds: Zvuci holds one object per sound, each with an AudioSource. Zvuci[0] is
 * the background loop (paused with the game), 1 the button click, 7 the lit bomb's fuse.
 */
using UnityEngine;

public class kontrolaZvukaMajmuni : MonoBehaviour {

	public GameObject[] Zvuci;

	AudioSource Izvor(int i){
		return Zvuci[i].GetComponent<AudioSource>();
	}
	public void PustiZvuk(int i){
		Izvor(i).Play();
	}
	public void ZaustaviZvuk(int i){
		Izvor(i).Stop();
	}
	/// <summary>Goes on with a paused loop where it stopped, or starts it.</summary>
	public void PustiLoop(int i){
		AudioSource a = Izvor(i);
		a.loop = true;
		a.UnPause();
		if(!a.isPlaying){
			a.Play();
		}
	}
	public void PuzirajLoop(int i){
		Izvor(i).Pause();
	}
}
