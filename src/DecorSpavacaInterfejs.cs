/*
 * Runs the HUD of a bedroom decoration screen. It reads taps through HUDCamera, turns them into
 * category and element browsing on logicScript, and keeps the select button, new-item badges,
 * coloring panel and category buttons in step with the element logicScript reports as current. A
 * tap acts only on release, and only when the release hits the same transform that was recorded at
 * press. Each browse step ends with SetAppropriateSelectButton, which picks one
 * SelectButtonInterface mode; pressing that button then leads to equipping, coin payment, a
 * diamond trade, an instant unlock or a shop or dialog opened through KontrolaProtokaKrozEkrane.
 * Before handing control to another screen, and in OnDisable, it calls SetOnEnd and then
 * GetActiveData on logicScript.
 */
using System.Collections.Generic;
using UnityEngine;

public class DecorSpavacaInterfejs : MonoBehaviour {

    /// <summary>
    /// Holds all element, category, price and unlock state; this class only reads it and asks it to
    /// change. Every branch below assumes it is assigned.
    /// </summary>
    public DecorSpavaca logicScript;

    //----------------------------------------------------------------------------------------------
    //----------------------------------------------------------------------------------------------
    //dugmeici scene
    public Transform btn_Zid_Dugme;
    /// <summary>
    /// Category buttons. Update maps them to category indices: lamps 0, beds 1, wall 2, bedding 3,
    /// pictures 4.
    /// </summary>
    public Transform btn_Kreveti_Dugme;
    public Transform btn_Lampe_Dugme;
    public Transform btn_Posteljine_Dugme;
    public Transform btn_Slike_Dugme;
    //----------------------------------------------------------------------------------------------
    //HUD
    //dugmeici
    public Transform btnLeft;
    public Transform btnRight;
    public Transform btnExit;
    public Transform btnSelect;
    public Transform btnCoins;
    public Transform btnDiamonds;
    //----------------------------------------------------------------------------------------------
    //ostalo

    public Transform coloringScript;
    public GameObject forColoring;

    /// <summary>
    /// Transform hit on the last mouse press. A release counts as a click only when it hits this
    /// same transform. A press that lands on something else leaves the earlier value in place.
    /// </summary>
    private Transform tempTransform;

    private Transform animatingTransform;
    private bool animButtonOn;
    //ovo je za kontrolu izmedju ekranaja
    public Transform ControlFlow;

    /// <summary>
    /// Carries the CoinsKontroler that every coin and diamond payment goes through.
    /// </summary>
    public Transform ControlCoins;

    //-------------------------------------
    //badgeovi za nove elemente
    public GameObject[] newItemBadges;
    /// <summary>
    /// Marker shown when the next element comes from the unseen list. It is hidden again on every
    /// category switch and whenever the Selected state is shown.
    /// </summary>
    public GameObject newItemDugme;

    public KontrolaZvuka soundScript;

    //-------------------------------------
    //HUD
    public Camera HUDCamera;

    //---------------------------------------------------
    //aktivni dugmeici
    public GameObject[] activeButtons;
    /// <summary>
    /// Index of the highlighted category button, set only by ButtonSetActive. The left and right
    /// arrows browse this category.
    /// </summary>
    private int activeButtonIndex;

    private bool firstTime = true;

    //---------------------------------
    //tekst dole o elementu
    public TextMesh ElementName;
    /// <summary>
    /// Second label that receives the same element name as ElementName.
    /// </summary>
    public TextMesh ElementNameFront;
    /// <summary>
    /// Direction for ClickOnButton. Only next looks at unseen elements first; previous always steps
    /// back through the plain order.
    /// </summary>
    private enum NextOrPrev
    {
        next, previous


    }

    /// <summary>
    /// Screen-side states of the select button. SetSelectButton maps each of the nine values to a
    /// SelectButtonInterface mode, with LockedUntil becoming LockedUntilLevel.
    /// </summary>
    public enum SelectButtonType
    {
        Selected, LockedUntil, Select,Premium,Buy,DialyBonus,InstallGame,GameStones,Unlocking,

    }

    /// <summary>
    /// Name of the object last pressed, so the release can reset that button's animation even when
    /// it happens elsewhere.
    /// </summary>
    private string pom = string.Empty;

