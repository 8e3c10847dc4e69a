/*
 * Drives the kitchen decoration screen by turning taps on 3D HUD buttons into browsing, buying,
 * unlocking and colouring of elements whose data and state live in the DecorKuhinja script held in
 * logicScript. Update raycasts from HUDCamera. A press records the hit button and starts its press
 * animation, and a release over that same button runs its action. After each change the code
 * refreshes the category highlight, the new-item badges, the element name and the multi-state
 * select button from logicScript. Before leaving for another screen or a shop, and on disable, it
 * calls SetOnEnd then GetActiveData on logicScript.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class DecorKuhinjaInterfejs : MonoBehaviour
{

    /// <summary>
    /// Every query about the current category or element, and every change to it, goes through this
    /// script. This class keeps no element state of its own apart from the highlighted category
    /// index.
    /// </summary>
    public DecorKuhinja logicScript;
    /// <summary>
    /// Update compares raycast hits against these transforms by reference. The five category
    /// buttons map to fixed category indices: btn_KuhElementi_Dugme 0, btn_Frizideri_Dugme 1,
    /// btn_Prozor_Dugme 2, btn_Zid_Dugme 3, btn_Stolnjak_Dugme 4.
    /// </summary>
    public Transform btn_Zid_Dugme, btn_Prozor_Dugme, btn_Stolnjak_Dugme, btn_Frizideri_Dugme, btn_KuhElementi_Dugme, btnLeft, btnRight, btnExit, btnSelect, btnCoins, btnDiamonds;
    /// <summary>
    /// Object carrying the colour picker component that receives the palette. It is shown and
    /// hidden together with forColoring.
    /// </summary>
    public Transform coloringScript;
    public GameObject forColoring;
    /// <summary>
    /// Category whose button is highlighted. The left and right arrows page inside this category,
    /// and ButtonSetActive is the only code that writes it.
    /// </summary>
    private int activeButtonIndex = 0;
    private bool firstTime = true;
    /// <summary>
    /// Button hit on the last mouse press. A release only triggers an action when it hits this same
    /// transform.
    /// </summary>
    private Transform tempTransform;
    /// <summary>
    /// Written only by ClickDown.
    /// </summary>
    private Transform animatingTransform;
    private bool animButtonOn = false;
    /// <summary>
    /// Hosts the KontrolaProtokaKrozEkrane component that opens dialogs, shops and other screens.
    /// </summary>
    public Transform ControlFlow;
	/// <summary>
	/// Hosts the CoinsKontroler component through which every coin and diamond deduction on this
	/// screen passes.
	/// </summary>
	public Transform ControlCoins;

	/// <summary>
	/// Badge i belongs to entry i of the list from
	/// GetCategoryIndecesAndElementsNumberForUnseenElements, so this array needs at least as many
	/// entries as that list.
	/// </summary>
	public GameObject[] newItemBadges;
    /// <summary>
    /// Shown while the viewed element was reached as an unseen one, and hidden again on each
    /// category click and when an element becomes Selected.
    /// </summary>
    public GameObject newItemDugme;

	public KontrolaZvuka soundScript;
    public Camera HUDCamera;

    public Transform sto;
    /// <summary>
    /// ReturnObjects puts this transform back at its local origin when the screen is disabled.
    /// </summary>
    public Transform kuhinjaSoba3D;
    private void SetObjects()
    {
    }

    private void ReturnObjects()
    {
        if (kuhinjaSoba3D != null)
        {
            kuhinjaSoba3D.localPosition = new Vector3(0f, 0f, 0f);
        }
    }

	/// <summary>
	/// Completes a coin-plus-diamond purchase after the exchange dialog. It takes all current coins
	/// (Konstante.brojKoina) and the diamond amount that ClickedSelectedButton stored in
	/// Konstante.brojDijamantaZaTrade. Like a normal coin purchase, it then starts the timed unlock
	/// instead of applying the element at once.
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
    /// Opens on category 3. The element shown is logicScript's active one for that category, not
    /// the next one, and the colour picker, name and select button are set up for it. Badges are
    /// computed before anything else so they reflect the state on entry.
    /// </summary>
    private void OnEnable()
    {
        SetObjects();
        CheckNewElements();

        logicScript.ViewElement(3, logicScript.getActiveElementIndex(3));
        ButtonSetActive(3);
        if (logicScript.ReturnIsColorableElement())
        {
            ActivateColoringButtons(3, NextOrPrev.next);
        }
        else
        {
            DeactivateColoringButtons();
        }
        SetElementText(logicScript.GetCurrentElementName());
        SetAppropriateSelectButton();

        // All running sounds stop before the screen loop starts, so the previous screen's loop
        // does not overlap with it.
        soundScript.ZaustaviSveZvuke();
        soundScript.PustiLoop(137);

        PaliGasiIkonice();
    }

    /// <summary>
    /// Enables or greys out the category buttons for indices 1, 0 and 2. For each button, the
    /// collider and the first grandchild are on when enabled, and the second grandchild is on when
    /// disabled. The buttons for categories 3 and 4 are never touched here.
    /// </summary>
    private void PaliGasiIkonice()
    {
        // When every item is unlocked, all three buttons are enabled regardless of element counts,
        // and the method returns before the per-category checks.
        if (Konstante.otkljucaniSviItemi)
        {
            btn_Frizideri_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Frizideri_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Frizideri_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);

            btn_KuhElementi_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_KuhElementi_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_KuhElementi_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);

            btn_Prozor_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Prozor_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Prozor_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
            return;
        }
        #region Dugmici
        // A category becomes clickable only once BrojAktvnihElemenata reports at least two for it.
        // For example, a count of 1 leaves the collider off, so raycasts no longer hit the button
        // and it cannot be pressed.
        if (logicScript.BrojAktvnihElemenata(1) >= 2)
        {
            btn_Frizideri_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Frizideri_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Frizideri_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            btn_Frizideri_Dugme.GetComponent<BoxCollider>().enabled = false;
            btn_Frizideri_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(false);
            btn_Frizideri_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }


        if (logicScript.BrojAktvnihElemenata(0) >= 2)
        {
            btn_KuhElementi_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_KuhElementi_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_KuhElementi_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            btn_KuhElementi_Dugme.GetComponent<BoxCollider>().enabled = false;
            btn_KuhElementi_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(false);
            btn_KuhElementi_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }


        if (logicScript.BrojAktvnihElemenata(2) >= 2)
        {
            btn_Prozor_Dugme.GetComponent<BoxCollider>().enabled = true;
            btn_Prozor_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(true);
            btn_Prozor_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            btn_Prozor_Dugme.GetComponent<BoxCollider>().enabled = false;
            btn_Prozor_Dugme.GetChild(0).GetChild(0).gameObject.SetActive(false);
            btn_Prozor_Dugme.GetChild(0).GetChild(1).gameObject.SetActive(true);
        }
        #endregion

    }

    /// <summary>
    /// Hides every badge first, so a category whose unseen count drops to zero loses its badge on
    /// the next call.
    /// </summary>
    public void CheckNewElements()
    {

        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }
        // Counts per category, where a value of 0 means the badge stays hidden.
        List<int> pom = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
        for (int i = 0; i < pom.Count; i++)
        {
            if (pom[i] > 0)
            {
                newItemBadges[i].SetActive(true);
                // The count label may be a TextMesh on child 1 or on child 0. Child 1 is checked
                // first, and a badge with neither just shows without a number.
                if (newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = pom[i].ToString();
                }
                else if (newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
                {
                    newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = pom[i].ToString();
                }

            }
        }

    }

    /// <summary>
    /// Direct purchase at the element's full price with no timed unlock: coins are deducted, the
    /// element is marked bought, made the active prop for its category and shown as Selected, and
    /// open dialogs are closed. If coins are short, it calls SetOnEnd and shows the
    /// not-enough-coins dialog. There is no diamond exchange here.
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
    /// Handles a tap on the select button by testing the current element's state in a fixed
    /// priority order: selectable, then premium without the full game, then install-game, then
    /// buyable and not already unlocking, then unlocking, then locked. Only the first matching
    /// branch runs, so a premium element that is also buyable opens the premium shop and not the
    /// coin purchase.
    /// </summary>
    private void ClickedSelectedButton()
    {
        if (logicScript.IsCurrentElementSelect())
        {
            #region Select Button
            if (logicScript.IsCurrentElementSelected())
            {
                soundScript.PustiZvukInterface(2);
            }
            else
            {
                soundScript.PustiZvukInterface(0);
            }

            // Makes the viewed element the active prop of its category and stores that as the
            // category's active data. It also sets promenioDecorSobe, which other code can read to
            // learn the room decor changed.
            logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
            logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
            SetSelectButton(SelectButtonType.Selected);
            Konstante.promenioDecorSobe = true;


            // Mission credit is only reported when the mission controller instance exists.
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission67_Change_the_way_your_kitchen_looks_at_least_once, 1, 0);
            }

            #endregion
        }
        else if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
        {
            // Premium element without the full game: the current state is closed off through
            // SetOnEnd and GetActiveData, and the premium shop opens. Setting shopIzKuhinje marks
            // that the shop was reached from this screen.
            Debug.Log("Item je premium");
            { 
                soundScript.PustiZvukInterface(4);
                logicScript.SetOnEnd();
                logicScript.GetActiveData();
                Konstante.shopIzKuhinje = true;
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaPremium();
            }
        }
        else if (logicScript.IsCurrentElementForInstallGame())
        {
            soundScript.PustiZvukInterface(0);
            // Elements of tipOtklj InstallGame1 open install dialog 1, and every other
            // install-game type opens dialog 2.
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
            // Paying with coins does not apply the element. It deducts the price and starts the
            // timed unlock, and the select button is refreshed to the Unlocking state.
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


                #region Menjacnica
                // Converts the coin shortfall into diamonds at 50 coins per diamond, rounded to
                // the nearest whole number. Example: price 500 with 320 coins leaves 180 short,
                // and 180 / 50 = 3.6 rounds to 4 diamonds.
                int priceForItem = logicScript.getCurrentElementPrice();
                int priceForItemMinusNormalCoins = priceForItem - Konstante.brojKoina;
                float priceForItemMinusNormalCoinsInDiamonds = priceForItemMinusNormalCoins / 50f;
                priceForItemMinusNormalCoinsInDiamonds = Mathf.RoundToInt(priceForItemMinusNormalCoinsInDiamonds);
                // Shortfalls of 50 or fewer always cost exactly 1 diamond. For example, 20 short
                // gives 0.4, which would round to 0, and this line forces it up to 1.
                if (priceForItemMinusNormalCoins <= 50) { priceForItemMinusNormalCoinsInDiamonds = 1; }
                #endregion
                logicScript.SetOnEnd();


                // With enough diamonds, the shortfall and the diamond price are stored in
                // Konstante for the exchange dialog, which BuyItem reads later. Otherwise the
                // not-enough-coins dialog opens.
                if (Konstante.brojDijamanata >= priceForItemMinusNormalCoinsInDiamonds)
                {
                    Konstante.brojKoinaKojiFaleDoCene = priceForItemMinusNormalCoins;
                    Konstante.brojDijamantaZaTrade = (int)priceForItemMinusNormalCoinsInDiamonds;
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
            // An element already unlocking can be finished at once for its unlock-now price in
            // diamonds. Without enough diamonds only a sound plays.
            if(logicScript.GetUnlockNowPriceOfCurrentElement() <= Konstante.brojDijamanata)
            {
                soundScript.PustiZvukInterface(8);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.GetUnlockNowPriceOfCurrentElement());
                logicScript.ImmediateUnlockOfCurrentElement();
                SetAppropriateSelectButton();
                // Runs the priority checks again on the now-unlocked element. If it then reports
                // as selectable, this same tap also applies it.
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
    /// Mirrors OnEnable's setup when the screen closes. It puts the room object back, closes the
    /// logic state with SetOnEnd followed by GetActiveData, and stops all sounds.
    /// </summary>
    void OnDisable()
    {
        ReturnObjects();
        logicScript.SetOnEnd();
        logicScript.GetActiveData();
        soundScript.ZaustaviSveZvuke();
    }


    private void ClickDown(Transform button)
    {
        animButtonOn = true;
        animatingTransform = button;
    }

    /// <summary>
    /// Direction for ClickOnButton and ActivateColoringButtons. Category buttons always pass next,
    /// and only the left arrow passes previous.
    /// </summary>
    enum NextOrPrev { next, previous };
    // Update is called once per frame
    void Update()
    {
        
        // Escape leaves the screen only while no dialog is open, so it does not skip past an open
        // dialog.
        if (Input.GetKeyUp(KeyCode.Escape) && Konstante.dialogActive == false)
        {
            Exit();
        }
        // Press phase: animates the hit button and remembers it in tempTransform. No action runs
        // until the release.
        if (Input.GetMouseButtonDown(0))
        {

            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out RaycastHit hittt))
            {
                // The select button's collider object is named SelectButtons, and its six children
                // are the state variants. Only the active variants get the pressed animation.
                if (hittt.transform.name == "SelectButtons")
                {
                    if (btnSelect.GetChild(0).gameObject.activeSelf)
                    { AnimacijaDugmeta(btnSelect.GetChild(0).name, 0); }
                    if (btnSelect.GetChild(1).gameObject.activeSelf)
                    { AnimacijaDugmeta(btnSelect.GetChild(1).name, 0); }
                    if (btnSelect.GetChild(2).gameObject.activeSelf)
                    { AnimacijaDugmeta(btnSelect.GetChild(2).name, 0); }
                    if (btnSelect.GetChild(3).gameObject.activeSelf)
                    { AnimacijaDugmeta(btnSelect.GetChild(3).name, 0); }
                    if (btnSelect.GetChild(4).gameObject.activeSelf)
                    { AnimacijaDugmeta(btnSelect.GetChild(4).name, 0); }
                    if (btnSelect.GetChild(5).gameObject.activeSelf)
                    { AnimacijaDugmeta(btnSelect.GetChild(5).name, 0); }
                }
                else
                {
                    AnimacijaDugmeta(hittt.transform.name, 0);
                }
                
                // Only the listed buttons are recorded. A press on any other collider still
                // animates it by name but leaves tempTransform unchanged.
                if (hittt.transform == btn_Zid_Dugme)
                {
                    
                    tempTransform = btn_Zid_Dugme;

                }
                if (hittt.transform == btn_Prozor_Dugme)
                {
                    
                    tempTransform = btn_Prozor_Dugme;

                }
                if (hittt.transform == btn_Stolnjak_Dugme)
                {
                    
                    tempTransform = btn_Stolnjak_Dugme;

                }
                if (hittt.transform == btn_Frizideri_Dugme)
                {
                    
                    tempTransform = btn_Frizideri_Dugme;

                }
                if (hittt.transform == btn_KuhElementi_Dugme)
                {
                    
                    tempTransform = btn_KuhElementi_Dugme;

                }
                if (hittt.transform == btnLeft)
                {
                    
                    tempTransform = btnLeft;

                }
                if (hittt.transform == btnRight)
                {
                    
                    tempTransform = btnRight;

                }
                if (hittt.transform == btnSelect)
                {
                    
                    tempTransform = btnSelect;

                }
                if (hittt.transform == btnCoins)
                {
                    
                    tempTransform = btnCoins;

                }
                if (hittt.transform == btnDiamonds)
                {
                    
                    tempTransform = btnDiamonds;

                }
                if (hittt.transform == btnExit)
                {
                    
                    tempTransform = btnExit;

                }
            }
        }

        else if (Input.GetMouseButtonUp(0))
        {

            // Release phase: every hit releases the pressed animation, and actions run only when
            // the release hits the same button that was pressed.
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out RaycastHit hittt))
            {
                if (hittt.transform.name == "SelectButtons")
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
                    AnimacijaDugmeta(hittt.transform.name, 1);
                }
                // The category buttons form one else-if chain. The arrow, select, shop and exit
                // checks that follow are separate ifs, but each compares against a different
                // transform, so at most one action runs per release.
                if (hittt.transform == tempTransform)
                {
                    
                    
                    // A category button shows the next unseen element of that category if there is
                    // one, otherwise the next element. The colour picker is then rebuilt or hidden
                    // for whatever element ended up current.
                    if (hittt.transform == btn_KuhElementi_Dugme)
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
                    else if (hittt.transform == btn_Frizideri_Dugme)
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
                    else if (hittt.transform == btn_Prozor_Dugme)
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
                    else if (hittt.transform == btn_Zid_Dugme)
                    {
                        soundScript.PustiZvukInterface(0);
                        ClickOnButton(3, NextOrPrev.next);
                        if (logicScript.ReturnIsColorableElement())
                        {
                            Debug.Log("Element se boji");
                            ActivateColoringButtons(3, NextOrPrev.next);
                        }
                        else
                        {
                            DeactivateColoringButtons();
                            Debug.Log("Element se ne boji");
                        }
                    }
                    else if (hittt.transform == btn_Stolnjak_Dugme)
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


                    // The arrows page inside activeButtonIndex, the category last chosen or the
                    // wall category set in OnEnable. The palette is then read for logicScript's
                    // current category.
                    if (hittt.transform == btnLeft)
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


                    if (hittt.transform == btnRight)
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

                    if (hittt.transform == btnSelect)
                    {
                        ClickedSelectedButton();
                    }

                    // Before switching to a shop, the logic state is closed the same way as on
                    // exit. shopIzKuhinje records that the shop was opened from this screen.
                    if (hittt.transform == btnCoins)
                    {
                        soundScript.PustiZvukInterface(0);
                        logicScript.SetOnEnd(); logicScript.GetActiveData();
                        Konstante.shopIzKuhinje = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
                    }
                    if (hittt.transform == btnDiamonds)
                    {
                        soundScript.PustiZvukInterface(0);
                        logicScript.SetOnEnd(); logicScript.GetActiveData();
                        Konstante.shopIzKuhinje = true;
                        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
                    }
                    if (hittt.transform == btnExit)
                    {
                        soundScript.PustiZvukInterface(0);
                        Exit();
                    }
                    
                    
                }
            }
            else
            {
                // A release that hits nothing still releases the animation of the button pressed
                // earlier, because AnimacijaDugmeta ignores its argument when releasing.
                AnimacijaDugmeta(pom, 1);
            }
        }
    }

    /// <summary>
    /// Closes the logic state, then asks the flow controller to show the kitchen room screen. This
    /// screen's OnDisable then runs the same closing calls again.
    /// </summary>
    private void Exit()
    {
        logicScript.SetOnEnd(); logicScript.GetActiveData();
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuKuhinju();
    }

    /// <summary>
    /// Shared step for category buttons and arrows. It resets other categories in logicScript,
    /// highlights the category, then moves to the next or previous element. Name, badges and select
    /// button are refreshed afterwards, because moving can mark an unseen element as seen and
    /// change its state.
    /// </summary>
    private void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
    {
        newItemDugme.SetActive(false);
        logicScript.ResetOtherElements(buttonIndex);
        ButtonSetActive(buttonIndex);
        if (nextOrPrev == NextOrPrev.next)
        {
            // Unseen elements take priority when moving forward, and newItemDugme marks that the
            // shown element is one of them. Moving backward never looks at unseen elements.
            if (logicScript.getUnseenElements(buttonIndex).Count > 0)
            {
                logicScript.ViewNextUnseenElement(buttonIndex);
                newItemDugme.SetActive(true);
            }
            else
            {
                logicScript.ViewNextElement(buttonIndex);
            }
        }
        else
        {
            logicScript.ViewPrevElement(buttonIndex);
        }
        SetElementText(logicScript.GetCurrentElementName());
        CheckNewElements();
        SetAppropriateSelectButton();

    }

    /// <summary>
    /// Turns off every highlight and then turns on the one for buttonIndex, which must be a valid
    /// index into activeButtons. The index is stored for the arrows.
    /// </summary>
    private void ButtonSetActive(int buttonIndex)
    {
        for (int i = 0; i < activeButtons.Length; i++)
        {
            activeButtons[i].SetActive(false);
        }
        activeButtons[buttonIndex].SetActive(true);
        activeButtonIndex = buttonIndex;
    }

    private void DeactivateColoringButtons()
    {
        coloringScript.gameObject.SetActive(false);
        forColoring.SetActive(false);
    }

    /// <summary>
    /// Colours the element currently viewed in the current category with colorIndex, an index into
    /// that element's palette as passed to the picker.
    /// </summary>
    public void ColorStuff(int colorIndex)
    {
        logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
    }

    /// <summary>
    /// Loads the current element's palette and its current colour index into the
    /// SliderClickerRotational picker, then shows the picker. The palette comes from
    /// getColorsForElement, so the array built from the palette length is replaced before use.
    /// </summary>
    private void ActivateColoringButtons(int testCategoryIndex, NextOrPrev nextOrPrev)
    {

        int pom = 0;
        pom = logicScript.getColorPaletteLengthForCurrentElement(testCategoryIndex);
        Color[] colorsForMenu = new Color[pom];
        colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
        coloringScript.gameObject.SetActive(true);
        forColoring.SetActive(true);
    }

    /// <summary>
    /// Same setup for the BojaDugmeMenjanjeBoja picker, but it first views the current element and
    /// shows the picker only when the palette has more than one colour. A palette of 0 or 1 hides
    /// it.
    /// </summary>
    private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex)
    {

        logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
        int pom = logicScript.getColorPaletteLengthForCurrentElement(logicScript.getCurrentElementIndex(testCategoryIndex));
        if (pom > 1)
        {
            Color[] colorsForMenu = new Color[pom];
            colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
            coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
            coloringScript.gameObject.SetActive(true);
            forColoring.SetActive(true);
        }
        else
        {
            DeactivateColoringButtons();
        }
    }

    /// <summary>
    /// The name is written to both meshes so they always show the same text.
    /// </summary>
    public TextMesh ElementName, ElementNameFront;
    public void SetElementText(string texttt)
    {
        ElementName.text = texttt;
        ElementNameFront.text = texttt;
    }

    /// <summary>
    /// Picks the select button state by priority: selected, unlocking, locked, selectable, daily
    /// bonus, stones, install game, premium without the full game, buyable. An element matching
    /// several states shows the earliest. When none match, only a log line is written and the
    /// button keeps its previous state.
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
            SetSelectButton(SelectButtonType.Premium);
        }
        else if (logicScript.IsCurrentElementBuyable())
        {
            SetSelectButton(SelectButtonType.Buy);
        }
        else { Debug.Log("Greska Decor Dnevna Interfejs"); }

    }

    /// <summary>
    /// Local mirror of SelectButtonInterface.SelectButtonType. SetSelectButton maps each value
    /// across, with LockedUntil becoming LockedUntilLevel.
    /// </summary>
    public enum SelectButtonType { Selected, LockedUntil, Select, Premium, Buy, DialyBonus, InstallGame, GameStones, Unlocking }

    /// <summary>
    /// Selected also hides newItemDugme. Unlocking fills the unlock-now price and timer texts
    /// before activating, while LockedUntil and Buy activate first and then fill their level or
    /// price text.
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
			btnSelect.GetComponent<SelectButtonInterface>().SetUnlockNowPriceText(logicScript.GetUnlockNowPriceOfCurrentElement());
			btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtTime(logicScript.GetUnlockTimeOfCurrentElement(), logicScript.GetTotalUnlockTimeOfCurrentElement());
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Unlocking);
		}
        else if (selectButtType == SelectButtonType.LockedUntil)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
        }
        else if (selectButtType == SelectButtonType.Select)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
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
    /// Debug helper that joins the colours, each prefixed by a space, into one log line.
    /// </summary>
    private void PrintColorArray(Color[] colorsForMenu)
    {
        string ispis = "";
        for (int i = 0; i < colorsForMenu.Length; i++)
        {
            ispis += " " + colorsForMenu[i].ToString();
        }
        Debug.Log("lista boja je : " + ispis);
    }

    /// <summary>
    /// Highlight objects indexed by category index, as used by ButtonSetActive.
    /// </summary>
    public GameObject[] activeButtons;
    /// <summary>
    /// Name of the button whose press animation was last started. AnimacijaDugmeta reads it on
    /// release and Update reads it when the release raycast misses.
    /// </summary>
    private string pom = "";
    /// <summary>
    /// Sets the Animator bool dugmePritisnuto on the object found by name. on == 0 presses and
    /// remembers the name; any other value releases the remembered name and ignores arg. Objects
    /// not found, or found without an Animator, are skipped.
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
            // Releasing always targets the last pressed name, so several release calls in a row
            // all reset that one button.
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
