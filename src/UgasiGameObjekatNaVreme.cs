/*
 * Marks a bubble as active while this object is enabled, and hides the object after vreme seconds.
 * OnDisable also clears the flag, so turning the object off early resets it too. Each enable
 * restarts the timer.
 */
using UnityEngine;
using System.Collections;

public class UgasiGameObjekatNaVreme : MonoBehaviour {

	public float vreme=1f;

	void OnEnable(){
            Konstante.aktivanBubble = true;
        StartCoroutine("Ugasi");
	}
	
	IEnumerator Ugasi(){
		yield return new WaitForSeconds(vreme);
            Konstante.aktivanBubble = false;
        gameObject.SetActive (false);
	}

    void OnDisable()
    {
        Konstante.aktivanBubble = false;
    }
	
}
