/*
 * Keeps the avatar's needs as whole numbers: four room energies plus body and teeth cleanliness.
 * Awake loads them from PlayerPrefs and applies the time passed since the last save through the
 * same decay step that Update runs every frame. OnDisable, pausing and quitting save them again
 * with an exit timestamp. Each frame, Update adds petting energy, decays the values, refreshes the
 * Konstante need flags and redraws the room buttons. Energy gained through care, and sleep gained
 * in bed, also becomes level points through LevelKontroler.
 */
using UnityEngine;
using System;

public class KontrolaEnergija : MonoBehaviour {

	// Kad je igrac ugasio igru, sobe u OnDisable ne diraju nista
	public static bool ubioIgru = false;

	// Objekti sa LevelKontroler, SpavacaSoba i KontrolaNotifikacija, na sceni pranja zuba ih nema
	public LevelKontroler levelKontroler;
	public GameObject spavacaSoba;
	public KontrolaNotifikacija kontrolaNotifikacija;

	// Dugmici soba pokazuju energiju: 0 dnevna, 1 kuhinja, 2 kupatilo, 3 spavaca
	public DugmeSoba[] dugmiciSoba;

	// Efekti na avataru posle potiona: 0 hungry, 1 baby, 2 adult
	public GameObject[] efektiPotiona;

	// Na koliko sekundi padne jedan poen energije
	private int sekundeSmanjenjeDnevna = 180;
	private int sekundeSmanjenjeKuhinja = 150;
	private int sekundeSmanjenjeKupatilo = 120;
	private int sekundeSmanjenjeSpavaca = 360;
	private int sekundeSmanjenjeZubi = 3600;

	// Koliko poena dnevne energije donese svaka sekunda mazenja
	private int energijaMazenja = 5;

	private int energijaDnevna;
	private int energijaKuhinja;
	private int energijaKupatilo;
	private int energijaSpavaca;
	private int trenutnaVrednostCistoce;
	private int trenutnaVrednostCistoceZuba; // od 0 do 35 kao u KontrolaPranjaZuba

	private float brojacDnevna;
	private float brojacKuhinja;
	private float brojacKupatilo;
	private float brojacCistoce;
	private float brojacZubi;
	private float brojacUmora;
	private float brojacSpavanja; // sekunde do sledeceg poena dok spava
	private float brojacMazenja;

	private bool pereSe;
	private bool pauziran;

	void Awake () {
		// A static field keeps its value across scene loads, so it is cleared here for each new
		// scene.
		ubioIgru = false;

		UcitajEnergije ();

		if (levelKontroler != null) {
			// This runs before ProtekloVremeOdIzlaza, which can call PovecajPoene on the same
			// LevelKontroler for sleep gained while the game was closed.
			levelKontroler.UcitajNaAwakeIzEnergijaKontrolera ();
		}

		ProtekloVremeOdIzlaza ();
		PlayerPrefs.SetString ("VremeUlazaNotifikacije", DateTime.Now.ToBinary ().ToString ());
		ProveriEnergijuKupatilo ();
	}

	void OnDisable () {
		SacuvajEnergijeIvremeIzlaz ();
	}

	void OnApplicationPause (bool pauza) {
		// Pausing saves and schedules notifications. Resuming applies the away time only after a
		// pause was recorded, so an unpause with no prior pause does not count the time a second
		// time.
		if (pauza) {
			pauziran = true;
			SacuvajEnergijeIvremeIzlaz ();
			ZakaziNotifikacije ();
		} else if (pauziran) {
			pauziran = false;
			ProtekloVremeOdIzlaza ();
			PlayerPrefs.SetString ("VremeUlazaNotifikacije", DateTime.Now.ToBinary ().ToString ());
			ProveriEnergijuKupatilo ();
		}
	}