    /// <summary>
    /// Second half of the diamond trade that ClickedSelectedButton prepares. It passes the whole
    /// current Konstante.brojKoina, plus the diamond count stored in
    /// Konstante.brojDijamantaZaTrade, to CoinsKontroler. Example: price 230 with 100 coins leaves
    /// 130 short, so 100 coins and 3 diamonds are passed.
    /// </summary>
    public  void BuyItem()
    {
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);

        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);

        // After the trade the element does not become usable at once. It enters the timed
        // unlocking state, and the button switches to the matching display.
        logicScript.SetCurrentElementUnlockingInProgress();
        SetSelectButton(SelectButtonType.Unlocking);

    }


    /// <summary>
    /// Each time the screen opens, it starts on category 2 (the wall button) at that category's
    /// active element.
    /// </summary>
    void OnEnable()
    {
        // Badges are refreshed first, so their counts reflect unseen elements before anything is
        // browsed.
        CheckNewElements();

        logicScript.ViewElement(2, logicScript.getActiveElementIndex(2));
        ButtonSetActive(2);

        // The colorability check takes no arguments, so it runs only after the element has been
        // chosen by ViewElement.
        if (logicScript.ReturnIsColorableElement())
            ActivateColoringButtons(2, NextOrPrev.next);
        else
            DeactivateColoringButtons();

        SetElementText(logicScript.GetCurrentElementName());

     

        SetAppropriateSelectButton();

        // Stops all sounds before the loop starts, so sounds from the previous screen do not
        // overlap it.
        soundScript.ZaustaviSveZvuke();
        soundScript.PustiLoop(137);

        PaliGasiIkonice();
    }

    /// <summary>
    /// Enables or locks the beds, lamps and pictures category buttons. Child 0 of each button's
    /// first child is the usable look and child 1 the locked look; the wall and bedding buttons are
    /// never touched here.
    /// </summary>
    void PaliGasiIkonice()
    {
        // When Konstante.otkljucaniSviItemi is true, all three buttons are usable whatever their
        // counts.
        if (Konstante.otkljucaniSviItemi == true)
        {
            btn_Kreveti_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Kreveti_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Kreveti_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);

            
            btn_Lampe_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Lampe_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Lampe_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);

           
            btn_Slike_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Slike_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Slike_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);




            // Returns early so the count checks below cannot lock a button again.
            return;
        }

        // A button is usable only with more than one active element in its category. With 0 or 1
        // its collider is disabled, so raycasts can no longer hit it. Beds use category 1, lamps 0
        // and pictures 4.
        if (logicScript.BrojAktvnihElemenata(1) > 1)
        {
            btn_Kreveti_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Kreveti_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Kreveti_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            btn_Kreveti_Dugme.GetComponent<BoxCollider>().enabled = false;
            btn_Kreveti_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(false);
            btn_Kreveti_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }


        if (logicScript.BrojAktvnihElemenata(0) > 1)
        {
            btn_Lampe_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Lampe_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Lampe_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            btn_Lampe_Dugme.GetComponent<BoxCollider>().enabled = false;
            btn_Lampe_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(false);
            btn_Lampe_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }

        if (logicScript.BrojAktvnihElemenata(4) > 1)
        {
            btn_Slike_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Slike_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Slike_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            btn_Slike_Dugme.GetComponent<BoxCollider>().enabled = false;
            btn_Slike_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(false);
            btn_Slike_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }
    }




    /// <summary>
    /// Sets the new-item badges from per-category counts of unseen elements. Badge i belongs to
    /// category i, so the list must not be longer than newItemBadges.
    /// </summary>
    public void CheckNewElements()
    {
        // All badges are hidden first, so a category whose count dropped to zero loses its badge.
        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }


        // The list is indexed by category, and each entry is the number of unseen elements in that
        // category.
        List <int> elementCounterPerCategory = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < elementCounterPerCategory.Count; i++)
        {
            if (elementCounterPerCategory[i] > 0)
            {
                newItemBadges[i].SetActive(true);
                // The count goes on child 1 if that child has a TextMesh, otherwise on child 0.
                // Unity throws if a shown badge has fewer than two children.
                if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = elementCounterPerCategory[i].ToString();
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = elementCounterPerCategory[i].ToString();
            }
        }
    }


    /// <summary>
    /// Buys the current element outright with coins. A price equal to the coin count is enough; on
    /// success the element is also equipped at once.
    /// </summary>
    public void KupiItemSkuplje()
    {
        if (logicScript.getCurrentElementPrice() <= Konstante.brojKoina)
        {
            soundScript.PustiZvukInterface(8);
            ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());

            // After marking the element bought, it is set as the category's active prop and that
            // choice is stored.
            logicScript.SetCurrentElementBought();
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());

            SetSelectButton(SelectButtonType.Selected);

            // Konstante.promenioDecorSobe is set on every successful equip so other screens can
            // detect the change.
            Konstante.promenioDecorSobe = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveDijaloge();
        }
        else
        {
            // Without enough coins, nothing is charged. SetOnEnd runs before the dialog opens, but
            // GetActiveData is not called on this path.
            soundScript.PustiZvukInterface(2);
            logicScript.SetOnEnd();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
        }
    }


    /// <summary>
    /// Handles a press on the select button. The branch order decides what happens to an element
    /// that matches several states: equippable first, then premium, install-game, coin purchase,
    /// running unlock, and locked last.
    /// </summary>
    private void ClickedSelectedButton()
    {
        // An element that is already selected still goes through the equip steps and the mission
        // report; only the sound differs.
        if (logicScript.IsCurrentElementSelect())
        {
            if (logicScript.IsCurrentElementSelected())
            {
                //donji zvuk oznacava gresku - da se ne moze biti staviti na jer je vec na sebi
                soundScript.PustiZvukInterface(2);

            }
            else
            {
                soundScript.PustiZvukInterface(0);
            }
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());

            SetSelectButton(SelectButtonType.Selected);

            Konstante.promenioDecorSobe = true;

            //mission, promenio namestaj u spavacoj sobi
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                // Reports the category index with the mission step, so the mission can track each
                // bedroom category.
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission73_Change_all_the_furniture_in_the_bedroom_at_least_once, 1, logicScript.getCurrentCategoryIndex());
            }
        }
        else if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
        {
            Debug.Log("Item je premium");
            soundScript.PustiZvukInterface(2);
            // Premium elements send the player to the shop unless Konstante.fullGame is set,
            // storing state first as the other screen exits do. Konstante.shopIzSpavace marks that
            // the shop was opened from here.
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            Konstante.shopIzSpavace = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaPremium();


        }
        else if (logicScript.IsCurrentElementForInstallGame())
        {
            soundScript.PustiZvukInterface(0);
            // The install dialog variant follows the element's tipOtklj: InstallGame1 gives 1 and
            // any other value gives 2.
            if (logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1)
            {
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(1);
            }
            else
            {
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(2);
            }
        }
        else if (logicScript.IsCurrentElementBuyable() && !logicScript.IsCurrentElementUnlockingAtTheMoment())
        {
            // With enough coins the price is charged now, and the timed unlock starts instead of
            // an instant purchase.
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
                
                // The shortfall in coins is turned into a diamond price of one diamond per 50
                // coins, rounded. Example: price 230 with 100 coins gives 130 short, 2.6, which
                // rounds to 3 diamonds.
                int brojKoinaKojiFaliLokalno = logicScript.getCurrentElementPrice();
                int brojKoinaKojiFali = (brojKoinaKojiFaliLokalno - Konstante.brojKoina);
                
                float cena = brojKoinaKojiFali / 50f;
                cena = Mathf.RoundToInt(cena);
                // Any shortfall of 50 or less costs exactly one diamond. Without this, 20 short
                // would give 0.4, which rounds to 0.
                if (brojKoinaKojiFali <= 50)
                {
                    cena = 1;
                }
                logicScript.SetOnEnd();

                // The trade dialog opens only when the diamonds cover the rounded price. The
                // shortfall and diamond price are stored in Konstante for BuyItem to use.
                if (Konstante.brojDijamanata >= cena)
                {
                    Konstante.brojKoinaKojiFaleDoCene = brojKoinaKojiFali;
                    Konstante.brojDijamantaZaTrade = (int)cena;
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
            // An element in its unlock wait can be finished at once with diamonds. With too few
            // diamonds nothing changes apart from the sound.
            if (logicScript.GetUnlockNowPriceOfCurrentElement() <= Konstante.brojDijamanata)
            {
                soundScript.PustiZvukInterface(8);
               
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.GetUnlockNowPriceOfCurrentElement());
                // After paying, the unlock completes, the button is refreshed, and the recursive
                // call equips the element. This relies on the element now passing
                // IsCurrentElementSelect rather than the unlocking check.
                logicScript.ImmediateUnlockOfCurrentElement();
                SetAppropriateSelectButton();
                ClickedSelectedButton();
            }
            else
            {
                soundScript.PustiZvukInterface(2); 
                }

        }

        else if (logicScript.IsCurrentElementLocked())
        {
            // Locked elements only play a sound; the button already shows the level needed.
            soundScript.PustiZvukInterface(4);
        }

    }

    /// <summary>
    /// Stores the state on every disable, so changes are kept however the screen is left.
    /// </summary>
    void OnDisable()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();

        soundScript.ZaustaviSveZvuke();

    }



    void ProveriDecorMisije()
    {
        int MainBedDecIndex = logicScript.getActiveElementIndex(0);
        int KidsBedDecIndex = logicScript.getActiveElementIndex(1);
        int DollHouseDecIndex = logicScript.getActiveElementIndex(8);

      


    }




    void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;


    }

    /// <summary>
    /// Handles Escape and mouse or touch input for the HUD each frame. A button acts on release,
    /// after the press-time animation.
    /// </summary>
    void Update()
    {
        // Escape leaves the screen only while no dialog is open, so a dialog is not skipped.
        if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.dialogActive)
        {
            Exit();
           
        }

        if (Input.GetMouseButtonDown(0))
        {

            // Rays are cast from HUDCamera, so only colliders seen by that camera can be hit.
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;


            if (Physics.Raycast(ray, out hit))
            {
                // The composite select button is hit as an object named SelectButtons. Only its
                // active children among the first six get the pressed animation, which requires
                // btnSelect to have at least six children.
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
                    // The other buttons are animated by the hit object's name, which
                    // AnimacijaDugmeta also stores in pom.
                    AnimacijaDugmeta(hit.transform.name, 0);
                }




                // Records which known button was pressed. A press on anything else leaves
                // tempTransform as it was.
                if (hit.transform == btn_Zid_Dugme)
                {
                    tempTransform = btn_Zid_Dugme;
                }
                if (hit.transform == btn_Kreveti_Dugme)
                {
                    tempTransform = btn_Kreveti_Dugme;
                }
                if (hit.transform == btn_Lampe_Dugme)
                {
                    tempTransform = btn_Lampe_Dugme;
                }
                if (hit.transform == btn_Posteljine_Dugme)
                {
                    tempTransform = btn_Posteljine_Dugme;
                }
              
                if (hit.transform == btn_Slike_Dugme)
                {
                    tempTransform = btn_Slike_Dugme;
                }

                
                if (hit.transform == btnLeft)
                {
                    tempTransform = btnLeft;
                }
                if (hit.transform == btnRight)
                {
                    tempTransform = btnRight;
                }
                if (hit.transform == btnSelect)
                {
                    tempTransform = btnSelect;
                }
                if (hit.transform == btnCoins)
                {
                    tempTransform = btnCoins;
                }
                if (hit.transform == btnDiamonds)
                {
                    tempTransform = btnDiamonds;
                }
                if (hit.transform == btnExit)
                {
                    tempTransform = btnExit;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {



            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;


            if (Physics.Raycast(ray, out hit))
            {
                // On release, all six select-button children are reset, because the active one may
                // have changed during the press.
                if (hit.transform.name == "SelectButtons")
                {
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



                // The action runs only when press and release hit the same transform, so dragging
                // off a button cancels it.
                if (hit.transform == tempTransform)
                {

                    // Each category button moves to the next element in its category and then
                    // shows or hides the coloring panel for the element that results.
                    if (hit.transform == btn_Lampe_Dugme)
                    {
                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(0, NextOrPrev.next);

                        if (logicScript.ReturnIsColorableElement())
                            ActivateColoringButtons(0, NextOrPrev.next);
                        else
                            DeactivateColoringButtons();
                    }


                    if (hit.transform == btn_Kreveti_Dugme)
                    {
                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(1, NextOrPrev.next);

                        if (logicScript.ReturnIsColorableElement())
                            ActivateColoringButtons(1, NextOrPrev.next);
                        else
                            DeactivateColoringButtons();
                    }

                    if (hit.transform == btn_Zid_Dugme)
                    {
                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(2, NextOrPrev.next);

                        if (logicScript.ReturnIsColorableElement())
                            ActivateColoringButtons(2, NextOrPrev.next);
                        else
                            DeactivateColoringButtons();
                    }

                    if (hit.transform == btn_Posteljine_Dugme)
                    {
                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(3, NextOrPrev.next);

                        if (logicScript.ReturnIsColorableElement())
                            ActivateColoringButtons(3, NextOrPrev.next);
                        else
                            DeactivateColoringButtons();
                    }

                    if (hit.transform == btn_Slike_Dugme)
                    {
                        soundScript.PustiZvukInterface(0);
                        DeactivateColoringButtons();
                        ClickOnButton(4, NextOrPrev.next);

                        if (logicScript.ReturnIsColorableElement())
                            ActivateColoringButtons(4, NextOrPrev.next);
                        else
                            DeactivateColoringButtons();
                    }

                  

                    // The arrows browse the highlighted category backward or forward. The palette
                    // then follows logicScript's current category.
                    if (hit.transform == btnLeft)
                    {
                        
                        soundScript.PustiZvukInterface(3);
                        ClickOnButton(activeButtonIndex, NextOrPrev.previous);

                        if (logicScript.ReturnIsColorableElement())
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.previous);
                        else
                            DeactivateColoringButtons();
                    }

                    if (hit.transform == btnRight)
                    {
                        soundScript.PustiZvukInterface(3);
                        ClickOnButton(activeButtonIndex, NextOrPrev.next);

                        if (logicScript.ReturnIsColorableElement())
                            ActivateColoringButtons(logicScript.getCurrentCategoryIndex(), NextOrPrev.next);
                        else
                            DeactivateColoringButtons();
                    }

                    if (hit.transform == btnSelect)
                    {
                        ClickedSelectedButton();



                    }
                    // The coin and diamond buttons store state before opening their shop, as Exit
                    // does.
                    if (hit.transform == btnCoins)
                    {

                        soundScript.PustiZvukInterface(0);
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        Konstante.shopIzSpavace = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();

                    }
                    if (hit.transform == btnDiamonds)
                    {
                        soundScript.PustiZvukInterface(0);
                        logicScript.SetOnEnd();
                        logicScript.GetActiveData();
                        Konstante.shopIzSpavace = true;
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
                // When a release hits nothing, the button pressed last is still reset through pom.
                AnimacijaDugmeta(pom, 1);
            }

        }



    }

    /// <summary>
    /// Stores state and then returns to the bedroom screen. SetOnEnd runs before GetActiveData here
    /// as on every exit path.
    /// </summary>
    void Exit()
    {
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuSpavacu();
    }

    /// <summary>
    /// Switches to a category and steps through it. buttonIndex is the category index and also
    /// indexes activeButtons.
    /// </summary>
    void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
    {
        // Other categories are reset before the chosen one is viewed.
        logicScript.ResetOtherElements(buttonIndex);
        newItemDugme.SetActive(false);
        ButtonSetActive(buttonIndex);

        if (nextOrPrev == NextOrPrev.next)
        {
            // Moving forward prefers unseen elements. While any remain, the next one is shown with
            // the new-item marker; after that, forward moves through the plain order.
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

        // Label, badges and select button are refreshed after the move, so all three describe the
        // element now shown.
        SetElementText(logicScript.GetCurrentElementName());
        CheckNewElements();

        SetAppropriateSelectButton();


    }




    /// <summary>
    /// Highlights exactly one category button. buttonIndex must be within activeButtons, or Unity
    /// throws.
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


    /// <summary>
    /// Hides both parts of the coloring UI together; ActivateColoringButtons shows them together.
    /// </summary>
    void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);
    }

    /// <summary>
    /// Applies a palette entry to the element shown in the current category. colorIndex is passed
    /// on unchanged, so its range is set by logicScript.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }

    /// <summary>
    /// Fills the rotating color picker with the palette of the element shown in the given category,
    /// preselects its stored color index, and then shows the picker.
    /// </summary>
    private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {
        int colorPaletteLength = 0;
        colorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);
        // Colors and the current color index are both read for the element currently shown in
        // testCategoryIndex.
        Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        //daje listu boja za trenutni element ovde kod trenutne kategorije

        coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));


        coloringScript.gameObject.SetActive(true);
        forColoring.SetActive(true);





    }

    /// <summary>
    /// Shows the element currently shown in the category again, then opens the color buttons only
    /// for palettes with more than one color. A single-color element hides them.
    /// </summary>
    private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {
        logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        int colorPaletteLength = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
        if (colorPaletteLength > 1)
        {
            Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));

            // This path fills BojaDugmeMenjanjeBoja on coloringScript, not the
            // SliderClickerRotational used by ActivateColoringButtons.
            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));





            coloringScript.gameObject.SetActive(true);
            forColoring.SetActive(true);

        }
        else
        {
            DeactivateColoringButtons();
        }


    }




    //funckija setuje teskst imena elementa na oba mesta
    public void SetElementText(string texttt)
    {

        ElementName.text = texttt;
        ElementNameFront.text = texttt;

    }

    /// <summary>
    /// Picks the select-button state from the current element in a fixed priority. Selected wins
    /// over unlocking, unlocking over locked, and locked over the purchase states. If no check
    /// matches, the button is left unchanged.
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
        else if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
        {
            // With Konstante.fullGame set, a premium element skips this branch and reaches Buy if
            // it is buyable.
            SetSelectButton(SelectButtonType.Premium);
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            SetSelectButton(SelectButtonType.Buy);
        }
    }

    /// <summary>
    /// Turns a screen state into the matching SelectButtonInterface mode, filling in any price,
    /// time or level text that mode needs.
    /// </summary>
    public void SetSelectButton(SelectButtonType selectButtType)
    {
        if (selectButtType == SelectButtonType.Selected)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
            newItemDugme.SetActive(false);
        }
        else if (selectButtType == SelectButtonType.Unlocking)
        {
            // The diamond price and the unlock times are set before the Unlocking mode is
            // activated.
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockNowPriceText(logicScript.GetUnlockNowPriceOfCurrentElement());
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtTime(logicScript.GetUnlockTimeOfCurrentElement(), logicScript.GetTotalUnlockTimeOfCurrentElement());
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Unlocking);
        }
        else if (selectButtType == SelectButtonType.LockedUntil)
        {
            // LockedUntil activates the LockedUntilLevel mode first, then writes the required
            // level.
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
        }
        else if (selectButtType == SelectButtonType.Select)
        {
            
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
        }
        else if (selectButtType == SelectButtonType.Premium)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
        }
        else if (selectButtType == SelectButtonType.DialyBonus)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.DialyBonus);
        }
        else if (selectButtType == SelectButtonType.InstallGame)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
        }
        else if (selectButtType == SelectButtonType.GameStones)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.GameStones);
        }
        else if (selectButtType == SelectButtonType.Buy)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
            btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());

        }
    }

    /// <summary>
    /// Logs every color of a palette on one line, each preceded by a space.
    /// </summary>
    private void PrintColorArray(Color[] colorsForMenu)
    {
        string colorNames = string.Empty;
        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            colorNames += " " + colorsForMenu[i].ToString();
        }
        Debug.Log("lista boja je : " + colorNames);

    }


    /// <summary>
    /// Sets the dugmePritisnuto Animator bool on a button found by name. on == 0 presses and stores
    /// arg in pom; any other value releases.
    /// </summary>
    private void AnimacijaDugmeta(string arg,int on)
    {


        if (on == 0)
        {

            // The name is stored so the release can target the same object even when its own hit
            // differs.
            pom = arg;


            // GameObject.Find finds only active objects, so hidden buttons and objects without an
            // Animator are skipped.
            if (GameObject.Find(pom) != null)
            if (GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);


            
        }
        else
        {

            // A release always targets pom, the last pressed name, and ignores arg.
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }


    }


}
