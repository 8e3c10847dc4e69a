using UnityEngine;
using System.Collections;

public class KontrolaAnimacijaPregled : MonoBehaviour {

	public Animator animatorPregled;

	public GameObject ObjekatZaSlusanje;
	public GameObject parentRukeZaTut;
	public GameObject ShareEkran;

	public KontrolaPregled kontrolaPregled;

	public KontrolaZvuka kojiZvuk;

	private int brojacZaOdabirRandomExtendedAnimacije = 0;

	// Use this for initialization
	void Start () {
		ObjekatZaSlusanje.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Pusta idle animaciju 
	/// </summary>
	//************************************************************************
	///Posto je ovde animacija u loopu nema ucestalog pustanja
	///Uvek se vrti idle animacija u petlji i lociraju se 
	///dodatne u prestima odnosno pri promeni parametra
	public void PustiIdle()
	{
		Debug.Log("!!!!!pusta IDLE animaciju!!!!!");
		animatorPregled.SetInteger("BrojAnimacije", 0);
		PustiRandomExtendedAnimaciju();//Svaki put kada se pusti idle pusta se i random extendovana animacija!
	}
	//ovo sam odgovorio iz animacije
	public void UgasiSlusanje(string nesto)
	{

	}

	public void VratiUIdlePoPotrebi(float posleKolikoVremena)
	{
		StopCoroutine("VratiUIdle");
		StartCoroutine("VratiUIdle", posleKolikoVremena);
	}

	IEnumerator VratiUIdle(float posleKolikoVremena)
	{
		yield return new WaitForSeconds(posleKolikoVremena);
		PustiIdle();
	}
	/// <summary>
	/// Pusta animaciju koja prati prst.
	/// </summary>
	//************************************************************************
	///Iz script-e mora da se pozovu funkcije PratiPrstVod i PratiPrstUsp 
	///da bi se poslali parametri koji odredjuju gde je prst i na koliko da se okrece
	///Posle toga se animacija pusta iz nekog eventa u scripti
	public void PustiAnimPracenjePrsta()
	{
		UgasiSlusanje("fff");
		StopCoroutine("PustiExtendedAnim");
		StopCoroutine("StavljanjeGela");
		StopCoroutine("VratiUIdle");
		animatorPregled.SetInteger("BrojAnimacije", 200);
	}

	public void PratiPrstVod(float arg)
	{
		animatorPregled.SetFloat("PozicijaGlaveVodoravno", arg);
	}
	public void PratiPrstUsp(float arg)
	{
		animatorPregled.SetFloat("PozicijaGlaveUspravno", arg);
	}

	public void StaviGelKraj()
	{
		PustiAnimaciju(9);
	}
	public void StaviGelSredina()
	{
		PustiAnimaciju(8);
	}
	public void StaviGelPocetak()
	{
		Debug.Log("!!!!!pusta animaciju stavljanje gela!!!!!");
		PustiAnimaciju(7);
		StartCoroutine("StavljanjeGela");
		if (kojiZvuk != null)
		{
			kojiZvuk.PustiZvukSaKasnjenjemFunkcija(11, 0.6f);
		}
	}

	public void MeriPritisak()
	{
		Debug.Log("!!!!!pusta animaciju merenje pritiska!!!!!");
		PustiAnimaciju(6);
		if (kojiZvuk != null)
		{
			kojiZvuk.PustiZvukSaKasnjenjemFunkcija(6, 0.9f);
			kojiZvuk.PustiZvukSaKasnjenjemFunkcija(10, 2.2f);
		}
	}

	public void GledaUMonitor()
	{
		PustiAnimaciju(5);
		if (kojiZvuk != null)
		{
			kojiZvuk.PustiZvukSaKasnjenjemFunkcija(5, 0.3f);
		}
	}

	public void MeriTemperaturu()
	{
		Debug.Log("!!!!!pusta animaciju merenje temperature!!!!!");
		PustiAnimaciju(4);
		if (kojiZvuk != null)
		{
			kojiZvuk.PustiZvukSaKasnjenjemFunkcija(4, 0.5f);
			kojiZvuk.PustiZvukSaKasnjenjemFunkcija(9, 0.1f);
		}
	}

	public void PijeVitamine()
	{
		PustiAnimaciju(3);
		if (kojiZvuk != null)
		{
			kojiZvuk.PustiZvukSaKasnjenjemFunkcija(3, 0.5f);
			kojiZvuk.PustiZvukSaKasnjenjemFunkcija(9, 0.1f);
		}
	}
	/// <summary>
	/// Pusta random extended animaciju 
	/// </summary>
	//************************************************************************
	///Svaki put kada se pusti idle pusta se i random extended animacija! (iz funkcije PustiIdle)
	///parametar je index animacije, animacija koja se pusta if-om  
	///Posto se pusta tj random je kada se pusti bira se odmah nova animacija 
	///i tako bi se ova animacija pustala u petlji 
	///Da se ne pusta odmah vec posle par sekundi koristi se IEnumerator sa WaitForSeconds
	public void PustiRandomExtendedAnimaciju()
	{
		StopCoroutine("PustiExtendedAnim");
		StartCoroutine("PustiExtendedAnim");
	}

	IEnumerator StavljanjeGela()
	{
		yield return new WaitForSeconds(0.5f);
		StaviGelSredina();
	}

	public void PustiAnimaciju(int index)
	{
		UgasiSlusanje("fff");
		StopCoroutine("PustiExtendedAnim");
		StopCoroutine("StavljanjeGela");
		StopCoroutine("VratiUIdle");
		animatorPregled.SetInteger("BrojAnimacije", index);
	}

	public IEnumerator PustiExtendedAnim()
	{
		yield return new WaitForSeconds(3.1f);
		if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0)
		{
			animatorPregled.SetInteger("BrojAnimacije", 1);
		}
		else
		{
			animatorPregled.SetInteger("BrojAnimacije", 0);
		}
		brojacZaOdabirRandomExtendedAnimacije++;
		
		PustiRandomExtendedAnimaciju();
	}

	IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time)
	{
		yield return new WaitForSeconds(time);
		if (kojiZvuk != null)
		{
			kojiZvuk.PustiZvuk(zvuk);
		}
	}
}
