/*
 * Fills the mission buttons with missions from the shared MisijeGlavnaKontrola and draws each
 * one's name, progress and reward. Update detects taps by raycasting from HudCamera on press and
 * on release. A tap on a slot's Collect object pays that mission's reward, and PodesiMisije then
 * rebuilds the list.
 */
using UnityEngine;

/// <summary>
/// Ekran misija (objekat "KontrolaZadatakaMisija"): na dugmicima su prve misije cija nagrada jos nije pokupljena i samo
/// se one broje (aktivne u MisijeGlavnaKontrola). Ispunjena misija ("zadatak" + indeks) nudi dugme Collect; pokupljena
/// nagrada ("nagradaMisije" + indeks) pusta sledecu misiju na ekran.
/// </summary>
public class KontrolaZadataka : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one stored here.
	/// </summary>
	public static KontrolaZadataka kontrolaMisija;

	public PodesiDugmeZaMisije[] dugmiciMisija;
	public xmlParserKojiVracaTekst xmlParser;
	public CoinsKontroler kontrolaNovcica;
	public Camera HudCamera;

	/// <summary>
	/// Maps each button slot to a mission index. It starts empty, so taps before PodesiMisije match
	/// no Collect slot.
	/// </summary>
	private int[] misijeNaEkranu = new int[0];
	private string rez2dKamera;

	void Awake()
	{
		kontrolaMisija = this;
	}

	public void PodesiMisije()
	{
		MisijeGlavnaKontrola glavna = MisijeGlavnaKontrola.kontrolaMisija;
		glavna.ResetujSveMisije();

		int[] izabrane = new int[dugmiciMisija.Length];
		int brojIzabranih = 0;
		// Stops at whichever runs out first, the buttons or the missions. With three buttons and
		// missions 0 and 2 already collected, the screen shows missions 1, 3 and 4.
		for(int i = 0; i < glavna.UkupanBrojMisija() && brojIzabranih < izabrane.Length; i++)
		{
			if(!PlayerPrefs.HasKey("nagradaMisije" + i.ToString()))
			{
				glavna.PodesiAktivnuMisiju(i);
				izabrane[brojIzabranih] = i;
				brojIzabranih++;
			}
		}

		// Trimmed to the slots actually filled, so later loops skip hidden buttons.
		misijeNaEkranu = new int[brojIzabranih];
		System.Array.Copy(izabrane, misijeNaEkranu, brojIzabranih);

		for(int i = 0; i < dugmiciMisija.Length; i++)
		{
			dugmiciMisija[i].gameObject.SetActive(i < brojIzabranih);
		}

		ProveriZavrseneMisije();
	}

	public void ProveriZavrseneMisije()
	{
		for(int i = 0; i < misijeNaEkranu.Length; i++)
		{
			ElementiMisije elementi = MisijeGlavnaKontrola.kontrolaMisija.VratiElementeMisije3(misijeNaEkranu[i]);
			bool ispunjena = PlayerPrefs.HasKey("zadatak" + misijeNaEkranu[i].ToString());
			float odnos = ispunjena ? 1f : elementi.brojZavrsenihMisija / (float)elementi.brojMisijaKojeTrebaIzvrsiti;

			PodesiDugmeZaMisije dugme = dugmiciMisija[i];
			dugme.PodesiImeMisije(xmlParser.VratiMiTekstMisijeBezEntera(elementi.xmlBroj));
			dugme.PodesiLoaderBar(odnos);
			dugme.PodesiLoaderOdnosTekst(elementi.brojZavrsenihMisija + "/" + elementi.brojMisijaKojeTrebaIzvrsiti);
			dugme.PodesiNagradu(elementi.tipNagrade, elementi.brojNovcica);
			dugme.PodesiGrafiku(ispunjena);
			// The name uses the slot index, not the mission index; KlikNa2DObjekat maps it back
			// through misijeNaEkranu.
			dugme.PodesiCollectDugme("Collect" + i.ToString());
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
			string dug = RaycastFunct2DCamera(Input.mousePosition);
			// A tap counts only if the press and the release hit the same object name. Two misses
			// both give an empty string and match, but then they match no handler.
			if(rez2dKamera == dug)
			{
				KlikNa2DObjekat(dug);
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		for(int i = 0; i < misijeNaEkranu.Length; i++)
		{
			if(imeObjekta == "Collect" + i.ToString())
			{
				PokupiNagradu(misijeNaEkranu[i]);
				return;
			}
		}

		if(imeObjekta == "CloseDugmeMisije" && GameObject.Find("KontrolaProtokaKrozEkrane") != null)
		{
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrethodnuSobu");
		}
	}

	private void PokupiNagradu(int misija)
	{
		// A mission pays only when its completion key exists and its reward key does not, so a
		// second tap pays nothing.
		if(!PlayerPrefs.HasKey("zadatak" + misija.ToString()) || PlayerPrefs.HasKey("nagradaMisije" + misija.ToString()))
		{
			return;
		}
		PlayerPrefs.SetString("nagradaMisije" + misija.ToString(), "pokupljena");

		ElementiMisije elementi = MisijeGlavnaKontrola.kontrolaMisija.VratiElementeMisije3(misija);
		if(elementi.tipNagrade == MisijeGlavnaKontrola.tipNagradeZaMisije.Dijamanti)
		{
			kontrolaNovcica.PovecajBrojDijamanata(elementi.brojNovcica);
		}
		else if(elementi.tipNagrade == MisijeGlavnaKontrola.tipNagradeZaMisije.Novcici)
		{
			kontrolaNovcica.PovecajBrojKoina(elementi.brojNovcica);
		}
		else if(GameObject.Find("KontrolaProtokaKrozEkrane") != null)
		{
			// Any other reward type gives sticker packs, with brojNovcica as their count.
			GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().DodajKesicuStikera(elementi.brojNovcica);
		}

		// Rebuilding moves the next uncollected mission into the freed slot.
		PodesiMisije();
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// The ray from the HUD camera reaches at most 30 units, and the result is the name of the
		// first object it hits.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