	void Update () {
		// Frame times add up in brojacMazenja, and each whole second gives energijaMazenja points.
		// For example, 2.3 s of petting gives 10 points, with 0.3 s carried over.
		if (Konstante.mazisAvatara && energijaDnevna < 100) {
			brojacMazenja += Time.deltaTime;
			if (brojacMazenja >= 1f) {
				brojacMazenja -= 1f;
				DodajEnergijuDnevna (energijaMazenja);
			}
		}

		// Tus tece samo dok ga prst drzi: pusten pre nego sto je opran (PranjeStao) vise ne pere
		pereSe = pereSe && Input.GetMouseButton (0);

		// These snapshots are taken before the decay, so the bathroom flags are recomputed only on
		// frames where one of these two values changed.
		int kupatilo = energijaKupatilo;
		int cistoca = trenutnaVrednostCistoce;

		ProtekloVreme (Time.deltaTime, Konstante.spavaAvatar);

		if (kupatilo != energijaKupatilo || cistoca != trenutnaVrednostCistoce) {
			ProveriEnergijuKupatilo ();
		}

		// While this holds, the message is sent on every frame until Konstante.spavaAvatar is
		// cleared.
		if (Konstante.spavaAvatar && energijaSpavaca >= 100 && spavacaSoba != null) {
			spavacaSoba.SendMessage ("ProbudiAvataraKadJeEnergijaPuna");
		}

		// Each need flag turns on below 20 out of 100.
		Konstante.smorenJe = energijaDnevna < 20;
		Konstante.gladanJe = energijaKuhinja < 20;
		Konstante.umoranJe = energijaSpavaca < 20;

		PrikaziEnergije ();
	}

	private void UcitajEnergije () {
		energijaDnevna = PlayerPrefs.GetInt ("EnergijaSobaIgra", 100);
		energijaKuhinja = PlayerPrefs.GetInt ("EnergijaSobaKuhinja", 100);
		energijaKupatilo = PlayerPrefs.GetInt ("EnergijaSobaKupatilo", 100);
		energijaSpavaca = PlayerPrefs.GetInt ("EnergijaSobaSpavaca", 100);
		trenutnaVrednostCistoce = PlayerPrefs.GetInt ("trenutnaVrednostCistoce", 100);
		trenutnaVrednostCistoceZuba = PlayerPrefs.GetInt ("trenutnaVrednostCistoceZuba", 35);
	}

