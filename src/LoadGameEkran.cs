/*
 * Lists saved game slots and turns a click on one into a confirmed load. On enable it counts
 * playerInfoN.dat files in the persistent data folder, stores the count under
 * brojSacuvanihProgresa and fills each slot's labels from per-slot PlayerPrefs strings that
 * SaveLoadControll writes. Update raycasts from HudCamera to find the object under the pointer,
 * and treats a quick press and release on the same object as a click. A slot click only stores its
 * number; the public parameterless UcitajProgress later passes it to SaveLoadControll.LoadGame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
public class LoadGameEkran : MonoBehaviour {

	/// <summary>
	/// Save/Load ekran da se vidi 
	/// </summary>
	/// 
	public Camera HudCamera;	
	string rez2dKamera;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	private string pom=string.Empty;

	private float vremeKlika=0 ;
	public GameObject[] Slotovi;

	public Text[] imenaUredjaja;
	public Text[] level;
	public Text[] brojKoina;
	public Text[] brojDijamanata;

	public Text[] vreme;
	private int brojNadjenih=0;

	private int pommmm=0;
	private int brojFajlova = 1;
	void OnEnable()
	{
		// Probing starts at 1 and stops at the first missing number, so with files 1, 2 and 4 only
		// two slots are counted.
		while (File.Exists (Application.persistentDataPath + "/playerInfo"+brojFajlova.ToString()+".dat"))
		{
			brojFajlova++;

			brojNadjenih++;
		}
		
		Debug.Log ("Broj nadjenih fajlova je " + brojNadjenih);

		PlayerPrefs.SetInt ("brojSacuvanihProgresa", brojNadjenih);
		// Runs PodesiSlotove for 0 through n: call i fills the labels of slot i, and the last call
		// leaves the first n slots active.
		for(int i=0 ;i <= brojNadjenih;i++)
		{
			PodesiSlotove(i);
		}//for
	}
	
	/// <summary>
	/// Podesi slotove koji ce se prikazati 
	/// </summary>
	/// <param name="brojSlotova">Broj slotova.</param>
	public void PodesiSlotove(int brojSlotova)
	{
		for(int i=0 ; i< Slotovi.Length;i++)
		{
			if(i < brojSlotova )
			{
				Slotovi[i].SetActive(true);
			}
			else
			{
				Slotovi[i].SetActive(false);
			}
			
		}//for
		
		
		// Slot numbers are 1-based and the label arrays are read at brojSlotova-1, so 0 skips
		// label filling.
		if(brojSlotova >0)
		{
			PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja"+brojSlotova.ToString()) );
			PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja"+brojSlotova.ToString()) );
			PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave"+brojSlotova.ToString()) );
			PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave"+brojSlotova.ToString()) );
			PodesiImenaUredjaja("dijamanti", brojSlotova, PlayerPrefs.GetString("brojDijamanataZaLoadSave"+brojSlotova.ToString()) );



			
		}//brojSlotova>0
		
	}
	
	public void PodesiImenaUredjaja(string staPodesavam,int redBroj,string vrednost)
	{
		Debug.Log ( staPodesavam +" "+ redBroj +" "+vrednost);
		if(staPodesavam=="ime")
		{
			imenaUredjaja[redBroj-1].text = vrednost;
		}
		else if(staPodesavam=="leveli")
		{
			level[redBroj-1].text=vrednost;
		}
		else if(staPodesavam=="koini")
		{
			brojKoina[redBroj-1].text = vrednost;
		}
		else if(staPodesavam=="dijamanti")
		{
			brojDijamanata[redBroj-1].text = vrednost;
		}
		else if(staPodesavam=="vreme")
		{
			vreme[redBroj-1].text = vrednost;
		}
		
		
	}
	void Update()
	{
		
		if(Input.GetMouseButtonDown(0))
		{                                      	
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			vremeKlika= Time.time ;
			
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{                                     	
			string   rez1 = RaycastFunct2DCamera(Input.mousePosition);
			// A click needs the same object name at press and release and less than 0.15 s between
			// them: a release 0.10 s after the press counts, a release after 0.20 s does not.
			if(rez2dKamera == rez1 && Time.time - vremeKlika <0.15f)
			{
				KlikNa2DObjekat(rez1);
			}
			
			// Runs on every release, so the button animated at press is reset whether or not the
			// click counted.
			AnimacijaDugmeta(rez2dKamera,1);
		}
		
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		
		if(imeObjekta == "xDugmeSaveLoad")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSaveLoadDijalog();
	
		}
		else if(imeObjekta == "CloseDuggme")
		{
			KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(0);
			kontrolaProtoka.UpaliSaveLoadDijalog();
		}
		else if(imeObjekta == "Dugme1")
		{
			Debug.Log(imeObjekta);
			UcitajProgress(1);
		}
		else if(imeObjekta == "Dugme2")
		{
			
			Debug.Log(imeObjekta);
			UcitajProgress(2);
		}
		else if(imeObjekta == "Dugme3")
		{
			
			Debug.Log(imeObjekta);
			UcitajProgress(3);
		}
		else if(imeObjekta == "Dugme4")
		{
			
			Debug.Log(imeObjekta);
			UcitajProgress(4);
		}
		else if(imeObjekta == "Dugme5")
		{
			
			Debug.Log(imeObjekta);
			UcitajProgress(5);
		}
		else if(imeObjekta == "Dugme6")
		{
			
			Debug.Log(imeObjekta);
			UcitajProgress(6);
		}
		else if(imeObjekta == "Dugme7")
		{
			
			Debug.Log(imeObjekta);
			UcitajProgress(7);
		}
		else if(imeObjekta == "Dugme8")
		{
			
			Debug.Log(imeObjekta);
			UcitajProgress(8);
		}
		else if(imeObjekta == "Dugme9")
		{
			
			Debug.Log(imeObjekta);
			UcitajProgress(9);
		}
		else if(imeObjekta == "Dugme10")
		{
			
			Debug.Log(imeObjekta);
			UcitajProgress(10);
		}
		
	}//click 
	
	
	/// <summary>
	/// Only remembers the slot and opens the confirmation dialog; nothing loads until the public
	/// overload runs.
	/// </summary>
	private void UcitajProgress(int arg)
	{
		pommmm = arg;
		kontrolaProtoka.AreYouSureDijalog();
	}//ucitajProgress

	/// <summary>
	/// Loads slot pommmm, so it relies on a slot click having set it; without a Komunikacija object
	/// nothing happens.
	/// </summary>
	public void UcitajProgress()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").GetComponent<SaveLoadControll>().LoadGame(pommmm);
		}
	}
	
		
	private  void AnimacijaDugmeta(string arg,int on)
	{
		if(on ==0)
		{
			pom =arg;
			
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true );
			
			
		}
		else
		{
			
			if(GameObject.Find(pom) != null)
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false );	
			
			
		}
		
	}//anim
		/// <summary>
		/// Returns the name of the first collider hit within 30 units, or an empty string, which
		/// matches no button name.
		/// </summary>
		private  string RaycastFunct2DCamera(Vector3 tach )
	{
		RaycastHit hit;
		Ray raydd5= HudCamera.ScreenPointToRay(tach + Vector3.forward*4.7100f );
		if (Physics.Raycast (raydd5 ,out hit  , 30)) 
		{
			return hit.transform.name;
			
		}
		return String.Empty;
	}
	
}
