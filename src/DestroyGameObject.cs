/*
 * Destroys its own GameObject vreme seconds after each enable, through a coroutine started by
 * name.
 */
using UnityEngine;
using System.Collections;


	public class DestroyGameObject : MonoBehaviour {


		public float vreme =1f;





		void OnEnable ()
		{
			StartCoroutine ("Ugasi");

		}
	
		IEnumerator Ugasi ()
		{
			yield return new WaitForSeconds (vreme);
			Destroy (gameObject);



		}
	}
