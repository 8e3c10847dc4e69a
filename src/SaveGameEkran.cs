/*
 * Lists the save slots from PlayerPrefs whenever the screen is enabled, and saves into the slot
 * the player taps. A tap counts only when press and release raycast to the same object name
 * through HudCamera. Slot buttons are matched by name, saving goes to SaveLoadControll, and
 * results are sent as messages to the flow controller object when it exists.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ekran za snimanje igre u slotove (objekat "28.SaveGameEkran"): slot n je playerInfo n .dat, posle snimljenih je jedan
/// prazan za novo snimanje. Snima SaveLoadControll na objektu Komunikacija, koji posle zapisa slotova zove OsveziEkran.
/// </summary>
public class SaveGameEkran : MonoBehaviour
{
	public Camera HudCamera;
	string rez2dKamera;

	public GameObject[] Slotovi;

	public Text[] imenaUredjaja;
	public Text[] level;
	public Text[] brojKoina;
	public Text[] brojDijamanata;
	public Text[] vreme;

	void OnEnable()
	{
		OsveziEkran();
	}

	public void OsveziEkran()
	{
		int brojSacuvanih = PlayerPrefs.GetInt("brojSacuvanihProgresa", 0);

		for(int i = 0; i < Slotovi.Length; i++)
		{
			// Shows the saved slots plus one more: with 2 saved, slots 0, 1 and 2 are on. Each
			// text array must be at least as long as Slotovi.
			Slotovi[i].SetActive(i <= brojSacuvanih);

			// PlayerPrefs keys are 1-based, so slot 0 reads the keys that end in 1.
			string slot = (i + 1).ToString();
			imenaUredjaja[i].text = PlayerPrefs.GetString("imeUredjaja" + slot, string.Empty);
			level[i].text = PlayerPrefs.GetString("TrenutniLevelZaLoadSave" + slot, string.Empty);
			brojKoina[i].text = PlayerPrefs.GetString("brojKoinaZaLoadSave" + slot, string.Empty);
			brojDijamanata[i].text = PlayerPrefs.GetString("brojDijamanataZaLoadSave" + slot, string.Empty);
			vreme[i].text = PlayerPrefs.GetString("VremeCuvanja" + slot, string.Empty);
		}
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez1 = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez1)
			{
				KlikNa2DObjekat(rez1);
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		for(int i = 1; i <= Slotovi.Length; i++)
		{
			// Buttons are named Dugme1 to DugmeN, and that number goes to SaveGame as the 1-based
			// slot.
			if(imeObjekta == "Dugme" + i.ToString())
			{
				Sacuvaj(i);
			}
		}

		if(imeObjekta == "xDugmeSaveLoad" || imeObjekta == "CloseDuggme")
		{
			PosaljiKontroliProtoka("UpaliSaveLoadDijalog");
		}
	}

	private void Sacuvaj(int slot)
	{
		SaveLoadControll saveLoad = GameObject.Find("Komunikacija").GetComponent<SaveLoadControll>();
		saveLoad.SaveGame(slot);
		// zapisuje opis snimljenih slotova i osvezava ovaj ekran
		saveLoad.CallBackSnimljenFajlOsvezi(string.Empty);
		PosaljiKontroliProtoka("UspesnoSnimljenoNaClaud");
	}

	private void PosaljiKontroliProtoka(string poruka)
	{
		// When the scene has no flow controller object, the message is dropped.
		if(GameObject.Find("KontrolaProtokaKrozEkrane") != null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage(poruka);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
