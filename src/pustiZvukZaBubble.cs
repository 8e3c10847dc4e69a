/*
 * Plays interface sound 6 each time the object is enabled.
 */
using UnityEngine;

public class pustiZvukZaBubble : MonoBehaviour {

	void OnEnable()
	{
		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(6);
		
	}

}
