/*
 * Runs a decor screen in which the player picks one of three categories, steps through that
 * category's elements, and acts on the current one through a single context button. Update
 * raycasts each mouse press and release through HUDCamera, and an action fires only when the
 * release hits the same transform as the press. All element state lives in logicScript: this class
 * queries it to choose the button face, badges, name and colouring controls, and calls it to
 * select, buy or unlock. OnEnable shows category 2, and OnDisable and Exit hand the data back
 * through SetOnEnd and GetActiveData.
 */
using UnityEngine;
using System.Collections.Generic;

public class DecorDnevnaInterfejs : MonoBehaviour {

	public DecorDnevna logicScript;
  public Transform btn_Zid_Dugme;
  public Transform btn_Pod_Dugme;
  public Transform btn_Tepih_Dugme;
  private bool firstTime =true;
  /// <summary>
  /// Name of the last pressed button, written by AnimacijaDugmeta on press and read again on
  /// release, so the release always targets the pressed object.
  /// </summary>
  private string pom = string.Empty;
  /// <summary>
  /// Direction for ClickOnButton: next prefers unseen elements, previous simply steps back.
  /// </summary>
  private enum NextOrPrev{
    next,
    previous
  }
  public Transform btnLeft;
  public Transform btnRight;
  public Transform btnExit;
  public Transform btnSelect;
  public Transform btnCoins;
  public Transform btnDiamonds;
  public Transform coloringScript;
  public GameObject forColoring;
  /// <summary>
  /// Transform hit on mouse press; a release triggers an action only if it hits this same
  /// transform.
  /// </summary>
  private Transform tempTransform;
  private Transform animatingTransform;
  private bool animButtonOn = false;

  public Transform ControlFlow;
  public Transform ControlCoins;

  public GameObject[] newItemBadges;
  public GameObject newItemDugme;
  public KontrolaZvuka soundScript;

  public Camera HUDCamera;
  public Transform konzole;
  public Transform dnevnaSoba3D;
  /// <summary>
  /// Local positions recorded by SetObjects and restored by ReturnObjects, so any movement while
  /// the screen is open is undone on disable.
  /// </summary>
  private Vector3 pocetna1;
  private Vector3 pocetna2;
  private Vector3 pocetna3;
  private Transform senkaDnevna;

  /// <summary>
  /// Called from OnEnable before anything else. If the grandparent of dnevnaSoba3D has a first
  /// child named exactly "Senka", that child is kept and hidden. dnevnaSoba3D needs a grandparent
  /// and konzole must be assigned whenever dnevnaSoba3D is.
  /// </summary>
  private void SetObjects() {
    if (dnevnaSoba3D != null) {
      if (dnevnaSoba3D.parent.parent.childCount > 0 && dnevnaSoba3D.parent.parent.GetChild(0).name.Equals("Senka")) {
        senkaDnevna = dnevnaSoba3D.parent.parent.GetChild(0);
        senkaDnevna.gameObject.SetActive(false);
      }

      pocetna1 = dnevnaSoba3D.localPosition;
      pocetna3 = konzole.localPosition;
    }
  }

  /// <summary>
  /// Mirror of SetObjects, run from OnDisable: it restores the two saved positions and reactivates
  /// the hidden "Senka" object if one was found.
  /// </summary>
  private void ReturnObjects() {
    if (dnevnaSoba3D != null) {
      dnevnaSoba3D.localPosition = pocetna1;
      konzole.localPosition = pocetna3;

      if (senkaDnevna != null) {
        senkaDnevna.gameObject.SetActive(true);
      }
    }
  }

