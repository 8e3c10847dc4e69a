/*
 * Drives the bathroom decoration screen in Unity: it reads taps through a raycast from HUDCamera,
 * turns them into category switches, left/right browsing, select/buy/unlock actions, shop jumps
 * and exit, and delegates all item data and state to logicScript (DecorKupatilo). A press is only
 * acted on when the same collider is hit on mouse down and on mouse up, with tempTransform
 * carrying the pressed button between the two frames. After each change the screen is refreshed in
 * a fixed order: element name text, new-item badges, and the state of the select button. OnEnable
 * opens on category 4 showing its active element, and OnDisable restores the 3D room's positions
 * and calls SetOnEnd then GetActiveData on logicScript, the same pair used before every screen
 * change.
 */
using UnityEngine;
using System.Collections.Generic;

public class DecorKupatiloInterfejs : MonoBehaviour
{
    /// <summary>
    /// Holds all category, element, price and unlock state; this class only reads it and forwards
    /// actions to it.
    /// </summary>
    public DecorKupatilo logicScript;
    /// <summary>
    /// The five category buttons map to category indices used throughout: btn_Lavaboi_Dugme 0,
    /// btn_Kade_Dugme 1, btn_Pod_Dugme 2, btn_Tepih_Dugme 3, btn_Zid_Dugme 4.
    /// </summary>
    public Transform btn_Zid_Dugme;
    public Transform btn_Pod_Dugme;
    public Transform btn_Tepih_Dugme;
    public Transform btn_Kade_Dugme;
    public Transform btn_Lavaboi_Dugme;
    //select buttons
    public Transform btnLeft;
    public Transform btnRight;
    public Transform btnExit;
    public Transform btnSelect;
    public Transform btnCoins;
    public Transform btnDiamonds;



    /// <summary>
    /// Carries the SliderClickerRotational (and, in ActivateColoringButtonsForCurrentElement,
    /// BojaDugmeMenjanjeBoja) component; it is always shown and hidden together with forColoring.
    /// </summary>
    public Transform coloringScript;
    public GameObject forColoring;

    /// <summary>
    /// Transform hit on the last mouse down; a mouse-up action only fires if the up raycast hits
    /// this same transform.
    /// </summary>
    Transform tempTransform;
    private Transform animatingTransform;
    bool animButtonOn = false;



    public Transform ControlFlow;
    public Transform ControlCoins;
    /// <summary>
    /// Indexed by category, matching the positions of the list returned by
    /// GetCategoryIndecesAndElementsNumberForUnseenElements, so it needs at least as many entries
    /// as that list.
    /// </summary>
    public GameObject[] newItemBadges;
    public GameObject newItemDugme;

    public KontrolaZvuka soundScript;

    public Camera HUDCamera;


    /// <summary>
    /// Used as the guard in ReturnObjects: if it is null, none of the room transforms below are
    /// restored.
    /// </summary>
    public Transform kupatiloSoba3D;
    public Transform izaKade1;
    public Transform izaKade2;
    public Transform izaKade3;
    public Transform izaKade4;
    public Transform izaKade5;
    public Transform izaKade6;
    public Transform kadeHolder;
    public Transform lavaboiHolder;

    private bool firstTime = true;

    /// <summary>
    /// One highlight object per category index 0 to 4; exactly one is active at a time, set by
    /// ButtonSetActive.
    /// </summary>
    public GameObject[] activeButtons;
    private int activeButtonIndex;
    //---------- Text Showing element name -------------
    public TextMesh ElementName;
    public TextMesh ElementNameFront;
    //---------------------------------------


