using UnityEngine;

// Na objektu "KontrolaAnimacija_PranjeZuba" u sceni pranja zuba; zovu ga skripte stanja animatora.
public class KontrolaAnimacija_PranjeZuba : MonoBehaviour
{
	private string imePromenljiveAnimatora = "BrojAnimacije";

	public Animator avatarAnimator;
	public GameObject objekatZaSlushanje;

	// Kraj animacije: model se vraca u idle (1000), slusanje se gasi
	public void PustiIdle()
	{
		objekatZaSlushanje.SetActive(false);
		avatarAnimator.SetInteger(imePromenljiveAnimatora, 1000);
	}

	// Iz idle stanja: pali slusanje, osim dok se snima
	public void UkljuciSlusanje(string odakle)
	{
		if (!Konstante.blokirajPaljenjeKamereZbogSnimanja)
		{
			objekatZaSlushanje.SetActive(true);
		}
	}
}
