/*
 * Counts particle hits on a foam piece; from the third hit on it plays PenaReverse and destroys
 * itself 0.1 s later.
 */
using UnityEngine;
using System.Collections;

public class proveraKolizijePena : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	int brojKolizija = 0;
	void OnParticleCollision (GameObject other)
	{
		brojKolizija++;
		if (brojKolizija >= 3) {
			gameObject.GetComponent<Animation> ().Play ("PenaReverse");
			StartCoroutine (UnistiObjekat ());
		}

	}

	IEnumerator UnistiObjekat(){
		yield return new WaitForSeconds(0.1f);
		Destroy (gameObject);
	} 

}