    void SetObjects()
    {


    }
    /// <summary>
    /// Puts the room, the two holders and the six izaKade transforms back to hard-coded local
    /// positions before the screen is disabled; it assumes every one of those fields is assigned
    /// whenever kupatiloSoba3D is.
    /// </summary>
    void ReturnObjects()
    {
        //Povrat stvari pre nego sto se izgasi
        if (kupatiloSoba3D != null)
        {
            kadeHolder.localPosition = new Vector3(0.06655059f, 0.1045072f, -0.05639005f);
            lavaboiHolder.localPosition = new Vector3(-0.1739023f, 0.1887555f, 0.08025783f);
            kupatiloSoba3D.localPosition = new Vector3(0f, 0f, 0f);
            izaKade1.localPosition = new Vector3(0.01280605f, 0.03137028f, -0.06600873f);
            izaKade2.localPosition = new Vector3(0.00419f, 0.03589f, -0.06880891f);
            izaKade3.localPosition = new Vector3(0.0116f, 0.028323f, -0.06523873f);
            izaKade4.localPosition = new Vector3(0.01239f, 0.02965f, -0.06421366f);
            izaKade5.localPosition = new Vector3(0.01527063f, 0.03459884f, -0.08900493f);
            izaKade6.localPosition = new Vector3(0.001958576f, -0.03851067f, 0.0005f);
        }

    }
    /// <summary>
    /// Completes a purchase paid partly in diamonds: it subtracts the player's whole current coin
    /// count (Konstante.brojKoina) and Konstante.brojDijamantaZaTrade diamonds, so it relies on
    /// that diamond amount having been stored by the shortfall branch of ClickedSelectedButton. The
    /// element is then put into unlocking rather than selected state.
    /// </summary>
    public void BuyItem()
    {
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);
        logicScript.SetCurrentElementUnlockingInProgress();
        SetSelectButton(SelectButtonType.Unlocking);
    }
    /// <summary>
    /// Initial refresh order matters: badges first, then the wall category (4) is viewed at its
    /// active element index so the screen opens on what is currently placed, its highlight and
    /// coloring controls are set, and only then are the text and select button derived from that
    /// current element.
    /// </summary>
    void OnEnable()
    {
        SetObjects();
        CheckNewElements();
        logicScript.ViewElement(4, logicScript.getActiveElementIndex(4));
        ButtonSetActive(4);
        if (logicScript.ReturnIsColorableElement())
        {
            ActivateColoringButtons(4, NextOrPrev.next);
        }
        else
        {
            DeactivateColoringButtons();
        }
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();
        soundScript.ZaustaviSveZvuke();
        soundScript.PustiLoop(137);
        PaliGasiIkonice();
    }
    /// <summary>
    /// Enables or greys out the bathtub and sink category buttons; turning the BoxCollider off
    /// makes the raycast in Update miss them, and child 0 and child 1 of the first child are
    /// swapped as the enabled and disabled visuals.
    /// </summary>
    void PaliGasiIkonice()
    {
        if (Konstante.otkljucaniSviItemi)
        {
            btn_Kade_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Kade_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Kade_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
            btn_Lavaboi_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Lavaboi_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Lavaboi_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            // Without the unlock-all flag a category is only browsable when it has more than one
            // active element, e.g. a count of 1 for category 1 disables btn_Kade_Dugme; category 1
            // is bathtubs and 0 is sinks, as in ClickOnButton.
            if (logicScript.BrojAktvnihElemenata(1) > 1)
            {
                btn_Kade_Dugme.GetComponent<BoxCollider>().enabled = true;
                btn_Kade_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
                btn_Kade_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                btn_Kade_Dugme.GetComponent<BoxCollider>().enabled = false;
                btn_Kade_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(false);
                btn_Kade_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(true);
            }


            if (logicScript.BrojAktvnihElemenata(0) > 1)
            {
                btn_Lavaboi_Dugme.GetComponent<BoxCollider>().enabled = true;
                btn_Lavaboi_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
                btn_Lavaboi_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                btn_Lavaboi_Dugme.GetComponent<BoxCollider>().enabled = false;
                btn_Lavaboi_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(false);
                btn_Lavaboi_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// All badges are hidden first so a category whose unseen count dropped to zero loses its
    /// badge; then each category with a positive count shows its badge with the number.
    /// </summary>
    public void CheckNewElements()
    {
        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }
        List<int> listOfNewElementsInEachCat = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < listOfNewElementsInEachCat.Count; i++)
        {
            if (listOfNewElementsInEachCat[i] > 0)
            {
                newItemBadges[i].SetActive(true);
                // The count label is looked for on child 1 first and child 0 as a fallback, so
                // badges with either layout work; each needs at least two children for the first
                // check to run.
                if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = listOfNewElementsInEachCat[i].ToString();
                }
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = listOfNewElementsInEachCat[i].ToString();
                }


            }
        }



    }

    /// <summary>
    /// Direct coin purchase: when the price fits in Konstante.brojKoina it charges it, marks the
    /// element bought, makes it the active prop of its category and shows it as selected, closing
    /// any open dialogs; otherwise it resets via SetOnEnd and opens the not-enough-coins dialog.
    /// </summary>
    public void KupiItemSkuplje()
    {
        if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
        {
            soundScript.PustiZvukInterface(8);
            ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
            logicScript.SetCurrentElementBought();
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioDecorSobe = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveDijaloge();
        }
        else
        {
            soundScript.PustiZvukInterface(2);
            logicScript.SetOnEnd();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
        }
    }
    /// <summary>
    /// Handles a tap on the select button by checking the current element's state in a fixed
    /// priority: selectable, premium without the full game, install-game, buyable and not already
    /// unlocking, unlocking in progress, locked. Only the first matching branch runs, so reordering
    /// these checks changes which action a multi-state element gets.
    /// </summary>
    void ClickedSelectedButton()
    {
        if (logicScript.IsCurrentElementSelect())
        {
            if (logicScript.IsCurrentElementSelected())
                soundScript.PustiZvukInterface(2);
            else
                soundScript.PustiZvukInterface(0);
            // Selecting writes the choice as the category's active prop and data and flags the
            // room as changed; the selected-sound check above is done before this so it reflects
            // the state before the click.
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioDecorSobe = true;
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission78_Change_the_way_your_bathroom_looks_at_least_once, 1, 0);
            }
        }
        else if (logicScript.IsCurrentElementPremium() && Konstante.fullGame == false)
        {
            // Premium items cannot be taken here; the view is reset to the active data and
            // shopIzKupatila is set before opening the shop so the flow knows the shop was entered
            // from this screen.
            Debug.Log("Item je premium");
            soundScript.PustiZvuk(4);
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            Konstante.shopIzKupatila = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaPremium();
        }
        else if (logicScript.IsCurrentElementForInstallGame())
        {
            soundScript.PustiZvukInterface(0);
            // The element's tipOtklj picks which install-game dialog opens: InstallGame1 gives 1,
            // any other value 2.
            if (logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1)
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(1);
            else
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(2);
        }
        else if (logicScript.IsCurrentElementBuyable() && (!logicScript.IsCurrentElementUnlockingAtTheMoment()))
        {
            // When coins cover the price, they are charged now and the element goes into unlocking
            // state instead of being selected immediately.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
            {
                soundScript.PustiZvukInterface(8);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
                logicScript.SetCurrentElementUnlockingInProgress();
                SetAppropriateSelectButton();
            }
            else
            {
                soundScript.PustiZvukInterface(2);
                int novacTrebaDa = logicScript.getCurrentElementPrice();
                int razlika = novacTrebaDa - Konstante.brojKoina;
                // Diamonds needed for the shortfall are one per 50 coins, rounded with
                // Mathf.RoundToInt (ties go to the even number): short 180 gives 3.6, so 4; short
                // 125 gives 2.5, so 2; short 75 gives 1.5, so 2.
                float pet = razlika / 50f;
                pet = Mathf.RoundToInt(pet);
                // Any shortfall of 50 or less costs exactly 1 diamond, so a small gap such as 20
                // (0.4, which rounds to 0) never becomes free.
                if (razlika <= 50)
                    pet = 1;
                logicScript.SetOnEnd();
                // Only when the player has enough diamonds are the shortfall and diamond price
                // stored in Konstante for the exchange dialog and BuyItem; otherwise the
                // not-enough-coins dialog opens.
                if (Konstante.brojDijamanata >= pet)
                {
                    Konstante.brojKoinaKojiFaleDoCene = razlika;
                    Konstante.brojDijamantaZaTrade = (int)pet;
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
                }
                else
                {
                    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
                }
            }
        }
        else if (logicScript.IsCurrentElementUnlockingAtTheMoment())
        {
            // An element whose unlocking is in progress can be finished at once for its unlock-now
            // diamond price.
            if (logicScript.GetUnlockNowPriceOfCurrentElement() <= Konstante.brojDijamanata)
            {
                soundScript.PustiZvukInterface(8);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.GetUnlockNowPriceOfCurrentElement());
                logicScript.ImmediateUnlockOfCurrentElement();
                SetAppropriateSelectButton();
                // After the immediate unlock the method calls itself, so the element is
                // re-evaluated from the first branch within the same tap.
                ClickedSelectedButton();
            }
            else
            {
                soundScript.PustiZvukInterface(2);
            }
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            soundScript.PustiZvukInterface(4);
        }
    }
    /// <summary>
    /// Leaving the screen restores room positions and hands the active data back through SetOnEnd
    /// and GetActiveData before all sounds are stopped.
    /// </summary>
    void OnDisable()
    {
        ReturnObjects();
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        soundScript.ZaustaviSveZvuke();

    }

    void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;
    }
    // Update is called once per frame
    void Update()
    {
        // Escape exits only while no dialog is open, so the back key closes a dialog instead of
        // leaving the screen behind it.
        if (Input.GetKeyUp(KeyCode.Escape) && Konstante.dialogActive == false)
        {
            Exit();
        }

        // Mouse down only presses the animation and records which button was hit; no action runs
        // until the matching mouse up.
        if (Input.GetMouseButtonDown(0))
        {

            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The select button collider is named SelectButtons and shows one of six child
                // visuals; each active child is pressed, so pom ends up holding the name of the
                // last active one.
                if (hit.transform.name == "SelectButtons")
                {
                    if (btnSelect.GetChild(0).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(0).name, 0);
                    if (btnSelect.GetChild(1).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(1).name, 0);
                    if (btnSelect.GetChild(2).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(2).name, 0);
                    if (btnSelect.GetChild(3).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(3).name, 0);
                    if (btnSelect.GetChild(4).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(4).name, 0);
                    if (btnSelect.GetChild(5).gameObject.activeSelf)
                        AnimacijaDugmeta(btnSelect.GetChild(5).name, 0);
                }
                else
                {
                    AnimacijaDugmeta(hit.transform.name, 0);
                }

                // At most one of these comparisons can match, storing the hit button for
                // comparison on mouse up; a hit on any other collider leaves the previous value in
                // place.
                if (hit.transform == btn_Zid_Dugme)
                {
                    tempTransform = btn_Zid_Dugme;
                }

                if (hit.transform == btn_Pod_Dugme)
                {
                    tempTransform = btn_Pod_Dugme;
                }

                if (hit.transform == btn_Tepih_Dugme)
                    tempTransform = btn_Tepih_Dugme;

                if (hit.transform == btn_Kade_Dugme)
                    tempTransform = btn_Kade_Dugme;

                if (hit.transform == btn_Lavaboi_Dugme)
                    tempTransform = btn_Lavaboi_Dugme;


                if (hit.transform == btnLeft)
                    tempTransform = btnLeft;

                if (hit.transform == btnRight)
                    tempTransform = btnRight;

                if (hit.transform == btnSelect)
                    tempTransform = btnSelect;

                if (hit.transform == btnCoins)
                    tempTransform = btnCoins;
                if (hit.transform == btnDiamonds)
                    tempTransform = btnDiamonds;

                if (hit.transform == btnExit)
                    tempTransform = btnExit;


            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Mouse up releases the pressed animation first, whether or not the release lands on
            // the same button.
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.name == "SelectButtons")
                {
                    // AnimacijaDugmeta ignores its name argument when releasing, so all six calls
                    // release the object named in pom.
                    AnimacijaDugmeta(btnSelect.GetChild(0).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(1).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(2).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(3).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(4).name, 1);
                    AnimacijaDugmeta(btnSelect.GetChild(5).name, 1);
                }
                else
                {
                    AnimacijaDugmeta(hit.transform.name, 1);
                }
                // Pressing one button and releasing over another does nothing, which lets the
                // player cancel a tap by sliding off.
                if (hit.transform == tempTransform)
                {
                    // Each category button plays the same sequence with its index: switch category
                    // and move to its next (or next unseen) element, then show or hide the
                    // coloring controls for the element now current.
                    if (hit.transform == btn_Lavaboi_Dugme)
                    {

                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(0, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(0, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btn_Kade_Dugme)
                    {

                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(1, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(1, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btn_Pod_Dugme)
                    {
                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(2, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(2, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }

                    }
                    if (hit.transform == btn_Tepih_Dugme)
                    {
                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(3, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(3, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btn_Zid_Dugme)
                    {
                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(4, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(4, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }

                    }


                    // Left and right browse inside the category stored in activeButtonIndex, while
                    // the coloring controls use the category logicScript reports as current.
                    if (hit.transform == btnLeft)
                    {
                        soundScript.PustiZvukInterface(3);
                        ClickOnButton(activeButtonIndex, NextOrPrev.previous);

                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.previous);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }
                    if (hit.transform == btnRight)
                    {
                        soundScript.PustiZvukInterface(3);
                        ClickOnButton(activeButtonIndex, NextOrPrev.next);


                        if (logicScript.ReturnIsColorableElement())
                        {
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                        }
                    }

                    // The select button is the only click here that does not play a sound itself;
                    // ClickedSelectedButton chooses one per branch.
                    if (hit.transform == btnSelect)
                    {
                        ClickedSelectedButton();
                    }

                    // Both shop buttons reset the view to the active data and set shopIzKupatila
                    // before switching screens, like the premium branch.
                    if (hit.transform == btnCoins)
                    {
                        soundScript.PustiZvukInterface(0);
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        Konstante.shopIzKupatila = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                    }

                    if (hit.transform == btnDiamonds)
                    {
                        soundScript.PustiZvukInterface(0);
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        Konstante.shopIzKupatila = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
                    }

                    if (hit.transform == btnExit)
                    {
                        soundScript.PustiZvukInterface(0);
                        Exit();
                    }

                }
            }
            else
            {
                // If the mouse is released over no collider, the last pressed button (pom) is
                // still released so it does not stay in the pressed pose.
                AnimacijaDugmeta(pom, 1);
            }

        }


    }

    /// <summary>
    /// Returns to the bathroom room screen after the same SetOnEnd and GetActiveData reset used on
    /// every exit path.
    /// </summary>
    void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuKupatilo();
    }

    /// <summary>
    /// Local states of the select button; SetSelectButton maps each one to SelectButtonInterface's
    /// own enum.
    /// </summary>
    public enum SelectButtonType { Selected, LockedUntil, Select, Premium, Buy, DialyBonus, InstallGame, GameStones, Unlocking };
    enum NextOrPrev { next, previous };



    /// <summary>
    /// Switches to category buttonIndex and steps its element. logicScript is told the category
    /// first, then the highlight moves and activeButtonIndex is updated, so later left/right taps
    /// use this category.
    /// </summary>
    void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
    {
        logicScript.ResetOtherElements(buttonIndex);
        newItemDugme.SetActive(false);

        ButtonSetActive(buttonIndex);
        // Going forward prefers unseen elements: while any exist the next unseen one is shown with
        // newItemDugme visible; going back always steps to the previous element and leaves
        // newItemDugme hidden.
        if (nextOrPrev == NextOrPrev.next)
        {
            if (logicScript.getUnseenElements(buttonIndex).Count > 0)
            {
                newItemDugme.SetActive(true);
                logicScript.ViewNextUnseenElement(buttonIndex);
            }
            else
                logicScript.ViewNextElement(buttonIndex);
        }
        else
        {
            logicScript.ViewPrevElement(buttonIndex);
        }
        //setuje tekst da bude prethodni ili sledeci element zavisno od toga da li se kliknulo na dugme next ili dugme back.
        SetElementText(logicScript.GetCurrentElementName());
        // Badges are recounted after viewing because viewing an unseen element can lower its
        // category's count.
        CheckNewElements();
        SetAppropriateSelectButton();
    }

    /// <summary>
    /// buttonIndex must be a valid index into activeButtons; all others are switched off before the
    /// chosen one is switched on.
    /// </summary>
    void ButtonSetActive(int buttonIndex)
    {
        for (int i = 0; i < activeButtons.Length; i++)
        {
            activeButtons[i].SetActive(false);
        }
        activeButtons[buttonIndex].SetActive(true);
        activeButtonIndex = buttonIndex;

    }


    void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);
    }

    /// <summary>
    /// Applies colorIndex to the element currently shown in the current category.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }
    /// <summary>
    /// Loads the palette and the currently chosen color index of the category's current element
    /// into SliderClickerRotational, then shows the coloring controls; it does not check the
    /// palette length.
    /// </summary>
    void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {
        int lengthOfPalette = 0;
        lengthOfPalette = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);
        Color[] colorsForDecorKupatilo = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colorsForDecorKupatilo, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
        coloringScript.gameObject.SetActive(true);
        forColoring.SetActive(true);
    }
    /// <summary>
    /// Views the category's current element first, then shows a BojaDugmeMenjanjeBoja palette only
    /// when there is more than one color to choose, otherwise hides the coloring controls.
    /// </summary>
    void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
        logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        int lengthOfPalette = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
        if (lengthOfPalette > 1)
        {
            Color[] colorsForDecorKupatilo = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForDecorKupatilo, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
            coloringScript.gameObject.SetActive(true);
            forColoring.SetActive(true);
        }
        else
        {
            DeactivateColoringButtons();
        }

    }

    /// <summary>
    /// Both TextMesh objects always receive the same name.
    /// </summary>
    public void SetElementText(string texttt)
    {
        ElementName.text = texttt;
        ElementNameFront.text = texttt;
    }
    /// <summary>
    /// Picks the select button state for the current element in priority order, so an element that
    /// is both selected and buyable shows Selected. If no check matches, SetSelectButton is not
    /// called and the button keeps its previous state.
    /// </summary>
    public void SetAppropriateSelectButton()
    {
        if (logicScript.IsCurrentElementSelected())
        {
            SetSelectButton(SelectButtonType.Selected);
        }
        else if (logicScript.IsCurrentElementUnlockingAtTheMoment())
        {
            SetSelectButton(SelectButtonType.Unlocking);
        }
        else if (logicScript.IsCurrentElementLocked())
        {
            SetSelectButton(SelectButtonType.LockedUntil);
        }
        else if (logicScript.IsCurrentElementSelect())
        {
            SetSelectButton(SelectButtonType.Select);
        }
        else if (logicScript.IsCurrentElementForDialyBonus())
        {
            SetSelectButton(SelectButtonType.DialyBonus);
        }
        else if (logicScript.IsCurrentElementForStones())
        {
            SetSelectButton(SelectButtonType.GameStones);
        }
        else if (logicScript.IsCurrentElementForInstallGame())
        {
            SetSelectButton(SelectButtonType.InstallGame);
        }
        else if (logicScript.IsCurrentElementPremium() && Konstante.fullGame == false)
        {
            SetSelectButton(SelectButtonType.Premium);
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            SetSelectButton(SelectButtonType.Buy);
        }
    }
    /// <summary>
    /// Each state activates the matching SelectButtonInterface mode and fills in the numbers that
    /// mode needs: unlock-now price and times for Unlocking, unlock level for LockedUntil, price
    /// for Buy.
    /// </summary>
    public void SetSelectButton(SelectButtonType selectButtType)
    {
        if (selectButtType == SelectButtonType.Selected)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
            // A selected element hides the new-item marker.
            newItemDugme.SetActive(false);
        }
        else if (selectButtType == SelectButtonType.Unlocking)
        {
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockNowPriceText(logicScript.GetUnlockNowPriceOfCurrentElement());
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtTime(logicScript.GetUnlockTimeOfCurrentElement(), logicScript.GetTotalUnlockTimeOfCurrentElement());
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Unlocking);
        }
        else if (selectButtType == SelectButtonType.LockedUntil)
        {
            // LockedUntil maps to SelectButtonInterface's LockedUntilLevel and is paired with the
            // element's unlock level.
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
        }
        else if (selectButtType == SelectButtonType.DialyBonus)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.DialyBonus);
        }
        else if (selectButtType == SelectButtonType.GameStones)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.GameStones);
        }
        else if (selectButtType == SelectButtonType.InstallGame)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
        }
        else if (selectButtType == SelectButtonType.Select)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
        }
        else if (selectButtType == SelectButtonType.Premium)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
        }
        else if (selectButtType == SelectButtonType.Buy)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
            btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());

        }
    }


    /// <summary>
    /// Joins all palette colors into one space-separated string and writes it to the Unity log.
    /// </summary>
    void PrintColorArray(Color[] colorsForMenu)
    {
        string colorList = string.Empty;
        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            colorList = colorList + " " + colorsForMenu[i].ToString();
        }
        Debug.Log("lista boja je : " + colorList);
    }


    //---------------------ANIMACIJA DUGMETA--------------------

    private string pom = string.Empty;
    /// <summary>
    /// Sets the Animator bool dugmePritisnuto on the GameObject found by name (GameObject.Find only
    /// finds active objects). With on 0 the name is stored in pom and the bool set true; with any
    /// other value arg is ignored and the object named in pom is set back to false, so only one
    /// button can be pressed at a time.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            // Objects without an Animator, or names that are not found, are skipped silently in
            // both directions.
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }

    }
}
