/*
 * The coloring book's sounds (object "Sounds"), by number: 0 button click.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	public AudioSource[] zvuci;

	public void PustiZvuk(int i){
		zvuci[i].Play();
	}
}
