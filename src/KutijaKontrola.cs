/*
 * Loops a box's Animator through integer states using Invoke. Enabling plays state 1, then after
 * 1.33 s idle 0, then after 2 s a random shake from 2 to 4, then idle again. A click plays state 5
 * and cancels pending calls before returning to idle, and disabling cancels every pending call.
 */
using UnityEngine;



	
	public class KutijaKontrola : MonoBehaviour
	{

		
		private void OnEnable ()
		{
			this.PoklonPaoNaZemlju ();
		}
		
		private void OnDisable ()
		{
			base.CancelInvoke ();
		}
		
		public void PoklonPaoNaZemlju()
		{
			base.GetComponent<Animator>().SetInteger ("BrojAnimacijeKutija", 1);
			base.Invoke ("VratiSeUIdle", 1.33f);
		}
		
		public void VratiSeUIdle ()
		{
			base.GetComponent<Animator>().SetInteger ("BrojAnimacijeKutija", 0);
			base.Invoke ("Shake", 2f);
		}
		
		public void Shake ()
		{
			int integer = UnityEngine.Random.Range (2, 5);
			base.GetComponent<Animator>().SetInteger ("BrojAnimacijeKutija", integer);
			base.Invoke ("VratiSeUIdle", 1.33f);
		}

		public void KliknuoNaKutiju ()
		{
			base.GetComponent<Animator>().SetInteger ("BrojAnimacijeKutija", 5);
			base.CancelInvoke ();
			base.Invoke ("VratiSeUIdle", 1.33f);
		}
	}
