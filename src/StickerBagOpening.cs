/*
 * Runs the pack-opening screen. On enable it picks the pack artwork by consuming one bought pack,
 * hides every sticker object and slot, and allows a tap after two seconds. The first mouse release
 * then cuts the pack, has StickersMain fill the album and starts the reveal. The reveal shows each
 * newest sticker and its slot, numbers their animators and then turns on the close collider and
 * tap prompt.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;


public class StickerBagOpening : MonoBehaviour {
	public Transform StickersGotInABagParent;
	public Transform StickersMain;
    public GameObject[] stickerPositions;
    public GameObject mainInterface;
    public Animator kartaCelaAnim;
    public Animator kartaSaMakazeAnim;
    public GameObject kolajderZaClose;
    public GameObject efekatPar;
    public GameObject pagesGame;
    public Material kesicaMat;
    public GameObject rukaOtvaranje;
    /// <summary>
    /// This flag gates Update, so a release opens the pack only once per enable and never before
    /// the two-second delay.
    /// </summary>
    private bool mozeOtvaranje=false;
    public GameObject tapAnywhereObject;

    private void PodesiMaterijalKesice()
    {
        int plava_purpurna_zlatna = 0; //0-plava,1-pupurna,2-zlatna
        int brstiker_kesi_shop = PlayerPrefs.GetInt("brojKesicaIzShopa", 0);
        int brstiker_kesi_shop_purpurne = PlayerPrefs.GetInt("brojKesicaIzShopaPurple", 0);
        int brstiker_kesi_shop_zlatne = PlayerPrefs.GetInt("brojKesicaIzShopaGold", 0);

        // Blue packs are not stored on their own; they are the total minus purple and gold. For
        // example, a total of 5 with purple 2 and gold 1 gives blue 2.
        int brstiker_kesi_shop_plave=brstiker_kesi_shop - (brstiker_kesi_shop_purpurne + brstiker_kesi_shop_zlatne);

        Debug.Log("Plave: "+ brstiker_kesi_shop_plave);
        Debug.Log("Purpple: " + brstiker_kesi_shop_purpurne);
        Debug.Log("Gold: " + brstiker_kesi_shop_zlatne);
        // Blue is used first, then purple, then gold, and the total always drops by one. With a
        // total of 3, purple 2 and gold 1, blue is 0, so purple is used and the counts become
        // total 2, purple 1 and gold 1.
        if (brstiker_kesi_shop>0)
        {
            if (brstiker_kesi_shop_plave > 0)//od plave 
            {
                plava_purpurna_zlatna = 0;
            }
            else if (brstiker_kesi_shop_purpurne > 0)//onda od purpurne
            {
                plava_purpurna_zlatna = 1;
                brstiker_kesi_shop_purpurne--;
                PlayerPrefs.SetInt("brojKesicaIzShopaPurple", brstiker_kesi_shop_purpurne);
            }
            else if (brstiker_kesi_shop_zlatne > 0)//onda od zlatne
            {
                plava_purpurna_zlatna = 2;
                brstiker_kesi_shop_zlatne--;
                PlayerPrefs.SetInt("brojKesicaIzShopaGold", brstiker_kesi_shop_zlatne);
            }
            brstiker_kesi_shop--;
            PlayerPrefs.SetInt("brojKesicaIzShopa", brstiker_kesi_shop);
        }
        else
        {
            plava_purpurna_zlatna = 0;//obicna 

        }
       
        kesicaMat.mainTexture = Resources.Load("Kesice/" + (plava_purpurna_zlatna)) as Texture2D;
    }

	void OnEnable(){
        PodesiMaterijalKesice();
		for (int i = 0; i < StickersGotInABagParent.childCount; i++) {
			StickersGotInABagParent.GetChild(i).gameObject.SetActive(false);
		}
		for (int i=0;i<stickerPositions.Length;i++){
            stickerPositions[i].SetActive(false);
		}
        pagesGame.SetActive(false);
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(5,0.2f);

        // Opening is held back for two seconds. OnDisable cancels this call, so a disable within
        // the delay leaves opening off.
        Invoke("OmoguciOtvaranje", 2f);
    }

    void OnDisable()
    {
        efekatPar.SetActive(false);
        pagesGame.SetActive(true);
        CancelInvoke("OmoguciOtvaranje");
        kolajderZaClose.SetActive(false);
        tapAnywhereObject.SetActive(false);
        mozeOtvaranje = false;
    }

    public void OmoguciOtvaranje()
    {
        // Only the key's presence is checked, so the hand hint shows only on the first opening
        // ever.
        if (!PlayerPrefs.HasKey("PrikazaoRukuOtvaranje"))
        {
            rukaOtvaranje.SetActive(true);
            PlayerPrefs.SetString("PrikazaoRukuOtvaranje", "aaa");
        }
        mozeOtvaranje = true;
    }

    public void OpenStickersBag(){
        KontrolaZvuka.kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(7, 1f);
        kartaSaMakazeAnim.SetTrigger("Odseci");
        rukaOtvaranje.SetActive(false);
		// The album is initialised before the reveal because the reveal reads each sticker's
		// newestSticker flag.
		StickersMain.GetComponent<StickersMain>().InitializeAlbum(true);
        PlayAnimationsInGotInATrade();

    }

    public void PlayAnimationsInGotInATrade(){
        // Both coroutines were started by name, so they can be stopped by name. This keeps a
        // repeated call from running two reveals at once.
        StopCoroutine("AnimationsInGotInATrade");
        StopCoroutine("TurnOnPositions");
        StartCoroutine("AnimationsInGotInATrade");
    }
    IEnumerator TurnOnPositions()
    {
        yield return new WaitForSeconds(0.5f);
        // This assumes stickerPositions holds at least four slots.
        stickerPositions[0].SetActive(true);
        stickerPositions[1].SetActive(true);
        stickerPositions[2].SetActive(true);
        stickerPositions[3].SetActive(true);
        yield return null;
    }
    IEnumerator AnimationsInGotInATrade()
    {
        kartaCelaAnim.SetTrigger("otvaraSe");
        yield return new WaitForSeconds(1.5f);
        kartaCelaAnim.SetTrigger("odlaziBre");
        efekatPar.SetActive(true);
        int counterPositions = 0;

        // Child i of StickersGotInABagParent belongs to sticker i of the list, so the child count
        // must be at least the list length.
        for (int i = 0; i < StickersMain.GetComponent<StickersMain>().StickersList.Count; i++)
        {
            if (StickersMain.GetComponent<StickersMain>().StickersList[i].newestSticker)
            {
                bool useAppearParticles = false;
                // The marker key is written the first time a sticker comes out of a pack, so
                // appear particles play only on that first time.
                if (!PlayerPrefs.HasKey("StickerPlaced" + i))
                {
                    useAppearParticles = true;
                    PlayerPrefs.SetString("StickerPlaced" + i, "aaa");
                }
                stickerPositions[counterPositions].GetComponent<OpenedStickerPositions>().SetPosition(StickersMain.GetComponent<StickersMain>().StickersList[i].Type, StickersMain.GetComponent<StickersMain>().StickersList[i].StickerName, useAppearParticles);
                // Slots are filled in list order, one per newest sticker, so there must be at
                // least as many slots as newest stickers in a pack.
                counterPositions++;
                StickersGotInABagParent.GetChild(i).gameObject.SetActive(true);
                StickersGotInABagParent.GetChild(i).transform.localPosition = new Vector3(0f, -0.1f, -3f);
            }
            else
            {
                StickersGotInABagParent.GetChild(i).gameObject.SetActive(false);
            }
        }
        for (int i = StickersMain.GetComponent<StickersMain>().StickersList.Count; i < StickersGotInABagParent.childCount; i++)
        {
            StickersGotInABagParent.GetChild(i).gameObject.SetActive(false);

        }

        // Active children get 1, 2, 3 and so on in child order; for example, if only children 2
        // and 5 are active, they get 1 and 2.
        int paramValue = 1;
        for (int i = 0; i < StickersGotInABagParent.childCount; i++)
        {
                    if (StickersGotInABagParent.GetChild(i).gameObject.activeInHierarchy)
            {
                StickersGotInABagParent.GetChild(i).GetComponent<Animator>().SetInteger("param", paramValue);
                paramValue++;
            }
        }
        tapAnywhereObject.SetActive(true);
        kolajderZaClose.SetActive(true);
        StartCoroutine("TurnOnPositions");
        yield return null;
    }

    void Start()
    {
    }

    void Update(){
        if(Input.GetMouseButtonUp(0) && mozeOtvaranje==true)
        {
            mozeOtvaranje = false;
            OpenStickersBag();

        }
    }

    public void PodesiStickereIzKesice()
    {
        GameObject skripta = GameObject.Find("Script");
        if (skripta.GetComponent<StickersMain>()!=null)
        {
            StickersMain stikersMain = skripta.GetComponent<StickersMain>();
            for (int i = 0; i < StickersGotInABagParent.childCount; i++)
            {
                // Only children with more than one child are touched. Their first child's sprite
                // takes the sticker image at the same index, or null past the end of the list.
                if (StickersGotInABagParent.GetChild(i).childCount > 1)
                {

                    if (i < stikersMain.StickersList.Count)
                    {
                        StickersGotInABagParent.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = stikersMain.StickersList[i].stickerImage;

                    }
                    else
                    {
                        StickersGotInABagParent.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = null;

                    }

                }
            }
        }
    }

}
