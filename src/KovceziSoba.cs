/*
 * Opens a bought chest. OnEnable grants stickers, coins and items for the chest whose static flag
 * is set, shows that chest and reveals the first card after 0.4 seconds. Each later mouse release
 * hides the current card and shows the next one half a second later, taken from the matching
 * slicice array by how many cards have been shown. Once no cards remain, the next release opens
 * the premium shop through kontrolaProtoka and deactivates this screen. mozeKlik blocks input
 * while a card swaps, and otvorioKovceg chooses between the first-open animation and the repeat
 * one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KovceziSoba : MonoBehaviour {

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kontrolaZvuka;
    public Camera HudCamera;
    private string rez2dKamera;

    public Animator kartaAnim;
    public Animator kovceg1Anim;
    public Animator kovceg2Anim;
    public Animator kovceg3Anim;
    private Animator stvarniKovcegAnim;
    private bool otvorioKovceg;

    private bool kartaPrikazana;
    /// <summary>
    /// Set before this screen is enabled. OnEnable and PrikaziSliku test the flags in the order 1,
    /// 2, 3, so the first true flag decides the chest.
    /// </summary>
    public static bool kupioKovceg1 = false;
    public static bool kupioKovceg2 = false;
    public static bool kupioKovceg3 = false;

    public TextMesh ostaloKarataText1;
    public TextMesh ostaloKarataText2;
    public TextMesh ostaloKarataText3;

    public GameObject kovceg1;
    public GameObject kovceg2;
    public GameObject kovceg3;

    public CoinsKontroler coinsController;
    public ItemsControllScript itemsControl;

    public GameObject modelHolder;
    public GameObject otherItemsHolder;
    public UnityEngine.UI.Text imeElementa;

    [System.Serializable]
    public class JednaSlicicaUKarti
    {
        public string ime;
        public int categoryIndex;
        public int elementIndex;
        public int idexZaOstalo;
        public bool deoOdece = true;
    }

    /// <summary>
    /// Each array needs at least as many entries as its chest has cards (4, 8 and 17), because
    /// every index from 0 to that count minus one is read.
    /// </summary>
    public JednaSlicicaUKarti[] sliciceKovceg1;
    public JednaSlicicaUKarti[] sliciceKovceg2;
    public JednaSlicicaUKarti[] sliciceKovceg3;

    public DressCharacter dressCharacterSlicice;

    public Animator modelAnim;

    /// <summary>
    /// ostaloKarata counts the cards not yet shown and ukupanBrojKarata is the chest's total; their
    /// difference is the index of the next card.
    /// </summary>
    int ostaloKarata = 20;
    int ukupanBrojKarata = 20;

    bool mozeKlik = true;
    // Use this for initialization

    
    void OnEnable(){
        // The grants run on every enable, so each time the screen opens with a flag still set,
        // they are given again. Chest 1 passes 5 and 600, chest 2 passes 10 and 1200, and chest 3
        // passes 15 and 1800.
        if(kupioKovceg1)
        {
            kontrolaProtoka.DodajKesicuStikera(5);
            coinsController.PovecajBrojKoina(600);
            itemsControl.UnlockBoughtItems(Konstante.DayType.Chest1);
            kovceg1.SetActive(true);
            kovceg2.SetActive(false);
            kovceg3.SetActive(false);
            stvarniKovcegAnim = kovceg1Anim;
            ostaloKarata = 4;
            ukupanBrojKarata = 4;
        }
        else if(kupioKovceg2)
        {
            kontrolaProtoka.DodajKesicuStikera(10);
            coinsController.PovecajBrojKoina(1200);
            itemsControl.UnlockBoughtItems(Konstante.DayType.Chest2);
            kovceg1.SetActive(false);
            kovceg2.SetActive(true);
            kovceg3.SetActive(false);
            stvarniKovcegAnim = kovceg2Anim;
            ostaloKarata = 8;
            ukupanBrojKarata = 8;
        }
        else if(kupioKovceg3)
        {
            kontrolaProtoka.DodajKesicuStikera(15);
            coinsController.PovecajBrojKoina(1800);
            itemsControl.UnlockBoughtItems(Konstante.DayType.Chest3);
            kovceg1.SetActive(false);
            kovceg2.SetActive(false);
            kovceg3.SetActive(true);
            stvarniKovcegAnim = kovceg3Anim;
            ostaloKarata = 17;
            ukupanBrojKarata = 17;
        }
        // Activates the parent of the animator chosen above, which is only assigned when one of
        // the three flags is set.
        stvarniKovcegAnim.transform.parent.gameObject.SetActive(true);
        // The delay lets the chest appear before the first card is drawn.
        Invoke("PrikaziJednuKartuKovceg", 0.4f);
    }

    private void OnDisable()
    {
        // Cleared so the next opening plays the first-open animation again instead of the repeat
        // trigger.
        otvorioKovceg = false;
        mozeKlik = true;
        kontrolaZvuka.ZaustaviSveZvuke();
    }

    void PrikaziJedanObicanElement(int indexElem)
    {
        // Turns on only the child whose index matches; an index outside the child range leaves
        // every child hidden.
        for (int i = 0; i < otherItemsHolder.transform.childCount; i++)
        {
            if (i == indexElem)
            {
                otherItemsHolder.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                otherItemsHolder.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    void PrikaziSliku()
    {
        // The model is hidden and its animation set to -1 first, which clears the previous pose
        // before this card picks its view.
        modelHolder.SetActive(false);
        modelAnim.SetInteger("brojkaAnimacija", -1);

        // Not random despite its name. For chest 1, 4 total and 4 left gives index 0 for the first
        // card, and 4 total with 1 left gives index 3 for the last.
        int random = ukupanBrojKarata - ostaloKarata;
        if (kupioKovceg1)
        {
            Debug.Log("prikazi Kartu: " + sliciceKovceg1[random].ime);
            if (sliciceKovceg1[random].deoOdece)
            {
                modelHolder.SetActive(true);
                otherItemsHolder.SetActive(false);

                // Random.Range with ints excludes the upper bound, so the pose is 0 to 3.
                modelAnim.SetInteger("brojkaAnimacija", Random.Range(0, 4));
                dressCharacterSlicice.PrikaziSamoJedanElement(sliciceKovceg1[random].categoryIndex, sliciceKovceg1[random].elementIndex);
                imeElementa.text = dressCharacterSlicice.GetElementName(sliciceKovceg1[random].categoryIndex, sliciceKovceg1[random].elementIndex);
            }
            else
            {
                modelHolder.SetActive(false);
                otherItemsHolder.SetActive(true);
                Debug.Log("prikazi patern ili slicno");
                PrikaziJedanObicanElement(sliciceKovceg1[random].idexZaOstalo);
                // For non-clothing items the name comes from VratiImeJednogElementa with
                // elementIndex alone; categoryIndex is not used.
                imeElementa.text = dressCharacterSlicice.VratiImeJednogElementa(sliciceKovceg1[random].elementIndex);
            }
        }
        else if (kupioKovceg2)
        {
            Debug.Log("prikazi Kartu: " + sliciceKovceg2[random].ime);
            if (sliciceKovceg2[random].deoOdece)
            {
                modelHolder.SetActive(true);
                otherItemsHolder.SetActive(false);

                modelAnim.SetInteger("brojkaAnimacija", Random.Range(0, 4));
                dressCharacterSlicice.PrikaziSamoJedanElement(sliciceKovceg2[random].categoryIndex, sliciceKovceg2[random].elementIndex);
                imeElementa.text = dressCharacterSlicice.GetElementName(sliciceKovceg2[random].categoryIndex, sliciceKovceg2[random].elementIndex);
            }
            else
            {
                modelHolder.SetActive(false);
                otherItemsHolder.SetActive(true);
                Debug.Log("prikazi patern ili slicno");
                PrikaziJedanObicanElement(sliciceKovceg2[random].idexZaOstalo);
                imeElementa.text = dressCharacterSlicice.VratiImeJednogElementa(sliciceKovceg2[random].elementIndex);
            }
        }
        else if (kupioKovceg3)
        {
            Debug.Log("prikazi Kartu: " + sliciceKovceg3[random].ime);
            if (sliciceKovceg3[random].deoOdece)
            {
                modelHolder.SetActive(true);
                otherItemsHolder.SetActive(false);

                modelAnim.SetInteger("brojkaAnimacija", Random.Range(0, 4));
                dressCharacterSlicice.PrikaziSamoJedanElement(sliciceKovceg3[random].categoryIndex, sliciceKovceg3[random].elementIndex);
                imeElementa.text = dressCharacterSlicice.GetElementName(sliciceKovceg3[random].categoryIndex, sliciceKovceg3[random].elementIndex);

            }
            else
            {
                modelHolder.SetActive(false);
                otherItemsHolder.SetActive(true);
                Debug.Log("prikazi patern ili slicno");
                PrikaziJedanObicanElement(sliciceKovceg3[random].idexZaOstalo);
                imeElementa.text = dressCharacterSlicice.VratiImeJednogElementa(sliciceKovceg3[random].elementIndex);
            }
        }
    }

    void PrikaziJednuKartuKovceg()
    { 
        if (!otvorioKovceg)
        {
            //oktvaranje kovcega prvi put
            otvorioKovceg = true;
            // The first card opens the chest with a bool, and later cards replay the animation
            // with the PonovoPusti trigger.
            stvarniKovcegAnim.SetBool("OtvoriKovcegPrviPut", true);
        }
        else
        {
            //sledeci put skida kovceg
            stvarniKovcegAnim.SetTrigger("PonovoPusti");
        }

        //prikazi sliku
        PrikaziSliku();

        //prikazi kartu
        kartaAnim.SetBool("show", true);
        kontrolaZvuka.PustiZvukSaKasnjenjemFunkcija(7, 0.2f);
        kartaPrikazana = true;

        //umanji broj karata
        ostaloKarata--;
        ostaloKarataText1.text = ostaloKarata.ToString();
        ostaloKarataText2.text = ostaloKarata.ToString();
        ostaloKarataText3.text = ostaloKarata.ToString();
    }

    IEnumerator SkloniIPrikaziNovu()
    {
        // Input stays blocked for about one second: half a second for the old card to hide, then
        // half a second after the new one appears.
        mozeKlik = false;
        kartaAnim.SetBool("show", false);
        yield return new WaitForSeconds(0.5f);
        PrikaziJednuKartuKovceg();
        yield return new WaitForSeconds(0.5f);
        mozeKlik = true;
    }

    // Update is called once per frame
    void Update () {
        //provera esc
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // Without Chartboost, Escape leaves for the premium shop even if cards remain.
                kontrolaProtoka.UpaliShopZaPremium();
                gameObject.SetActive(false);
            }
        }

        //provera klika
        if (Input.GetMouseButtonDown(0) && mozeKlik)
        {
            //poruka od raycasta sa 2d kamere
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0)  && mozeKlik)
        {
            //poruka od raycasta sa 2d kamere
            string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);

            // With no cards left, any release leaves for the premium shop, wherever it lands.
            if (ostaloKarata == 0)
            {
                kontrolaProtoka.UpaliShopZaPremium();
                gameObject.SetActive(false);
            }
            else if (rez2dKamera != "CloseDuggme")
            {
                StartCoroutine("SkloniIPrikaziNovu");
            }
            else if (rez2dKamera == rez2dKamera1)
            {
                KlikNa2DObjekat(rez2dKamera1);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "ChestAnimDugme")
        {
            PrikaziJednuKartuKovceg();
        }
        else if (imeObjekta == "CloseDuggme")
        {
            // Deactivating the screen triggers OnDisable, which resets otvorioKovceg and stops all
            // sounds.
            kontrolaProtoka.UpaliShopZaPremium();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The name saved on press, so the matching release un-presses the same button.
    /// </summary>
    private string pom = string.Empty;
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Gives the name of the first collider within 30 units, or an empty string when nothing is
        // hit.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
