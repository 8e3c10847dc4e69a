/*
 * Shows the room-preview tutorial hand. When it was hidden, it also tells StikeriSobaDugme to hide
 * its sticker hand, so only one pointer shows. Disabling the object hides the hand.
 */
using UnityEngine;

public class UkljuciRukuPregled : MonoBehaviour {
	public GameObject ruka;
    
    void OnEnable(){
    }

	public void AktivirajRukuSobeZaPregled(){
		if(!ruka.activeInHierarchy){
            ruka.SetActive(true);
            if (GameObject.Find("StikeriSobaDugme") != null)
            {
                GameObject.Find("StikeriSobaDugme").SendMessage("DeaktivirajRukuStikeri");
            }
		}
	}

	public void DeaktivirajRukuSobeZaPregled(){
        ruka.SetActive(false);
	}

	void OnDisable(){
        DeaktivirajRukuSobeZaPregled();
    }

}
