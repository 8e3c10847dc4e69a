/*
 * After vreme seconds, destroys the object if UnistiUgasi is set, otherwise deactivates it;
 * re-enabling restarts the timer.
 */
using UnityEngine;
using System.Collections;

public class unisti : MonoBehaviour {

	public float vreme;

	public bool UnistiUgasi;

	// Use this for initialization
	void Start () {
		StartCoroutine("Unisti");
	}

	void OnEnable(){

		if(!UnistiUgasi){
			StartCoroutine("Unisti");
		}
	
	}
	
	

	IEnumerator Unisti(){
		yield return new WaitForSeconds(vreme);
		if(UnistiUgasi){
			Destroy(gameObject);
		}
		else {
			gameObject.SetActive(false);
		}

		
	}
	

}
