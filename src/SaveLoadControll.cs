/*
 * Saves and restores the PlayerPrefs state, both as numbered slot files and as byte arrays for
 * cloud storage. Saving walks the LISTA0, LISTA1, … index entries, each holding a key and a type
 * code, drops keys matched by DaLiDaSkipujeKljuc and binary-serializes the rest with a slot
 * summary. Loading switches to scene 12, waits in a coroutine on this persistent singleton, wipes
 * PlayerPrefs, writes the stored values back, rebuilds the slot labels and loads scene 1.
 * brojZaUcitavanjeVremenaFajla and loadovani_podaci carry the current slot and its data between
 * the methods that write those labels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class SaveLoadControll : MonoBehaviour
{
    
	public static SaveLoadControll control = null;
	private string[] meseci = {"January",
								"February",
								"March",
								"April",
								"May","June",
								"July",
								"August",
								"September",
								"October",
								"November",
								"December"};
	private string fileName = string.Empty;
	
	void Awake()
	{
		// The first instance survives scene loads and becomes control, and any later copy destroys
		// its own GameObject. Because the instance persists, the load coroutines keep running
		// across the scene changes they start.
		if (control == null)
		{
			DontDestroyOnLoad(gameObject);
			control = this;
		}
		else if (control != this)
		{
			Destroy(gameObject);
		}
		PlayerPrefs.UcitajListu();
		

	}
	
	void OnApplicationPause(bool paused)
	{
	
	}
	
	void OnApplicationQuit()
	{
		PlayerPrefs.SacuvajCeluListu();
		
	}
	void Update()	
	{
		
	}
	
	
	
	
	
	//-----------------------------------------------------------------------
	// MEHANIZAM ZA SNIMANJE   
	//-----------------------------------------------------------------------
	
	
	public void AutoSave()
	{
		
	}
	
	/// <summary>
	/// Snapshot format: one pair of parallel key and value lists per value type, the counts the
	/// loaders loop to, and a summary shown in the slot list. Each count must match its lists, or
	/// loading indexes past a list's end.
	/// </summary>
	[Serializable]
	private class PlayerPrefsData
	{
		public string DeviceID;
		public string vremeFajla;

		public int lvl_igraca;
		public int brojKoina;
		public int brojDijamanata;

		

		public int brojStringova;
		public int brojIntova;
		public int brojFloatova;
		
		public List<string> kljuceviString = new List<string>();
		public List<string> vrednostiString = new List<string>();

		public List<string> kljuceviInt = new List<string>();
		public List<int> vrednostiInt = new List<int>();
		

		public List<string> kljuceviFloat = new List<string>();
		public List<float> vrednostiFloat = new List<float>();

		
	}
	
	/// <summary>
	/// Matching is case-sensitive and partly by substring, so a key such as levelunlocked3 is left
	/// out because it contains unlocked. Kept keys are logged.
	/// </summary>
	bool DaLiDaSkipujeKljuc(string kljuc)
	{
		if( kljuc == "StaroVremeIzlaz" ||
		    kljuc == "NumOfGames" ||
		    kljuc == "versionMiniGames" ||
		    kljuc.Contains("GameNames")			||
		    kljuc.Contains("GamesKey")			||
				kljuc.Contains("GamesLink")			||
		    kljuc.Contains("unlocked")			||
		    kljuc.Contains("progres")			||
		    kljuc.Contains("CheckFinish")		||
			kljuc.Contains("SavedOriginal")		||
		    kljuc.Contains("PutanjaSlikeZaKonzolu")	||
				kljuc.Contains("GameNamesExt") 		||
		    kljuc.Contains("GamesType")                 ||
          	kljuc.Contains("GamesLink"))
		{
			return true;
		}
		else
		{
			Debug.Log(kljuc);
			return false;
		}
	}

	private string VratiFormatiranoVreme()
	{
		string vreme = string.Empty;
		vreme += meseci[DateTime.Now.Month - 1];
		vreme += " ";
		int dan = DateTime.Now.Day;
		vreme += dan.ToString();
		// The ordinal suffix comes from the last digit, with 11 to 13 taking th: day 22 gives
		// 22nd, day 12 gives 12th, and day 31 gives 31st.
		if (dan % 10 == 1 && dan != 11)
		{
			vreme += "st, ";
		}
		else if (dan % 10 == 2 && dan != 12)
		{
			vreme += "nd, ";
		}
		else if (dan % 10 == 3 && dan != 13)
		{
			vreme += "rd, ";
		}
		else
		{
			vreme += "th, ";
		}
		vreme += DateTime.Now.Year.ToString();
		vreme += " @ ";
		vreme += DateTime.Now.ToLongTimeString();
		return vreme;
	}


	public void SaveGame(int brojka)
	{

		if (GameObject.Find ("KontrolaEnergija") != null) 
		{
			GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>().SacuvajEnergijeIvremeIzlaz();
		}



		// Remembered so that CallBackSnimljenFajlOsvezi can relabel slots up to this one after the
		// save.
		brojZaUcitavanjeVremenaFajla = brojka;
		PlayerPrefs.SacuvajCeluListu();
		string destination =  Application.persistentDataPath + "/playerInfo" + brojka.ToString() +  ".dat";


		
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		// File.Create truncates an existing file, so saving to a used slot replaces it.
		FileStream file = File.Create (destination);
		PlayerPrefsData data = new PlayerPrefsData();
		data.DeviceID = SystemInfo.deviceModel;
		data.vremeFajla = VratiFormatiranoVreme();
		data.lvl_igraca = Konstante.level;
		data.brojKoina = Konstante.brojKoina;
		data.brojDijamanata = Konstante.brojDijamanata;


		int i=0;
		Debug.Log("pocinje cuvanje fajla");
		// The scan stops at the first missing LISTA index. Each entry is split at ### into a key
		// and a type code: 1 is float, 2 is int and 3 is string, and other codes are ignored. An
		// entry without ### makes parsirana[1] throw.
		while(PlayerPrefs.HasKey("LISTA"+i.ToString()))
		{
			String dobijenaLinija = UnityEngine.PlayerPrefs.GetString("LISTA"+i.ToString());
			String[] parsirana = dobijenaLinija.Split(new string[] { "###" }, StringSplitOptions.None);
			PrefsPodatak temp = new PrefsPodatak();
			temp.tip = Int32.Parse(parsirana[1]);
			temp.key = parsirana[0];
			
			// Incremented before the skip check so that skipped keys still advance the scan.
			i++;

			if(DaLiDaSkipujeKljuc(temp.key))
			{
			
			}
			else if(temp.tip==1)
			{
				data.kljuceviFloat.Add(temp.key);
				data.vrednostiFloat.Add(PlayerPrefs.GetFloat(temp.key));
				
				
				
			}
			else if(temp.tip==2)
			{
				data.kljuceviInt.Add(temp.key);
				data.vrednostiInt.Add(PlayerPrefs.GetInt(temp.key));
				
			}
			else if(temp.tip==3)				
			{
				data.kljuceviString.Add(temp.key);
				data.vrednostiString.Add(PlayerPrefs.GetString(temp.key));
			}//else
			
		}//while
		
		data.brojStringova = data.kljuceviString.Count;
		data.brojIntova =  data.kljuceviInt.Count;
		data.brojFloatova =  data.kljuceviFloat.Count;

		bf.Serialize(file, data);
		file.Close();
		Debug.Log("sacuvao fajl");
		
	}


	
	/// <summary>
	/// Writes arg to MyFile.txt only when that file does not exist yet; otherwise it logs and
	/// leaves the file unchanged.
	/// </summary>
	private void SnimiStringUFajl(string arg)
	{
		fileName = Application.persistentDataPath + "/MyFile.txt";
		if (System.IO.File.Exists(fileName))
		{
			Debug.Log(fileName+" already exists.");
			return;
		}
		
		var sr = File.CreateText(fileName);
		
		sr.WriteLine(arg);
		
		sr.Close();
	}
	
	
	
	//------------------------------------------------------------------
	//  LOAD GAME 
	//------------------------------------------------------------------

		
	
	private PlayerPrefsData loadovani_podaci;
	
	/// <summary>
	/// Scene 12 is requested first. The coroutine runs on this persistent object, so it continues
	/// after the switch and does the restore there.
	/// </summary>
	public void LoadGame(int brojka)
	{
		Application.LoadLevel(12);
		StartCoroutine("SacekajIUcitaj",brojka);
	
		
	}//loadGame
	
	private IEnumerator SacekajIUcitaj(int brojka)
	{
		
		
		yield return new  WaitForSeconds(0.2f);
		
		// Clears everything, including skipped keys and slot labels, so afterwards PlayerPrefs
		// holds only the snapshot's values; a missing file leaves it empty.
		PlayerPrefs.DeleteAll();
		
		if (File.Exists (Application.persistentDataPath + "/playerInfo"+brojka.ToString()+".dat"))
		{
			string destination =  Application.persistentDataPath + "/playerInfo"+brojka.ToString()+".dat";
			
			
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			FileStream file = File.Open (Application.persistentDataPath + "/playerInfo"+brojka.ToString()+".dat", FileMode.Open);
			loadovani_podaci = new PlayerPrefsData();
			loadovani_podaci = (PlayerPrefsData)bf.Deserialize(file);
			file.Close();
			
			for( int i=0; i < loadovani_podaci.brojFloatova; i++)
			{
				
				PlayerPrefs.DeleteKey( loadovani_podaci.kljuceviFloat[i]);
				PlayerPrefs.SetFloat(loadovani_podaci.kljuceviFloat[i], loadovani_podaci.vrednostiFloat[i]);
			}
			
			for( int i=0; i < loadovani_podaci.brojIntova; i++)
			{
				
				
				PlayerPrefs.DeleteKey(loadovani_podaci.kljuceviInt[i]);
				PlayerPrefs.SetInt(loadovani_podaci.kljuceviInt[i], loadovani_podaci.vrednostiInt[i]);
				
			}

			for( int i=0; i < loadovani_podaci.brojStringova; i++)
			{
				
				
				PlayerPrefs.DeleteKey(loadovani_podaci.kljuceviString[i]);
				PlayerPrefs.SetString(loadovani_podaci.kljuceviString[i], loadovani_podaci.vrednostiString[i]);
				
			}
			
		}
		// After another 0.2 s, slots 1 up to the count of playerInfo*.dat files are relabeled,
		// skipping numbers with no file. Scene 1 is then loaded with
		// MedjuScenaLoader.sceneForLoadMedjuscena set to 2.
		yield return new  WaitForSeconds(0.2f);
		
		// DeleteAll je obrisao i opise slotova ovog uredjaja: ponovo ih procitaj iz fajlova
		PodesiLoadSaveEkranNaPocetku(Directory.GetFiles(Application.persistentDataPath, "playerInfo*.dat").Length);
		MedjuScenaLoader.sceneForLoadMedjuscena=2;
		Application.LoadLevel(1);
		
	}

	/// <summary>
	/// Deserializes a snapshot from GetPlayerData into loadovani_podaci and starts the restore. The
	/// stream is rewound to 0 after writing, since Deserialize reads from the current position.
	/// </summary>
	public void SetPlayerData(byte[] array)
	{
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

		MemoryStream stream = new MemoryStream();
		stream.Write(array, 0, array.Length);
		stream.Seek(0, SeekOrigin.Begin);


		loadovani_podaci = new PlayerPrefsData();
		loadovani_podaci = (PlayerPrefsData)bf.Deserialize(stream);

		LoadGameFromGoogle ();

	}

	//Ucitava fajl sa Google Play
	public void LoadGameFromGoogle()
	{
		// Restores from loadovani_podaci, so SetPlayerData must have filled it first.
		Application.LoadLevel(12);
		StartCoroutine("SacekajIUcitajSaGooglePlay");


	}//loadGameFromGoogle
	
	private IEnumerator SacekajIUcitajSaGooglePlay()
	{		
		
		yield return new  WaitForSeconds(0.2f);
		
		// There is no file check on this path: the wipe and restore always use the deserialized
		// snapshot.
		PlayerPrefs.DeleteAll();
		
		for( int i=0; i < loadovani_podaci.brojFloatova; i++)
		{
			
			
			PlayerPrefs.SetFloat(loadovani_podaci.kljuceviFloat[i], loadovani_podaci.vrednostiFloat[i]);
		}
		
		for( int i=0; i < loadovani_podaci.brojIntova; i++)
		{
			
			
		
			PlayerPrefs.SetInt(loadovani_podaci.kljuceviInt[i], loadovani_podaci.vrednostiInt[i]);
			
		}
		
		for( int i=0; i < loadovani_podaci.brojStringova; i++)
		{
			
		
			PlayerPrefs.SetString(loadovani_podaci.kljuceviString[i], loadovani_podaci.vrednostiString[i]);
			
		}
		

		
		yield return new  WaitForSeconds(0.2f);
		
		// DeleteAll je obrisao i opise slotova ovog uredjaja: ponovo ih procitaj iz fajlova
		PodesiLoadSaveEkranNaPocetku(Directory.GetFiles(Application.persistentDataPath, "playerInfo*.dat").Length);
		MedjuScenaLoader.sceneForLoadMedjuscena=2;
		Application.LoadLevel(1);
		
	}

	/// <summary>
	/// Builds the same snapshot as SaveGame but returns it as bytes instead of writing a slot file.
	/// Only the key and value lists and counts are filled, so the summary fields keep their
	/// defaults.
	/// </summary>
	public byte[] GetPlayerData()
	{
		if (GameObject.Find ("KontrolaEnergija") != null) 
		{
			GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>().SacuvajEnergijeIvremeIzlaz();
		}


		PlayerPrefs.SacuvajCeluListu();
	
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();		
		 MemoryStream stream = new MemoryStream();
		PlayerPrefsData data = new PlayerPrefsData();
	
		
		int i=0;
		Debug.Log("pocinje cuvanje fajla");
		while(PlayerPrefs.HasKey("LISTA"+i.ToString()))
		{
			String dobijenaLinija = UnityEngine.PlayerPrefs.GetString("LISTA"+i.ToString());
			String[] parsirana = dobijenaLinija.Split(new string[] { "###" }, StringSplitOptions.None);
			PrefsPodatak temp = new PrefsPodatak();
			temp.tip = Int32.Parse(parsirana[1]);
			temp.key = parsirana[0];
			
			i++;

			if(DaLiDaSkipujeKljuc(temp.key))
			{
				
			}
			else if(temp.tip==1)
			{
				data.kljuceviFloat.Add(temp.key);
				data.vrednostiFloat.Add(PlayerPrefs.GetFloat(temp.key));
				
				
				
			}
			else if(temp.tip==2)
			{
				data.kljuceviInt.Add(temp.key);
				data.vrednostiInt.Add(PlayerPrefs.GetInt(temp.key));
				
			}
			else if(temp.tip==3)				
			{
				data.kljuceviString.Add(temp.key);
				data.vrednostiString.Add(PlayerPrefs.GetString(temp.key));
				
			}//else
			
		}//while
		
		data.brojStringova = data.kljuceviString.Count;
		data.brojIntova =  data.kljuceviInt.Count;
		data.brojFloatova =  data.kljuceviFloat.Count;
		
		bf.Serialize(stream, data);
	

		return stream.ToArray();
		
	}



	/// <summary>
	/// Slot number of the last save or of the slot being relabeled; Zapamti_U_Player_PrefsNaPocetku
	/// uses it as the key suffix.
	/// </summary>
	public static int brojZaUcitavanjeVremenaFajla;

	/// <summary>
	/// arg is not used; slots 1 up to the last saved slot are relabeled.
	/// </summary>
	public void CallBackSnimljenFajlOsvezi(string arg)
	{
		PodesiLoadSaveEkranNaPocetku(brojZaUcitavanjeVremenaFajla);
	}


	public void PodesiLoadSaveEkranNaPocetku(int arg)
	{
		
		
		
		
		int brojFajlova = 1;
		int brojNadjenih = 0;
		// Counts files numbered consecutively from 1 for brojSacuvanihProgresa. This count is
		// separate from arg, which only bounds the relabel loop.
		while (File.Exists (Application.persistentDataPath + "/playerInfo"+brojFajlova.ToString()+".dat"))
		{
			brojFajlova++;
			brojNadjenih++;
		}

		Debug.Log ("Save Load Control Broj nadjenih fajlova je " + brojNadjenih);

		PlayerPrefs.SetInt ("brojSacuvanihProgresa", brojNadjenih);

		String ScenaZaLoad = string.Empty;
		
		for(int i=1; i <= arg;i++)
		{
			if (File.Exists (Application.persistentDataPath + "/playerInfo"+i.ToString()+".dat"))
			{
				
				ScenaZaLoad=Application.persistentDataPath + "/playerInfo"+i.ToString()+".dat";
				// Set before Zapamti_U_Player_PrefsNaPocetku runs, because that method reads the
				// slot number and the data from these fields and takes no parameters.
				brojZaUcitavanjeVremenaFajla = i;
				
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				FileStream file = File.Open (Application.persistentDataPath + "/playerInfo"+i.ToString()+".dat", FileMode.Open);
				loadovani_podaci = (PlayerPrefsData)bf.Deserialize(file);
				file.Close();
				

				
				Zapamti_U_Player_PrefsNaPocetku();
			}//if 
			
		}
	
	}


	/// <summary>
	/// Writes the five summary strings for slot brojZaUcitavanjeVremenaFajla under the keys
	/// LoadGameEkran reads. It then calls OsveziEkran on the 28.SaveGameEkran object if that object
	/// exists.
	/// </summary>
	public void Zapamti_U_Player_PrefsNaPocetku()
	{
			PlayerPrefs.SetString("TrenutniLevelZaLoadSave"+brojZaUcitavanjeVremenaFajla.ToString() ,loadovani_podaci.lvl_igraca.ToString());
			PlayerPrefs.SetString("brojKoinaZaLoadSave"+brojZaUcitavanjeVremenaFajla.ToString() ,loadovani_podaci.brojKoina.ToString());
			PlayerPrefs.SetString("brojDijamanataZaLoadSave"+brojZaUcitavanjeVremenaFajla.ToString() ,loadovani_podaci.brojDijamanata.ToString());
			PlayerPrefs.SetString("VremeCuvanja"+brojZaUcitavanjeVremenaFajla.ToString() ,loadovani_podaci.vremeFajla);
			PlayerPrefs.SetString("imeUredjaja"+brojZaUcitavanjeVremenaFajla.ToString() ,loadovani_podaci.DeviceID);

		Debug.Log("TrenutniLevelZaLoadSave "+loadovani_podaci.lvl_igraca.ToString());
		Debug.Log("brojKoinaZaLoadSave "+loadovani_podaci.brojKoina.ToString());
		Debug.Log("brojDijamanataZaLoadSave "+loadovani_podaci.brojDijamanata.ToString());
		Debug.Log("VremeCuvanja " +loadovani_podaci.vremeFajla);
		Debug.Log("imeUredjaja " +loadovani_podaci.DeviceID);
		
			
		if(GameObject.Find ("28.SaveGameEkran") != null)
		{
			GameObject.Find ("28.SaveGameEkran").GetComponent<SaveGameEkran> ().OsveziEkran ();
		}

		
	}


}