  /// <summary>
  /// Completes a coin shortfall covered by diamonds. It passes the whole current
  /// Konstante.brojKoina to SmanjiBrojKoina and the diamond count that ClickedSelectedButton stored
  /// in brojDijamantaZaTrade. The unlock is started before SetSelectButton(Unlocking) because that
  /// branch reads the element's unlock price and times.
  /// </summary>
  public void BuyItem() {
    ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
    ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);
    KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);
    logicScript.SetCurrentElementUnlockingInProgress();
    SetSelectButton (SelectButtonType.Unlocking);
  }

  /// <summary>
  /// Faces of the context button. SetSelectButton maps each one onto SelectButtonInterface's own
  /// enum, with LockedUntil becoming LockedUntilLevel.
  /// </summary>
  [System.Serializable]public enum SelectButtonType{
    Selected,
    LockedUntil,
    Select,
    Premium,
    Buy,
    DialyBonus,
    InstallGame,
    GameStones,
    Unlocking
  }

  /// <summary>
  /// Order matters: objects are saved first, badges are refreshed, and category 2 is shown at its
  /// active element and highlighted before the name and button are read from the element that is
  /// now current.
  /// </summary>
  void OnEnable(){
    SetObjects();
    CheckNewElements();
    logicScript.ViewElement(2, logicScript.getActiveElementIndex(2));
    ButtonSetActive(2);
    if (logicScript.ReturnIsColorableElement()){
      ActivateColoringButtons (2,NextOrPrev.next);
    }
    else{
      DeactivateColoringButtons();
    }


    SetElementText(logicScript.GetCurrentElementName());
    SetAppropriateSelectButton();
    soundScript.ZaustaviSveZvuke();
    soundScript.PustiLoop(137);
    PaliGasiIkonice();
  }

  private void PaliGasiIkonice() {
  }

    /// <summary>
    /// Hides every badge, then shows one per category that has unseen elements, writing the count
    /// into it. The list from logicScript is indexed like newItemBadges, so its Count must not
    /// exceed newItemBadges.Length.
    /// </summary>
    public void CheckNewElements()
    {
        for (int i = 0; i < newItemBadges.Length; i++)
        {
            newItemBadges[i].gameObject.SetActive(false);
        }//end for i

    // This local list hides the field pom, so the button animation state is untouched here.
    List<int> pom = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements ();
    for (int i = 0; i < pom.Count; i++) {
      if (pom [i] > 0) {
        newItemBadges [i].SetActive (true);
        // Each badge needs at least two children, since child 1 is tried first; child 0 is used
        // only when child 1 has no TextMesh.
        if(newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null){
        newItemBadges [i].transform.GetChild (1).GetComponent<TextMesh> ().text = pom [i].ToString ();
        }else if(newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null){
            newItemBadges [i].transform.GetChild(0).GetComponent<TextMesh>().text = pom[i].ToString();
        }
      }//end if
    }//end for

    }

  /// <summary>
  /// Direct coin purchase. If the price fits the balance, it pays, marks the element bought, makes
  /// it the active prop, stores it as the category's active data and closes dialogs. Otherwise it
  /// ends the session through SetOnEnd and opens the not-enough-coins dialog.
  /// </summary>
  public void KupiItemSkuplje(){
    if (logicScript.getCurrentElementPrice () <= Konstante.brojKoina) {
      soundScript.PustiZvukInterface(8);
      ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());
      logicScript.SetCurrentElementBought();
      logicScript.SetActiveProp (logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
      logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
      SetSelectButton(SelectButtonType.Selected);
      Konstante.promenioDecorSobe = true;
      ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveDijaloge();
    } else {

      soundScript.PustiZvukInterface(2);
      logicScript.SetOnEnd();
      ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();

    }
  }

  /// <summary>
  /// Handles a tap on the context button. Branches are tested in a fixed order, so the first
  /// matching state wins: selectable, premium (only when not full game), install-game, buyable and
  /// not yet unlocking, unlocking, then locked. A state that matches none does nothing.
  /// </summary>
  private void ClickedSelectedButton(){
    if (logicScript.IsCurrentElementSelect()) {
      if (logicScript.IsCurrentElementSelected()) {
        soundScript.PustiZvukInterface(2);
      } else {
        soundScript.PustiZvukInterface(0);
      }
      // Making the element the active prop and saving it as the category's active data happen even
      // when it was already selected; only the sound differs.
      logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
      logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
      SetSelectButton (SelectButtonType.Selected);
      Konstante.promenioDecorSobe = true;
      //signaliziram misiji
      if (MisijeGlavnaKontrola.kontrolaMisija != null) {
        MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (MisijeGlavnaKontrola.imeZadatka.Mission34_Change_all_the_furniture_in_the_living_room_once,1,logicScript.getCurrentCategoryIndex());
      }
    } else if (logicScript.IsCurrentElementPremium () && !Konstante.fullGame) {
      soundScript.PustiZvukInterface(4);
      logicScript.SetOnEnd();
      logicScript.GetActiveData();
      Konstante.shopIzDnevne = true;
      ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaPremium();
    } else if (logicScript.IsCurrentElementForInstallGame()) {
      soundScript.PustiZvukInterface(0);
      // The element's tipOtklj decides which install-game dialog opens: InstallGame1 gives dialog
      // 1, and any other value gives dialog 2.
      if (logicScript.catArray [logicScript.getCurrentCategoryIndex ()].elements [logicScript.getCurrentElementIndex (logicScript.getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.InstallGame1) {
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(1);
      } else {
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(2);
      }
    } else if (logicScript.IsCurrentElementBuyable () && !logicScript.IsCurrentElementUnlockingAtTheMoment ()) {

      Debug.Log("*** Item je buyable :) ***");

      // For a buyable element, paying coins starts a timed unlock rather than an immediate
      // selection; SetAppropriateSelectButton then shows the Unlocking face.
      if (logicScript.getCurrentElementPrice () <= Konstante.brojKoina) {
        soundScript.PustiZvukInterface(8);
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(logicScript.getCurrentElementPrice());

        logicScript.SetCurrentElementUnlockingInProgress();
        SetAppropriateSelectButton();
      } else {

        soundScript.PustiZvukInterface(2);
        int prom = logicScript.getCurrentElementPrice();
        // The shortfall is priced at one diamond per 50 coins, rounded by Mathf.RoundToInt, which
        // rounds halves to even. For example, price 230 with 100 coins gives a difference of 130,
        // 2.6 and 3 diamonds; a difference of 125 gives 2.5 and 2 diamonds.
        int ukupnaRazlika = prom - Konstante.brojKoina;
        float koliko = ukupnaRazlika /50f;//koliko dijamanata kosta razlika
        koliko = Mathf.RoundToInt(koliko);
        // Any shortfall of 50 or less costs exactly one diamond. Without this, a difference of 20
        // would round 0.4 down to 0 diamonds.
        if (ukupnaRazlika <= 50) {
          koliko = 1;
        }
        logicScript.SetOnEnd();

        // The shortfall and the diamond count are stored in Konstante for BuyItem, which the
        // exchange dialog path relies on; without enough diamonds the not-enough-coins dialog
        // opens instead.
        if (Konstante.brojDijamanata >= koliko) {
          Konstante.brojKoinaKojiFaleDoCene = ukupnaRazlika;
          Konstante.brojDijamantaZaTrade = (int) koliko;
          ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
        }
        else {
        ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
        }
      }
    } else if (logicScript.IsCurrentElementUnlockingAtTheMoment()) {
      // Finishing an unlock early costs the element's unlock-now price in diamonds.
      if (logicScript.GetUnlockNowPriceOfCurrentElement() <= Konstante.brojDijamanata) {
        soundScript.PustiZvukInterface(8);
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.GetUnlockNowPriceOfCurrentElement());

        logicScript.ImmediateUnlockOfCurrentElement();
        SetAppropriateSelectButton();
        // Re-enters this method so the element is handled again under its new state after the
        // immediate unlock.
        ClickedSelectedButton();
      } else {
        soundScript.PustiZvukInterface(2);
      }
    }else if (logicScript.IsCurrentElementLocked()) {
      soundScript.PustiZvukInterface(4);
    }
  }

  /// <summary>
  /// Undoes SetObjects, then passes the session end and the active data back to logicScript, the
  /// same pair of calls Exit makes.
  /// </summary>
  void OnDisable(){
    ReturnObjects();
    logicScript.SetOnEnd();
    logicScript.GetActiveData();
    soundScript.ZaustaviSveZvuke();
  }

  /// <summary>
  /// Index of the highlighted category, set by ButtonSetActive; the left and right arrows step
  /// within this category.
  /// </summary>
  private int activeButtonIndex;
  public GameObject[] activeButtons;

	void Update(){
		// Escape leaves the screen only while no dialog is flagged as active in Konstante.
		if (Input.GetKeyUp(KeyCode.Escape) && !Konstante.dialogActive) {
			Exit();
		}

    if (Input.GetMouseButtonDown(0)) {
      Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
      RaycastHit hit;
      if (Physics.Raycast(ray, out hit)) {
        // The context button is hit as a collider named "SelectButtons" and holds six child faces.
        // Each active face is animated, so pom ends up holding the name of the last active one.
        // btnSelect must have at least six children.
        if (hit.transform.name == "SelectButtons") {
          if (btnSelect.GetChild(0).gameObject.activeSelf) {
            AnimacijaDugmeta(btnSelect.GetChild(0).name,0);
          }
          if (btnSelect.GetChild(1).gameObject.activeSelf) {
            AnimacijaDugmeta(btnSelect.GetChild(1).name,0);
          }
          if (btnSelect.GetChild(2).gameObject.activeSelf) {
            AnimacijaDugmeta(btnSelect.GetChild(2).name,0);
          }
          if (btnSelect.GetChild(3).gameObject.activeSelf) {
            AnimacijaDugmeta(btnSelect.GetChild(3).name,0);
          }
          if (btnSelect.GetChild(4).gameObject.activeSelf) {
            AnimacijaDugmeta(btnSelect.GetChild(4).name,0);
          }
          if (btnSelect.GetChild(5).gameObject.activeSelf) {
            AnimacijaDugmeta(btnSelect.GetChild(5).name,0);
          }

        }else{
          AnimacijaDugmeta(hit.transform.name,0);
        }//nije select button
        // Only these nine transforms are recorded; a press on anything else leaves tempTransform
        // as it was.
        if (hit.transform == btn_Zid_Dugme)
        {
          tempTransform = btn_Zid_Dugme;
        }
        if (hit.transform == btn_Pod_Dugme)
        {
          tempTransform = btn_Pod_Dugme;
        }
        if (hit.transform == btn_Tepih_Dugme)
        {
          tempTransform = btn_Tepih_Dugme;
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
    } else if (Input.GetMouseButtonUp(0)) {
      Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
      RaycastHit hit;
      if (Physics.Raycast(ray, out hit)) {
        // All six release calls act on the name stored in pom, since AnimacijaDugmeta ignores its
        // string argument on release.
        if (hit.transform.name == "SelectButtons") {
          AnimacijaDugmeta (btnSelect.GetChild(0).name,1);
          AnimacijaDugmeta (btnSelect.GetChild(1).name,1);
          AnimacijaDugmeta (btnSelect.GetChild(2).name,1);
          AnimacijaDugmeta (btnSelect.GetChild(3).name,1);
          AnimacijaDugmeta (btnSelect.GetChild(4).name,1);
          AnimacijaDugmeta (btnSelect.GetChild(5).name,1);


        }else{
          AnimacijaDugmeta (hit.transform.name,1);
        }//nije select button
        if (hit.transform == tempTransform)
        {
          // btn_Pod_Dugme, btn_Tepih_Dugme and btn_Zid_Dugme open categories 1, 3 and 2, stepping
          // forward. The colouring controls follow whether the newly shown element can be
          // coloured.
          if (hit.transform == btn_Pod_Dugme)
          {
            soundScript.PustiZvukInterface(0);
            ClickOnButton(1, NextOrPrev.next);
            if (logicScript.ReturnIsColorableElement()){
              ActivateColoringButtons(1,NextOrPrev.next);
            }
            else{
              DeactivateColoringButtons();
            }
          }
          if (hit.transform == btn_Tepih_Dugme)
          {
            soundScript.PustiZvukInterface(0);
            ClickOnButton(3, NextOrPrev.next);

            if (logicScript.ReturnIsColorableElement()){
              ActivateColoringButtons(3,NextOrPrev.next);
            }
            else{
              DeactivateColoringButtons();
            }
          }
          if (hit.transform == btn_Zid_Dugme)
          {
            soundScript.PustiZvukInterface(0);
            ClickOnButton(2, NextOrPrev.next);
            if (logicScript.ReturnIsColorableElement()){
              Debug.Log("Element se boji");
              ActivateColoringButtons(2,NextOrPrev.next);
            }
            else{
              DeactivateColoringButtons();
              Debug.Log("Element se ne boji");
            }
          }

          // The arrows reuse activeButtonIndex, so they move within whichever category was last
          // opened.
          if (hit.transform == btnLeft)
          {
            soundScript.PustiZvukInterface(3);
            ClickOnButton(activeButtonIndex, NextOrPrev.previous);
            if (logicScript.ReturnIsColorableElement()){
              ActivateColoringButtons(logicScript.getCurrentCategoryIndex(),NextOrPrev.previous);
            }
            else{
              DeactivateColoringButtons();
            }
          }
          if (hit.transform == btnRight)
          {
            soundScript.PustiZvukInterface(3);
            ClickOnButton(activeButtonIndex, NextOrPrev.next);
            if (logicScript.ReturnIsColorableElement()){
              ActivateColoringButtons(logicScript.getCurrentCategoryIndex(),NextOrPrev.previous);
            }
            else{
              DeactivateColoringButtons();
            }
          }
          if (hit.transform == btnSelect)
          {
            ClickedSelectedButton();
          }
          // The coin and diamond buttons save the session state and set shopIzDnevne before
          // opening their shop.
          if (hit.transform == btnCoins)
          {
            soundScript.PustiZvukInterface(0);
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            Konstante.shopIzDnevne = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
          }
          if (hit.transform == btnDiamonds)
          {
            soundScript.PustiZvukInterface(0);
            logicScript.SetOnEnd();
            logicScript.GetActiveData();
            Konstante.shopIzDnevne = true;
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
          }
          if (hit.transform == btnExit)
          {
            soundScript.PustiZvukInterface(0);
            Exit();
          }
        }
      } else {
        // A release that hits no collider still releases the animation of the last pressed button.
        AnimacijaDugmeta(pom, 1);
      }
    }
	}//end update


  /// <summary>
  /// Saves the session the same way OnDisable does, frees unreferenced assets through
  /// Resources.UnloadUnusedAssets, then switches screens through UpaliSobuDnevnu.
  /// </summary>
  private void Exit(){
    logicScript.SetOnEnd();
    logicScript.GetActiveData();
    Resources.UnloadUnusedAssets();
    ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSobuDnevnu();
  }

  private void ClickDown(Transform button){
    animButtonOn = true;
    animatingTransform = button;
  }

  /// <summary>
  /// Hides the new-item marker first; it is shown again only if the forward step lands on an unseen
  /// element. Other categories are reset and this one is highlighted before stepping.
  /// </summary>
  private void ClickOnButton(int buttonIndex, NextOrPrev nextOrPrev)
  {
    newItemDugme.SetActive(false);

    logicScript.ResetOtherElements(buttonIndex);
    ButtonSetActive(buttonIndex);
    if (nextOrPrev == NextOrPrev.next)
    {
      // Stepping forward visits unseen elements before others while any remain, which also marks
      // the new element with newItemDugme.
      if (logicScript.getUnseenElements(buttonIndex).Count > 0) {
        Debug.Log("--> Decor Dnevna Interface : Click On Button : getUnseenElements .Count > 0 " + buttonIndex);
        logicScript.ViewNextUnseenElement(buttonIndex);
        newItemDugme.SetActive(true);
      }else {
        Debug.Log("--> Decor Dnevna Interface : Click On Button : getUnseenElements .Count == 0 " + buttonIndex);
        logicScript.ViewNextElement(buttonIndex);
      }

    }//end if
    else
    {
      Debug.Log("--> Decor Dnevna Interface : Click On Button : ViewPrevElement " + buttonIndex);
      logicScript.ViewPrevElement(buttonIndex);
    }

    // Badges are refreshed after the step because viewing an unseen element can lower a category's
    // count.
    SetElementText(logicScript.GetCurrentElementName());
    CheckNewElements();
    SetAppropriateSelectButton();
  }

  /// <summary>
  /// Highlights exactly one entry of activeButtons and records its index. buttonIndex must be below
  /// activeButtons.Length; indices 1 to 3 are used here.
  /// </summary>
  private void ButtonSetActive(int buttonIndex)
  {
    for (int i = 0; i < activeButtons.Length; i++)
    {
      activeButtons[i].SetActive(false);
    }//end for i
    activeButtons[buttonIndex].SetActive(true);
    activeButtonIndex = buttonIndex;
  }

  private void DeactivateColoringButtons()
  {
    coloringScript.gameObject.SetActive(false);
    forColoring.SetActive(false);
  }//end test deactivating coloring buttons

  void PrintColorArray(Color[] colorsForMenu) {
    string pom = string.Empty;
    for (int i = 0; i < colorsForMenu.Length; i++) {
      pom += " " + colorsForMenu[i].ToString();
    }//end for idn
    Debug.Log("lista boja je : " + pom);
  }

  /// <summary>
  /// Applies colour colorIndex to the element that is current in the current category.
  /// </summary>
  public void ColorStuff(int colorIndex)
  {
    logicScript.ColorElement(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()), colorIndex);
  }

  /// <summary>
  /// Fills the SliderClickerRotational on coloringScript with the element's colours and its current
  /// colour index before the controls are made visible.
  /// </summary>
  private void ActivateColoringButtons(int testCategoryIndex,NextOrPrev nextOrPrev){//kategorija od sobe, odnosno od pozvane dugmeta
    int testColorPalleteLength = 0;
    testColorPalleteLength = logicScript.getColorPaletteLengthForCurrentElement (testCategoryIndex);

    Color[]  boje = logicScript.getColorsForElement(testCategoryIndex,logicScript.getCurrentElementIndex(testCategoryIndex));

    coloringScript.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(boje, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
    coloringScript.gameObject.SetActive(true);
    forColoring.SetActive(true);
  }//end test back forward buttons

  private void ActivateColoringButtonsForCurrentElement(int testCategoryIndex){//kategorija od sobe, odnosno od pozvane dugmeta
    logicScript.ViewElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
    int testColorPalleteLength = 0;
    testColorPalleteLength = logicScript.getColorPaletteLengthForCurrentElement (logicScript.getCurrentElementIndex(testCategoryIndex));
    if (testColorPalleteLength > 1){
      Color[] colorsForMenu = logicScript.getColorsForElement(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex));
      coloringScript.GetComponent<BojaDugmeMenjanjeBoja>().Setuj_Vrednosti(colorsForMenu, logicScript.getCurrentColorIndex(testCategoryIndex, logicScript.getCurrentElementIndex(testCategoryIndex)));
      coloringScript.gameObject.SetActive(true);
      forColoring.SetActive(true);
    }else{
      DeactivateColoringButtons();
    }
  }//end test back forward buttons

  /// <summary>
  /// Writes the same text to both name meshes.
  /// </summary>
  public void SetElementText(string texttt){
    ElementName.text = texttt;
    ElementNameFront.text = texttt;
  }

  /// <summary>
  /// Picks the face from the element state with a fixed priority, so an element that is both
  /// premium and buyable shows Premium when the game is not full. If nothing matches, only a log
  /// line is written and the button keeps its previous face.
  /// </summary>
  public void SetAppropriateSelectButton()
  {
    if (logicScript.IsCurrentElementSelected()) {
      SetSelectButton(SelectButtonType.Selected);
    } else if (logicScript.IsCurrentElementUnlockingAtTheMoment()) {
      SetSelectButton(SelectButtonType.Unlocking);
    }else if (logicScript.IsCurrentElementLocked()) {
      SetSelectButton(SelectButtonType.LockedUntil);
    } else if (logicScript.IsCurrentElementSelect()){
      SetSelectButton(SelectButtonType.Select);
    } else if (logicScript.IsCurrentElementForDialyBonus()) {
      SetSelectButton(SelectButtonType.DialyBonus);
    } else if (logicScript.IsCurrentElementForStones()) {
      SetSelectButton(SelectButtonType.GameStones);
    } else if (logicScript.IsCurrentElementForInstallGame()) {
      SetSelectButton(SelectButtonType.InstallGame);
    } else if (logicScript.IsCurrentElementPremium() && !Konstante.fullGame) {
      SetSelectButton(SelectButtonType.Premium);
    } else if (logicScript.IsCurrentElementBuyable()) {
      SetSelectButton(SelectButtonType.Buy);
    } else {
      Debug.Log("Greska Decor Dnevna Interfejs");

    }
  }

  /// <summary>
  /// Unlocking sets the unlock-now price and times before Activate, while Buy activates first and
  /// then writes the price. Selected also hides the new-item marker.
  /// </summary>
  public void SetSelectButton(SelectButtonType selectButtType)
  {
    if (selectButtType == SelectButtonType.Selected)
    {
      btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
      newItemDugme.SetActive(false);
    }//end if selected
    else if (selectButtType == SelectButtonType.Unlocking) {
      btnSelect.GetComponent<SelectButtonInterface>().SetUnlockNowPriceText (logicScript.GetUnlockNowPriceOfCurrentElement());
      btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtTime(logicScript.GetUnlockTimeOfCurrentElement(),logicScript.GetTotalUnlockTimeOfCurrentElement());
      btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Unlocking);
    }
    else if (selectButtType == SelectButtonType.LockedUntil)
    {
      btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
      btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText (logicScript.getCurrentElementUnlockLvl());
    }//end if locked
    else if (selectButtType == SelectButtonType.Select)
    {
      btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
    }//end if select
    else if (selectButtType == SelectButtonType.DialyBonus)
    {
      btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.DialyBonus);
    } else if (selectButtType == SelectButtonType.GameStones) {
      btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.GameStones);
    } else if (selectButtType == SelectButtonType.InstallGame) {
      btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
    } else if (selectButtType == SelectButtonType.Premium) {
      btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
    } else if (selectButtType == SelectButtonType.Buy) {
      btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
      btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
    }//end if buy
  }

  public TextMesh ElementName;
  public TextMesh ElementNameFront;

  /// <summary>
  /// A press (on == 0) stores arg in pom and sets the Animator bool "dugmePritisnuto" on the object
  /// found by that name. Any other value clears the bool on the object named by pom, ignoring arg.
  /// Objects without an Animator, or not found by GameObject.Find, are skipped.
  /// </summary>
  private void AnimacijaDugmeta(string arg,int on){
    if (on == 0) {
      pom = arg;
      if (GameObject.Find (pom)!= null && GameObject.Find (pom).GetComponent<Animator>()!= null) {
        GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
      }
    } else {

      if (GameObject.Find (pom)!= null && GameObject.Find (pom).GetComponent<Animator>()!= null) {

        GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
      }
    }
  }
}
