/*
 * Plays a page-turning storybook for the ending once and hides chosen scene objects while it runs.
 * Start shows it only when the trebaDaGledaOutro key exists and odgledaoOutro is absent. Enabling
 * the first child triggers OutroChild, which calls SrediOutro to hide whatever in
 * zaGasenjeNaPocetku is active. Taps queue pages into parallel lists, as in Intro. When the object
 * is disabled, the hidden objects are restored and LevelKontroler is allowed to raise the level
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

public class Outro : MonoBehaviour 
{
	public GameObject tapToContinueText;
	public GameObject[] zaGasenjeNaPocetku;
	public LevelKontroler lvlKontroler;
	public Transform[] straniceSaBS;

	private bool mozeDalje,
	introAktivan,
	okreceStranicu;
	private float tt,
	currentblendShapeW;
	public KontrolaZvuka kojiZvuk;

	private List<float> lerpVrednosti = new List<float>();
	private List<float> vrednostiBSova = new List<float>();
	private List<int> indeksiAktivnihStranica = new List<int>();
	private int  dodatoStranica,
	izbacenoStranica;

	private List<int> indeksiZaGasenjeNaPocetku = new List<int>();

	private float brzinaOkretanja = 1;

	public void SrediOutro()
	{
		// Only objects that were active are hidden and remembered, so OnDisable reactivates
		// exactly those and leaves already-hidden ones alone.
		indeksiZaGasenjeNaPocetku.Clear();
		
		for(int i = 0; i < zaGasenjeNaPocetku.Length; i++)
		{
			if(zaGasenjeNaPocetku[i].activeInHierarchy)
			{
				indeksiZaGasenjeNaPocetku.Add(i);
				
				zaGasenjeNaPocetku[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// This also runs when Start switches the object off without playing; the list is then empty,
	/// but OmoguciPovecanjeLevela is still called.
	/// </summary>
	void OnDisable()
	{
		for(int i = 0; i < indeksiZaGasenjeNaPocetku.Count; i++)
		{
			zaGasenjeNaPocetku[indeksiZaGasenjeNaPocetku[i]].SetActive(true);
		}

		lvlKontroler.OmoguciPovecanjeLevela();
	}
	
	void Start()
	{
		if(PlayerPrefs.HasKey("odgledaoOutro") || !PlayerPrefs.HasKey("trebaDaGledaOutro"))
		{
			this.gameObject.SetActive(false);
		}
		else
		{
            // Deleting the request key means each request plays the outro at most once, even if it
            // is not finished.
            PlayerPrefs.DeleteKey("trebaDaGledaOutro");
			for(int i = 0; i < straniceSaBS.Length; i++)
			{
				SetujBSStranice(i, 0);
			}
			
			introAktivan = true;
			
			this.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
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
		if(Input.GetMouseButtonDown(0) && mozeDalje && introAktivan)
		{
            // The tap that ends the outro disables this object, which triggers the restoration in
            // OnDisable.
            this.gameObject.SetActive(false);
		}
		
		if(Input.GetMouseButtonUp(0) && dodatoStranica < straniceSaBS.Length)
		{
			DodajStranicuZaOkretanje(dodatoStranica);
			okreceStranicu = true;

			kojiZvuk.PustiZvukInterface(142);

		}
		
		if(okreceStranicu)
		{
			for(int i = 0; i < indeksiAktivnihStranica.Count; i++)
			{
				vrednostiBSova[i] = Mathf.Lerp(0f, 100f, lerpVrednosti[i]);
				lerpVrednosti[i] += brzinaOkretanja * Time.deltaTime;



				if(lerpVrednosti[i] > 1)
				{
					SetujBSStranice(indeksiAktivnihStranica[i], 100);
					IzbaciStranicuZaOkretanjeIzListe(indeksiAktivnihStranica[i]);
					i--;
					
					// Finishing is only marked here, and the player must tap again to leave; with
					// N pages this happens once N−1 pages have finished (with one page, once it has).
					if(izbacenoStranica == Mathf.Max(1, straniceSaBS.Length - 1))
					{
						PlayerPrefs.SetString("odgledaoOutro", "aaa");
						mozeDalje = true;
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
}
