/*
 * Spreads the dugmiciEnergija buttons evenly across the screen width in world space at Start,
 * inset 0.57 units from each edge, keeping their y and z.
 */
using UnityEngine;

public class DugmiciSredina : MonoBehaviour
{

	public Camera HUDCamera;

	public Transform[] dugmiciEnergija;

	// Use this for initialization
	void Start ()
	{
		PodesiDugmice ();
	}

	public void PodesiDugmice ()
	{
		// levaGranica comes from the right screen edge and desnaGranica from the left edge, so the
		// loop runs from left to right.
		float levaGranica = HUDCamera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - 0.57f; // 0.57 je sirina dugmeta u world space
		float desnaGranica = HUDCamera.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x + 0.57f;

		// For example, edges at -5 and 5 become -4.43 and 4.43; with four buttons the step is
		// 8.86/3 ≈ 2.95, giving x = -4.43, -1.48, 1.48, 4.43.
		float a = (levaGranica - desnaGranica) / (dugmiciEnergija.Length - 1);

		for (int i = 0; i < dugmiciEnergija.Length; i++) {
			float xPoz = desnaGranica + (i * a);

			dugmiciEnergija [i].position 
			= new Vector3 (xPoz, dugmiciEnergija [i].position.y, dugmiciEnergija [i].position.z);
		}
	}
}
