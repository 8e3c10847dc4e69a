/*
 * Relays PaoPoklon to the linked KutijaKontrola, restarting the box's landing animation loop.
 */
using UnityEngine;


	
public class AnimacijaSanta : MonoBehaviour
	{
		public KutijaKontrola kutija;

		public void PaoPoklon ()
		{
			this.kutija.PoklonPaoNaZemlju ();
		}
		
		
	}
