/*
 * Plays a page-turning storybook on first launch and then hands control to the Komunikacija
 * object. A PlayerPrefs key marks the intro as seen, and when it is present Start goes straight to
 * activation. Each tap adds the next page to three parallel lists: page index, lerp progress and
 * blend-shape weight. Update advances these every frame, drives each page's first blend shape from
 * 0 to 100 and drops the page when it is done, so several pages can turn at once. The private
 * string methods forward settings to the Komunikacija component.
 */
using UnityEngine;
using System.Collections.Generic;

public class Intro : MonoBehaviour 
{
	public GameObject Komunikacija;
    public GameObject tapToContinueText;
	public Transform[] straniceSaBS;

	private bool mozeDalje,
                 introAktivan,
				 okreceStranicu;
	private float tt,
				  currentblendShapeW;

    public AudioSource okretanjeLista;

	/// <summary>
	/// These three lists stay aligned by position; DodajStranicuZaOkretanje and
	/// IzbaciStranicuZaOkretanjeIzListe always add or remove at the same index in all three.
	/// </summary>
	private List<float> lerpVrednosti = new List<float>();
	private List<float> vrednostiBSova = new List<float>();
	private List<int> indeksiAktivnihStranica = new List<int>();
	private int dodatoStranica,
				izbacenoStranica;

	/// <summary>
	/// Progress gains this much per second, so at 1 a page takes about one second to turn.
	/// </summary>
	private float brzinaOkretanja = 1;

    private bool pozvanUpaliIgru;

    private string stringUpaliIgru = string.Empty;

	void Start()
	{
		if(PlayerPrefs.HasKey("odgledaoIntro"))
		{
			AktivirajKomunikaciju();
		}
		else
		{
			for(int i = 0; i < straniceSaBS.Length; i++)
			{
				SetujBSStranice(i, 0);
			}

			introAktivan = true;
		
			// The first child is shown only when the intro actually plays.
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	void ZavrsenIntro()
	{
		// Only the key's presence is checked elsewhere, not its value.
		PlayerPrefs.SetString("odgledaoIntro", "aaa");

        tapToContinueText.SetActive(true);
    }

	void DodajStranicuZaOkretanje(int indexStranice)
	{
		dodatoStranica++;

		indeksiAktivnihStranica.Add(indexStranice);
		lerpVrednosti.Add(0);
		vrednostiBSova.Add(0);
	}
	
	void IzbaciStranicuZaOkretanjeIzListe(int indexStranice)
	{
		izbacenoStranica++;

		// The lookup is by value, so the argument is a page index, not a list position.
		int ind = indeksiAktivnihStranica.IndexOf(indexStranice);

		indeksiAktivnihStranica.RemoveAt(ind);
		lerpVrednosti.RemoveAt(ind);
		vrednostiBSova.RemoveAt(ind);

	}

    bool JelPraznaLista()
    {
        if(indeksiAktivnihStranica.Count > 0)
        {
            return false;
        }

        return true;
    }
	
	void Update()
	{
        if (Input.GetMouseButtonDown(0) && mozeDalje && introAktivan)
        {
            AktivirajKomunikaciju();
        }

        // dodatoStranica is also the next page's index, so pages turn in array order and taps
        // after the last page add nothing.
        if (Input.GetMouseButtonUp(0) && dodatoStranica < straniceSaBS.Length)
		{
			DodajStranicuZaOkretanje(dodatoStranica);
			okreceStranicu = true;

            okretanjeLista.Play();

		}
		
		if(okreceStranicu)
		{
			for(int i = 0; i < indeksiAktivnihStranica.Count; i++)
			{
				// The weight is taken before the step, so it lags progress by one frame; at
				// progress 0.5 the page shows weight 50 while progress moves on.
				vrednostiBSova[i] = Mathf.Lerp(0f, 100f, lerpVrednosti[i]);
				lerpVrednosti[i] += brzinaOkretanja * Time.deltaTime;

				if(lerpVrednosti[i] > 1)
				{
					SetujBSStranice(indeksiAktivnihStranica[i], 100);
					IzbaciStranicuZaOkretanjeIzListe(indeksiAktivnihStranica[i]);
					i--;

					// With five pages this fires when the fourth page finishes (with one page, when
					// it finishes): the intro is marked seen and Komunikacija is activated, which
					// also switches this object off.
					if(izbacenoStranica == Mathf.Max(1, straniceSaBS.Length - 1))
					{
						mozeDalje = true;

						PlayerPrefs.SetString("odgledaoIntro", "aaa");
                        AktivirajKomunikaciju();
                    }
				}
                
				
				else
				{
					SetujBSStranice(indeksiAktivnihStranica[i], vrednostiBSova[i]);
				}
			}
		}
	}

	public void SetujBSStranice(int index, float vrednost)
	{
		SetujBSNaVrednost(straniceSaBS[index], vrednost);
	}
	
	public void SetujBSNaVrednost(Transform t, float vrednost)
	{
		t.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, vrednost);
	}
	
	public float GetBSStranice(int index)
	{
		return GetBSTransforma(straniceSaBS[index]);
	}
	
	public float GetBSTransforma(Transform t)
	{
		return t.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(0);
	}

    private void AktivirajKomunikaciju()
    {
        Debug.Log("Intro : AktivirajKomunikaciju a pozvanupaliigru : " + pozvanUpaliIgru);

        // Activating Komunikacija and then disabling this object ends the intro, and Update stops
        // running.
        Komunikacija.SetActive(true);

        this.gameObject.SetActive(false);
    }

    private void PodesiRatePodesavanja(string s)
    {
        Komunikacija.GetComponent<Komunikacija>().PodesiRatePodesavanja(s);
    }

    private void PrikaziMic(string s)
    {
        Komunikacija.GetComponent<Komunikacija>().PrikaziMic(s);
    }

    private void PodesiJezik(string s)
    {
        Komunikacija.GetComponent<Komunikacija>().PodesiJezik(s);
    }

    /// <summary>
    /// Only records the request and its string; the flag appears only in the log line of
    /// AktivirajKomunikaciju.
    /// </summary>
    private void UpaliIgru(string s)
    {
        Debug.Log("Intro : UpaliIgru : " +s);
        pozvanUpaliIgru = true;
        stringUpaliIgru = s;
    }

    private void PrikaziMicGlavnaScena(string s)
    {
        Komunikacija.GetComponent<Komunikacija>().PrikaziMicGlavnaScena(s);
    }
    
}
