/*
 * Sets the tutorial avatar's animation by writing one integer to the animator. Each public method
 * maps a tutorial event to a slot of brojkeAnimacija, and sleep preparation queues a follow-up
 * animation through a named coroutine that the other actions can cancel.
 */
using UnityEngine;
using System.Collections;

// Animacije modela u tutorijalu. Redni brojevi animacija su isti kao u niz_animacija kod KontrolaAnimacija,
// a brojkeAnimacija[redniBroj] je vrednost "BrojAnimacije" u animatoru.
public class KontrolaAnimacijaTut : MonoBehaviour {

	private string imePromenljiveAnimatora = "BrojAnimacije";

	public Animator avatarAnimator;
	public int[] brojkeAnimacija;

	void PustiAnimaciju(int anim)
	{
		// The slot must exist in brojkeAnimacija. The highest slot used here is 66, so the array
		// needs at least 67 entries.
		avatarAnimator.SetInteger(imePromenljiveAnimatora, brojkeAnimacija[anim]);
	}

	public void PustiIdle(string odakle)
	{
		// Any other string, including "ZavrshioGolicanje", falls through to slot 0.
		if (odakle == "GladanPanda")
		{
			PustiAnimaciju(3);
		}
		else if (odakle == "UmoranPanda")
		{
			PustiAnimaciju(8);
		}
		else if (odakle == "PiskiMuSe")
		{
			PustiAnimaciju(10);
		}
		else
		{
			PustiAnimaciju(0);
		}
	}

	public void ZaustaviCekanja()
	{
		StopAllCoroutines();
	}

	public void PoceoGolicanje()
	{
		ZaustaviCekanja();
		PustiAnimaciju(41);
	}

	public void ZavrshioGolicanje()
	{
		PustiIdle("ZavrshioGolicanje");
	}

	public void JedeKrace()
	{
		ZaustaviCekanja();
		PustiAnimaciju(14);
	}

	public void PripremaSpavanja()
	{
		ZaustaviCekanja();
		PustiAnimaciju(24);
		// Started by name so StopCoroutine("maziMedveda") can cancel it. After 2.8666 s, slot 24
		// gives way to slot 26.
		StartCoroutine("maziMedveda", 2.8666f);
	}

	IEnumerator maziMedveda(float time)
	{
		yield return new WaitForSeconds(time);
		PustiAnimaciju(26);
	}

	public void NaspavaoSe()
	{
		ZaustaviCekanja();
		PustiAnimaciju(28);
	}

	public void StopirajKoritinuKodPrekidaSpavanja()
	{
		StopCoroutine("maziMedveda");
	}

	public void Pisanje()
	{
		ZaustaviCekanja();
		PustiAnimaciju(66);
	}

	public void OlaksaoSe()
	{
		PustiAnimaciju(19);
	}
}
