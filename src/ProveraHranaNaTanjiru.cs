/*
 * Shows or hides the prazno object after a 0.05 s delay, depending on whether the plate's first
 * child is active. With no children, prazno is shown. Only child 0 is checked.
 */
using UnityEngine;
using System.Collections;

public class ProveraHranaNaTanjiru : MonoBehaviour
{

	public Transform tanjir;
	public GameObject prazno;

	public void ProveriTanjire(){
		StartCoroutine("Proveri");
	}

	IEnumerator Proveri(){
		
		// The delay lets activations or removals from the caller's frame take effect before the
		// plate is inspected.
		yield return new WaitForSeconds(0.05f);

        if (tanjir.childCount > 0)
        {

            if (tanjir.GetChild(0).gameObject.activeInHierarchy)
            {
                prazno.SetActive(false);

            }
            else
            {
                prazno.SetActive(true);

            }

        }
        else
        {
            prazno.SetActive(true);

        }

    }

}