	public void SacuvajEnergijeIvremeIzlaz () {
		PlayerPrefs.SetInt ("EnergijaSobaIgra", energijaDnevna);
		PlayerPrefs.SetInt ("EnergijaSobaKuhinja", energijaKuhinja);
		PlayerPrefs.SetInt ("EnergijaSobaKupatilo", energijaKupatilo);
		PlayerPrefs.SetInt ("EnergijaSobaSpavaca", energijaSpavaca);
		PlayerPrefs.SetInt ("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
		PlayerPrefs.SetInt ("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
		PlayerPrefs.SetString ("StaroVremeIzlaz", DateTime.Now.ToBinary ().ToString ());
		PlayerPrefs.Save ();
	}

	// Yes na dijalogu za izlaz ili Back na dijalogu spavanja: sacuva energije, zakaze notifikacije i gasi igru
	public void IzlaziIzIgreSigurno () {
		ubioIgru = true;
		SacuvajEnergijeIvremeIzlaz ();
		ZakaziNotifikacije ();
		Application.Quit ();
	}

	private void ZakaziNotifikacije () {
		if (kontrolaNotifikacija != null) {
			kontrolaNotifikacija.ZakaziSveNotifikacije ();
		}
	}

	// Energije padaju i dok igrac nije u igri, od vremena izlaza
	private void ProtekloVremeOdIzlaza () {
		// A missing key defaults to now, so on the first run no time has passed. A zero or
		// negative difference, such as after the clock moved back, applies nothing.
		long temp = Convert.ToInt64 (PlayerPrefs.GetString ("StaroVremeIzlaz", DateTime.Now.ToBinary ().ToString ()));
		TimeSpan razlika = DateTime.Now.Subtract (DateTime.FromBinary (temp));
		if (razlika.TotalSeconds > 0) {
			// The avatar counts as sleeping only when OstavljenDaSpava is exactly "da"; a missing
			// key or any other value uses the awake decay.
			ProtekloVreme ((float)razlika.TotalSeconds, PlayerPrefs.GetString ("OstavljenDaSpava") == "da");
		}
	}

	/// <summary>
	/// Both the away time and each frame's time pass through here. Body cleanliness loses a point
	/// every 240 s (twice the bathroom interval) and stops decaying while pereSe is set.
	/// </summary>
	private void ProtekloVreme (float sekunde, bool spava) {
		energijaDnevna = Smanji (energijaDnevna, ref brojacDnevna, sekunde, sekundeSmanjenjeDnevna);
		energijaKuhinja = Smanji (energijaKuhinja, ref brojacKuhinja, sekunde, sekundeSmanjenjeKuhinja);
		energijaKupatilo = Smanji (energijaKupatilo, ref brojacKupatilo, sekunde, sekundeSmanjenjeKupatilo);
		trenutnaVrednostCistoceZuba = Smanji (trenutnaVrednostCistoceZuba, ref brojacZubi, sekunde, sekundeSmanjenjeZubi);
		if (!pereSe) {
			trenutnaVrednostCistoce = Smanji (trenutnaVrednostCistoce, ref brojacCistoce, sekunde, sekundeSmanjenjeKupatilo * 2);
		}

		if (spava) {
			// Dok spava energija spavanja raste za poen na svakih konacnoVremePovecanjaSpavanja sekundi
			if (energijaSpavaca < 100) {
				brojacSpavanja += sekunde;
				// Only whole intervals become points, and the remainder stays in brojacSpavanja.
				// The gain is capped at what is missing: at 98 energy with 5 whole intervals, only
				// 2 points are added and given.
				int poeni = (int)(brojacSpavanja / Konstante.konacnoVremePovecanjaSpavanja);
				brojacSpavanja -= poeni * Konstante.konacnoVremePovecanjaSpavanja;
				poeni = Mathf.Min (poeni, 100 - energijaSpavaca);
				energijaSpavaca += poeni;
				DodajPoene (poeni);
			}
		} else {
			// While awake, sleep energy drops one point per 360 s, using its own counter
			// brojacUmora rather than brojacSpavanja.
			energijaSpavaca = Smanji (energijaSpavaca, ref brojacUmora, sekunde, sekundeSmanjenjeSpavaca);
		}
	}

	/// <summary>
	/// Smanji adds the elapsed seconds to the counter, takes off whole points and keeps the
	/// remainder. For example, a counter at 100 plus 70 s with 150 s per point gives 1 point and
	/// leaves 20. Three hours away at 180 s per point costs 60 points.
	/// </summary>
	private int Smanji (int energija, ref float brojac, float sekunde, int sekundePoPoenu) {
		brojac += sekunde;
		int poeni = (int)(brojac / sekundePoPoenu);
		brojac -= poeni * sekundePoPoenu;
		return Mathf.Clamp (energija - poeni, 0, 100);
	}

	/// <summary>
	/// Zero and negative amounts are ignored, so only gains reach the level.
	/// </summary>
	private void DodajPoene (int poeni) {
		if (poeni > 0 && levelKontroler != null) {
			levelKontroler.PovecajPoene (poeni);
		}
	}

	private void PrikaziEnergije () {
		// Only four energies are built here, so dugmiciSoba may hold at most four buttons.
		int[] energije = { energijaDnevna, energijaKuhinja, energijaKupatilo, energijaSpavaca };
		for (int i = 0; i < dugmiciSoba.Length; i++) {
			dugmiciSoba [i].PodesiProgress (energije [i]);
		}
	}

	public void ProveriEnergijuKupatilo () {
		// Teeth count out of 35, so 20 here is a lower share than the same threshold used for the
		// rooms.
		Konstante.pishkiMuSe = energijaKupatilo < 20;
		Konstante.prljavJe = trenutnaVrednostCistoce < 10;
		Konstante.prljaviZubi = trenutnaVrednostCistoceZuba < 20;
	}

	#region Vrati
	public int VratiEnergijuDnevna () {
		return energijaDnevna;
	}

	public int VratiEnergijuKuhinja () {
		return energijaKuhinja;
	}

	public int VratiEnergijuKupatilo () {
		return energijaKupatilo;
	}

	public float VratiEnergijuSpavaca () {
		return energijaSpavaca;
	}

	public int VratiEnergijuCistoce () {
		return trenutnaVrednostCistoce;
	}

	public int VratiEnergijuCistoceZuba () {
		return trenutnaVrednostCistoceZuba;
	}

	public int VratiSekundeSmanjenjeDnevna () {
		return sekundeSmanjenjeDnevna;
	}

	public int VratiSekundeSmanjenjeKuhinja () {
		return sekundeSmanjenjeKuhinja;
	}

	public int VratiSekundeSmanjenjeKupatilo () {
		return sekundeSmanjenjeKupatilo;
	}

	public int VratiSekundeSmanjenjeSpavaca () {
		return sekundeSmanjenjeSpavaca;
	}

	public int VratiSekundePovecanjeSpavaca () {
		return Konstante.konacnoVremePovecanjaSpavanja;
	}
	#endregion

	#region Dodaj i Smanji
	// Energija koju donese briga o avataru ide i u poene za level
	public void DodajEnergijuDnevna (int energija) {
		energijaDnevna = Mathf.Clamp (energijaDnevna + energija, 0, 100);
		DodajPoene (energija);
	}

	public void DodajEnergijuKuhinja (int energija) {
		energijaKuhinja = Mathf.Clamp (energijaKuhinja + energija, 0, 100);
		DodajPoene (energija);
	}

	public void SmanjiEnergijuKupatilo (int energija) {
		energijaKupatilo = Mathf.Clamp (energijaKupatilo - energija, 0, 100);
	}

	public void SmanjiEnergijuCistoce (int energija) {
		trenutnaVrednostCistoce = Mathf.Clamp (trenutnaVrednostCistoce - energija, 0, 100);
	}

	public void SmanjiEnergijuCistoceZuba (int energija) {
		trenutnaVrednostCistoceZuba = Mathf.Clamp (trenutnaVrednostCistoceZuba - energija, 0, 35);
	}

	// Pranje zuba je posebna scena, pa se vrednost odmah upisuje
	public void PodesiVrednostCistoceZuba (int vrednost) {
		trenutnaVrednostCistoceZuba = vrednost;
		PlayerPrefs.SetInt ("trenutnaVrednostCistoceZuba", vrednost);
	}

	public void Pishkio (bool malaNuzda) {
		// The points equal the energy that was missing, taken before the refill; at 35, the avatar
		// gets 65 points.
		DodajPoene (100 - energijaKupatilo);
		energijaKupatilo = 100;
		Konstante.pishkiMuSe = false;
	}

	public void KrecePranje () {
		// While set, body cleanliness stops decaying. It is cleared by Opran, or in Update once
		// the finger is lifted.
		pereSe = true;
	}

	public void Opran () {
		pereSe = false;
		// The points equal the cleanliness that was missing, computed before it is reset to 100.
		DodajPoene (100 - trenutnaVrednostCistoce);
		trenutnaVrednostCistoce = 100;
		Konstante.prljavJe = false;
	}
	#endregion

	#region Spavanje
	public float VratiVrednostBrojacaDokSpava () {
		return brojacSpavanja;
	}

	public void ResetujBrojacZaSpavanje () {
		brojacSpavanja = 0;
	}

	// Brojac ne sme da predje vreme koje je ostalo do pune energije
	public void PodesiBrojacSpavaca () {
		// Setting the counter to the full time left means the next sleeping ProtekloVreme yields
		// at least 100 minus the energy in intervals, which fills sleep energy at once.
		brojacSpavanja = (100 - energijaSpavaca) * Konstante.konacnoVremePovecanjaSpavanja;
	}
	#endregion

	#region Potioni
	public void PopioFunnyPotion () {
		energijaDnevna = 100;
	}

	public void PopioPotionEnergijaSpavanje () {
		// Clearing the counter means no leftover sleep time carries into the next sleep.
		brojacSpavanja = 0;
		energijaSpavaca = 100;
		if (spavacaSoba != null) {
			spavacaSoba.SendMessage ("ProbudiAvataraKadJeEnergijaPuna");
		}
	}

	// Hungry potion: avatar opet moze da jede
	public void PopioPotionHungry () {
		// With kitchen energy at 0, the next Update sets Konstante.gladanJe.
		energijaKuhinja = 0;
		efektiPotiona [0].SetActive (true);
	}

	public void PopioPotionBaby () {
		efektiPotiona [1].SetActive (true);
	}

	public void PopioPotionAdult () {
		efektiPotiona [2].SetActive (true);
	}

	public void UgasiSveEfekteKadIzadjeIzKuhinje () {
		// The three potion methods use efektiPotiona slots 0 to 2, so those slots must exist.
		for (int i = 0; i < efektiPotiona.Length; i++) {
			efektiPotiona [i].SetActive (false);
		}
	}
	#endregion
}
