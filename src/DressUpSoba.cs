/*
 * Runs the dress-up screen: it reads taps and drags on a 3D HUD by raycasting from HUDCamera, and
 * turns each tap into a category, arrow, purchase or navigation action while horizontal drags turn
 * the model. Item state lives in the DressCharacter held in logicScript; this class asks it which
 * element is current and what unlock state that element has, then mirrors that state on the select
 * button through SetAppropriateSelectButton and SetSelectButton. Every successful purchase or
 * unlock ends with the same steps: mark the element bought, make it the active prop, store the
 * category's active data, show Selected and set Konstante.promenioOutFit. OnEnable starts on
 * category 0, and Exit and OnDisable save the active data. Exit can also send a summary of the
 * outfit, but only while the static flag jednomPosaljiNaFirebase is still true.
 */
using UnityEngine;
using System.Collections.Generic;


public class DressUpSoba: MonoBehaviour {

	public KontrolaAnimacija animacije;
	public DressCharacter logicScript;
	public PodesavanjeModela podModela;

	public Transform btn_Oci;
	public Transform btn_Krzna;
	public Transform btn_Naocare;

	public Transform btn3_Kostimi;
	public Transform btn3_OutFiti;
	public Transform btn3_KapeKose;

	public Transform btnLeft;
	public Transform btnRight;
	public Transform btnExit;
	public Transform btnFriends;
	public Transform btnSelect;
	public Transform btnCoins;
	public Transform btnDiamonds;
	public Transform btnScreenshot;
	public Transform btnManikir;
	public Transform btnMakeup;

	private Transform tempTransform;

	/// <summary>
	/// Highlight objects indexed by category number; ButtonSetActive shows exactly one of them and
	/// records its index in activeButtonIndex.
	/// </summary>
	public GameObject[] activeButtons;
	/// <summary>
	/// Indexed in the same order as the list from
	/// GetCategoryIndecesAndElementsNumberForUnseenElements; each badge that is shown writes its
	/// count to a TextMesh on child 1 or child 0.
	/// </summary>
	public GameObject[] newItemBadges;
	/// <summary>
	/// Marker shown when navigation lands on an unseen element; it is hidden at the start of every
	/// navigation and whenever the select button turns Selected.
	/// </summary>
	public GameObject newItemDugme;
	/// <summary>
	/// Category whose highlight is on; the arrows page this category when the costumes path is not
	/// active.
	/// </summary>
	int activeButtonIndex;
     

	public KontrolaZvuka soundScript;

	public GameObject kolajderZaRotate;

	public GameObject rotateTutorial;
	public static bool outfitBoys;
	public static bool outfitGirls;

	public TextMesh ElementName;
	public TextMesh ElementNameFront;
	public Transform ControlFlow;
	public Transform ControlCoins;

	public Camera HUDCamera;
	/// <summary>
	/// Time.time of the last press; a release counts as a tap only if it comes within 0.25 seconds
	/// of this.
	/// </summary>
	float vremeKlika;

	/// <summary>
	/// Drag state: set by a press on PozadinaCol and cleared by any release, whatever it hits.
	/// </summary>
	bool poceoRotate;
	Vector3 pocetnaPozMis;

	public Transform rotateTransform;
	float pocetnaRotacija;
	bool firstTime = true;

	public enum NextOrPrev {
		next,
		previous,
	}

	/// <summary>
	/// Category of the last category-button tap; the value 2 routes the arrows to the costumes
	/// path. OnEnable resets it to 0.
	/// </summary>
	int aktivanIndeks = 0;

	public ScreenShotKontroler screenShootKontroler;
     
	/// <summary>
	/// Static, so its value survives screen changes; once IspitajIPosaljiNaFireBase sends, it stays
	/// false and later exits skip the check.
	/// </summary>
	public static bool jednomPosaljiNaFirebase = true;

	/// <summary>
	/// Mirrors SelectButtonInterface.SelectButtonType; SetSelectButton translates each value, with
	/// LockedUntil becoming LockedUntilLevel.
	/// </summary>
	public enum SelectButtonType {

		Selected,
		LockedUntil,
		Select,
		Premium,
		Buy,
		DialyBonus,
		InstallGame,
		GameStones,
        BuyDiamonds,
        WatchVideo
	}

	/// <summary>
	/// Completes a coin-to-diamond exchange by handing the CoinsKontroler Konstante.brojKoina and
	/// the diamond count that ClickedSelectedButton stored in Konstante.brojDijamantaZaTrade. It
	/// then runs the shared purchase steps. Example: a price of 230 with 100 coins stored 3
	/// diamonds, so 100 and 3 are passed.
	/// </summary>
	public void BuyItem()
	{
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina(Konstante.brojKoina);
		ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamantaZaTrade);

		KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);



		logicScript.SetCurrentElementBought();
		// The element index is read for the current category, so the prop applied is the element
		// being viewed.
		logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(),logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
		logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
		SetSelectButton(SelectButtonType.Selected);
		Konstante.promenioOutFit = true;
	}

    /// <summary>
    /// Spends Konstante.brojDijamanataZaUnlockNow, which the locked branch of ClickedSelectedButton
    /// filled from the element's diamond price. The element is marked unlocked-now and bought
    /// before the shared purchase steps run.
    /// </summary>
    public void UnlockNowItem()
    {
        ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(Konstante.brojDijamanataZaUnlockNow);

        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(8);

        logicScript.setCurrentElementUnlockedNow();
        logicScript.SetCurrentElementBought();
        logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
        logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
        SetSelectButton(SelectButtonType.Selected);
        Konstante.promenioOutFit = true;
    }

	/// <summary>
	/// Runs every time the screen is shown. It shows the rotate tutorial and drag collider, sets
	/// white ambient light and the idle animation, and resets to category 0: it refreshes the
	/// badges, shows the arrows, then views, highlights and names that category's current element.
	/// </summary>
	void OnEnable()
	{
		rotateTutorial.SetActive(true);
		kolajderZaRotate.SetActive(true);
		Konstante.dressUpSobaAktivna = true;
		podModela.PodesiModelDressUp();

		RenderSettings.ambientLight = Color.white;

		animacije.PustiIdleDressUp();

		aktivanIndeks = 0;

		CheckNewElements();

		ActivateArrows();
		logicScript.ViewElement(0,logicScript.getCurrentElementIndex(0));
		MarkNonCostumesButton(0);
		SetElementText(logicScript.GetElementName(0,logicScript.getCurrentElementIndex(0)));
	}

	/// <summary>
	/// Hides every badge first, so a category whose unseen count has dropped to zero loses its
	/// badge. It then shows a badge with the count for each positive entry; for example, the list
	/// [0,3,0] shows only badge 1 with the text 3.
	/// </summary>
	void CheckNewElements()
	{
		for (int i = 0; i < newItemBadges.Length; i++) {
			newItemBadges[i].gameObject.SetActive(false);
		}

		List<int> indices = new List<int>();
		indices = logicScript.GetCategoryIndecesAndElementsNumberForUnseenElements();
		for (int i = 0; i < indices.Count; i++) {
			if(indices[i]>0)
			{

				newItemBadges[i].SetActive(true);
				// Child 1 is tested before child 0, so each badge that is shown needs at least two
				// children, and a TextMesh on child 1 wins when both children have one.
				if(newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>() != null)
				{
					newItemBadges[i].transform.GetChild(1).GetComponent<TextMesh>().text = indices[i].ToString();
				}
				else if(newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>() != null)
				{
					newItemBadges[i].transform.GetChild(0).GetComponent<TextMesh>().text = indices[i].ToString();
				}
			}
		}
	}

	/// <summary>
	/// Coin purchase at the element's price. With enough coins (a balance equal to the price
	/// counts), it deducts the price, runs the shared purchase steps and closes all dialogs.
	/// Otherwise it calls SetOnEnd and opens the not-enough-coins dialog.
	/// </summary>
	public void KupiItemSkuplje(){
		if(logicScript.getCurrentElementPrice()<=Konstante.brojKoina)
		{
			soundScript.PustiZvukInterface(8);
			ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina( logicScript.getCurrentElementPrice());

			logicScript.SetCurrentElementBought();
			logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(),logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
			logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
			SetSelectButton(SelectButtonType.Selected);
			Konstante.promenioOutFit = true;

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
	/// Acts on a select-button tap by the first state that matches, in this order: selectable,
	/// premium (only without Konstante.fullGame), install-game, stones, coin price, diamond price,
	/// watch-video, locked. This chain is separate from the one in SetAppropriateSelectButton,
	/// which tests its states in a different order, so changing either chain needs checking against
	/// the other.
	/// </summary>
	void ClickedSelectedButton(){
        
        if(logicScript.IsCurrentElementSelect())
		{
			if(logicScript.IsCurrentElementSelected())
			{
				soundScript.PustiZvukInterface(2);
			}else
			{
				soundScript.PustiZvukInterface(0);
			}	
			// Runs even when the element is already selected; only the sound differs between the
			// two cases.
			logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(),logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
			logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
			SetSelectButton(SelectButtonType.Selected);
			Konstante.promenioOutFit = true;			
		}

		else if(logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
		{
			Debug.Log("Item je premium");
			soundScript.PustiZvukInterface(2);
			// Active data is saved before the premium shop opens, and shopIzDressUp records that
			// the shop was opened from this screen.
			logicScript.SetOnEnd();
			logicScript.GetActiveData();
			Konstante.shopIzDressUp = true;
			ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaPremium();
			
		}

		else if(logicScript.IsCurrentElementForInstallGame())
		{
			soundScript.PustiZvukInterface(0);
			
			// The element's tipOtklj picks the dialog: InstallGame1 gives 1 and any other value
			// gives 2.
			if(logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj== Konstante.DayType.InstallGame1)
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(1);
			}else{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().DijalogZaInstallGame(2);
			}
		}

		else if(logicScript.IsCurrentElementForStones())
		{
			soundScript.PustiZvukInterface(0);
			
			// StickerCollection1 through StickerCollection5 map to stone dialogs 0 through 4; any
			// other tipOtklj opens nothing after the sound.
			if(logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj== Konstante.DayType.StickerCollection1)
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().PrikaziDijalogZaGameStone(0);
			}
			else if(logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj== Konstante.DayType.StickerCollection2)
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().PrikaziDijalogZaGameStone(1);
			}
			else if(logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj== Konstante.DayType.StickerCollection3)
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().PrikaziDijalogZaGameStone(2);
			}
			else if(logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj== Konstante.DayType.StickerCollection4)
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().PrikaziDijalogZaGameStone(3);
			}
			else if(logicScript.catArray[logicScript.getCurrentCategoryIndex()].elements[logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex())].tipOtklj== Konstante.DayType.StickerCollection5)
			{
				ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().PrikaziDijalogZaGameStone(4);
			}
		}
		else if(logicScript.IsCurrentElementBuyable())
		{
			if(logicScript.getCurrentElementPrice()<=Konstante.brojKoina)
			{
				soundScript.PustiZvukInterface(8);
				ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojKoina( logicScript.getCurrentElementPrice());

				logicScript.SetCurrentElementBought();
				logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(),logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
				logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
				SetSelectButton(SelectButtonType.Selected);
				Konstante.promenioOutFit = true;
			}
			else
			{
				KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(2);

				int razlikaPrice;
				float stoeDijamantaTreba;

				int cena = logicScript.getCurrentElementPrice();
				razlikaPrice = cena - Konstante.brojKoina;
				// The coins still missing are converted to diamonds at 50 coins each, rounded with
				// Mathf.RoundToInt, which sends halves to the even integer. Examples: a price of
				// 230 with 100 coins leaves 130 missing, 2.6, so 3 diamonds; 125 missing gives
				// 2.5, so 2.
				stoeDijamantaTreba = razlikaPrice / 50f;
				stoeDijamantaTreba = Mathf.RoundToInt(stoeDijamantaTreba);
				// Sets a floor of one diamond: 30 missing gives 0.6, which already rounds to 1,
				// and 20 missing gives 0.4, which would round to 0 without this.
				if(razlikaPrice<= 50)
				{
					stoeDijamantaTreba = 1;
				}

				logicScript.SetOnEnd();

				// The exchange dialog opens only if the player holds enough diamonds; the missing
				// coins and the diamond count are stored in Konstante, and BuyItem spends that
				// diamond count.
				if (Konstante.brojDijamanata >= stoeDijamantaTreba) {
					Konstante.brojKoinaKojiFaleDoCene = razlikaPrice;
					Konstante.brojDijamantaZaTrade = (int)stoeDijamantaTreba;
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliMenjacnicuDijalog();
				} else {
					ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliNotEnoughCoinsDijalog();
				}
			}
		}
        else if (logicScript.IsCurrentElementBuyableDiamonds())
        {
            // Diamond-priced elements compare the price with the diamond balance; a shortfall
            // opens the diamond shop instead of an exchange.
            if (logicScript.getCurrentElementPrice() <= Konstante.brojDijamanata)
            {
                soundScript.PustiZvukInterface(8);
                ControlCoins.GetComponent<CoinsKontroler>().SmanjiBrojDijamanata(logicScript.getCurrentElementPrice());

                logicScript.SetCurrentElementBought();
                logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
                logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
                SetSelectButton(SelectButtonType.Selected);
                Konstante.promenioOutFit = true;
            }
            else
            {
                soundScript.PustiZvukInterface(2);

                logicScript.SetOnEnd();
                ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
            }
        }
        else if (logicScript.IsCurrentElementWatchVideo())
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                // Sends PustiVideoReklame with "dressup" to a scene object named Komunikacija, if
                // one exists; nothing is granted here, and OdgledaoVideoZaItem runs the grant.
                GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "dressup");
            }

        }
		else if(logicScript.IsCurrentElementLocked())
        {
			Debug.Log("Zakljucan Upali Locked Unitil Level");
            // Stores the diamond price and the element's level for the unlock-now dialog;
            // UnlockNowItem later spends the stored price.
            Konstante.brojDijamanataZaUnlockNow = logicScript.getCurrentElementPriceDiamonds();
            logicScript.SetOnEnd();
            UnlockNowDijalog.kojiLevel = logicScript.getCurrentElementLevel();
            ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliUnlockNowDijalog();

            soundScript.PustiZvukInterface(4);
        }
	}

	/// <summary>
	/// Grants the current element with no charge through the shared purchase steps.
	/// </summary>
	public void OdgledaoVideoZaItem()
	{
		logicScript.SetCurrentElementBought();
		logicScript.SetActiveProp(logicScript.getCurrentCategoryIndex(), logicScript.getCurrentElementIndex(logicScript.getCurrentCategoryIndex()));
		logicScript.SetActiveDataForCategory(logicScript.getCurrentCategoryIndex());
		SetSelectButton(SelectButtonType.Selected);
		Konstante.promenioOutFit = true;
	}

	/// <summary>
	/// Hides the drag collider, stops all sounds, resets the model rotation and clears
	/// dressUpSobaAktivna. It then saves the active data through SetOnEnd and GetActiveData.
	/// </summary>
	void OnDisable()
	{
		if (kolajderZaRotate != null) {
			kolajderZaRotate.SetActive (false);
		}

		soundScript.ZaustaviSveZvuke();

		if (rotateTransform != null) {
			rotateTransform.localEulerAngles = Vector3.zero;
		}

		Konstante.dressUpSobaAktivna = false;
		logicScript.SetOnEnd();
		logicScript.GetActiveData();
		ProveriOutFitKombinaciju();
	}

	void ProveriOutFitKombinaciju(){
		int glavaIs = logicScript.getActiveElementIndex(3);
		int torsoIs = logicScript.getActiveElementIndex(5);
		int kosaIs = logicScript.getActiveElementIndex(0);
		int glavaIIs = logicScript.getActiveElementIndex(2);
		int torsoII = logicScript.getActiveElementIndex(1);
		int odecaIs = logicScript.getActiveElementIndex(4);
	}

	void MarkCostumesButton(){
		ButtonSetActive(0);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
	}

	/// <summary>
	/// Highlights a category without navigating, so it relies on the current element already being
	/// set, as OnEnable does with ViewElement just before calling it.
	/// </summary>
	void MarkNonCostumesButton(int categoryIndex){
		ButtonSetActive(categoryIndex);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();
	}

	/// <summary>
	/// The costumes path sets the costume flag to true. Unlike the other path, it still follows
	/// nextOrPrev after a category switch: next shows an unseen element first if there is one,
	/// otherwise the next element. It then refreshes the highlight, name, select button and badges.
	/// </summary>
	void ClickOnCostumesButton(int category, NextOrPrev nextOrPrev){
		Debug.Log("**************** ClickOnCostumesButton");

		logicScript.PodesiCostumesSelectedBool(true);

		ActivateArrows();

		if(category!= logicScript.getCurrentCategoryIndex()){
			logicScript.ResetCategory(logicScript.getCurrentCategoryIndex());
		}

		newItemDugme.SetActive(false);
		if(nextOrPrev == NextOrPrev.next)
		{
			if(logicScript.getUnseenElements(category).Count > 0)
			{
				newItemDugme.SetActive(true);
				logicScript.ViewNextUnseenElement(category);
			}else{
				logicScript.ViewNextElement(category);
			}
		}else{
			logicScript.ViewPrevElement(category);
		}

		ButtonSetActive(category);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();

		CheckNewElements();
	}

	/// <summary>
	/// Switching to another category ignores nextOrPrev: the previous category is reset, then the
	/// first unseen element or else the next element is shown. Within the same category, next
	/// prefers unseen elements and previous steps back.
	/// </summary>
	public void ClickOnNonCostumesButton(int categoryIndex, NextOrPrev nextOrPrev){

		logicScript.PodesiCostumesSelectedBool(false);

		ActivateArrows();

		newItemDugme.SetActive(false);
		Debug.Log("categoryIndex:  "+ categoryIndex);
		if(categoryIndex!= logicScript.getCurrentCategoryIndex()){
			Debug.Log("razlicit je:________________");
			logicScript.ResetCategory(logicScript.getCurrentCategoryIndex());
			if(logicScript.getUnseenElements(categoryIndex).Count > 0)
			{
				newItemDugme.SetActive(true);
				Debug.Log("razlicit je:________________getUnseenElements");
				logicScript.ViewNextUnseenElement(categoryIndex);
			}else{
				Debug.Log("razlicit je:________________ViewElement "+ categoryIndex);
				Debug.Log("ovo ne valja za costumes jer na pocetku getCurrentElementIndex vraca 1000 i ne postavi nista");
				logicScript.ViewNextElement(categoryIndex);
			}
				
		}else
		if(nextOrPrev == NextOrPrev.next)
		{
			if(logicScript.getUnseenElements(categoryIndex).Count > 0)
			{
				newItemDugme.SetActive(true);
				Debug.Log("ViewNextUnseenElement:________________");
				logicScript.ViewNextUnseenElement(categoryIndex);
			}else{
				Debug.Log("ViewNextElement:________________");
				logicScript.ViewNextElement(categoryIndex);
			}
		}else{
			Debug.Log("ViewPrevElement:________________");
			logicScript.ViewPrevElement(categoryIndex);
		}

		ButtonSetActive(categoryIndex);
		SetElementText(logicScript.GetCurrentElementName());
		SetAppropriateSelectButton();

		CheckNewElements();
	}

	void DeActivateArrows(){
		btnLeft.gameObject.SetActive(false);
		btnRight.gameObject.SetActive(false);
	}

	void ActivateArrows(){
		btnLeft.gameObject.SetActive(true);
		btnRight.gameObject.SetActive(true);
	}
	/// <summary>
	/// buttonIndex must be a valid index into activeButtons; all highlights are turned off first,
	/// so exactly one stays on.
	/// </summary>
	void ButtonSetActive(int buttonIndex){

		for(int i=0;i<activeButtons.Length;i++){
			activeButtons[i].SetActive(false);
		}
		activeButtons[buttonIndex].SetActive(true);
		activeButtonIndex = buttonIndex;
	}

	/// <summary>
	/// Writes the same name to both TextMesh objects so they stay in sync.
	/// </summary>
	public void SetElementText(string texttt){
		ElementName.text  = texttt;
		ElementNameFront.text  = texttt;
	}

	/// <summary>
	/// Picks the label for the current element by the first state that matches: Selected, locked,
	/// selectable, daily bonus, stones, install game, premium (only without fullGame), coin price,
	/// diamond price, watch video. If none matches, the button keeps its previous state.
	/// </summary>
	public void SetAppropriateSelectButton(){
		Debug.Log("!!!!! SET APPROPRIATE SELECT BUTTON !!!!!");
		if(logicScript.IsCurrentElementSelected()){
			Debug.Log("IsCurrentElementSelected");
			SetSelectButton(SelectButtonType.Selected);
		}

		else if(logicScript.IsCurrentElementLocked())
		{
			Debug.Log("IsCurrentElementLocked");
			SetSelectButton(SelectButtonType.LockedUntil);
		}

		else if(logicScript.IsCurrentElementSelect())
		{
			Debug.Log("IsCurrentElementSelect");
			SetSelectButton(SelectButtonType.Select);
		}

		else if(logicScript.IsCurrentElementForDialyBonus())
		{
			Debug.Log("IsCurrentElementForDialyBonus");
			SetSelectButton(SelectButtonType.DialyBonus);
		}

		else if(logicScript.IsCurrentElementForStones())
		{
			Debug.Log("IsCurrentElementForStones");
			SetSelectButton(SelectButtonType.GameStones);
		}

		else if(logicScript.IsCurrentElementForInstallGame())
		{
			Debug.Log("IsCurrentElementForInstallGame");
			SetSelectButton(SelectButtonType.InstallGame);
		}
		else if(logicScript.IsCurrentElementPremium() && !Konstante.fullGame)
		{
			Debug.Log("IsCurrentElementPremium");
			SetSelectButton(SelectButtonType.Premium);
		}
		else if(logicScript.IsCurrentElementBuyable())
		{
			Debug.Log("IsCurrentElementBuyable");
			SetSelectButton(SelectButtonType.Buy);
		}
        else if (logicScript.IsCurrentElementBuyableDiamonds())
        {
            Debug.Log("IsCurrentElementBuyableDiamonds");
            SetSelectButton(SelectButtonType.BuyDiamonds);
        }
        else if(logicScript.IsCurrentElementWatchVideo())
        {
            Debug.Log("IsCurrentElementWatchVideo");
            SetSelectButton(SelectButtonType.WatchVideo);
        }

	}

	/// <summary>
	/// Translates to SelectButtonInterface. Selected also hides the new-item marker, LockedUntil
	/// writes the unlock level, and both Buy and BuyDiamonds write getCurrentElementPrice through
	/// different text setters.
	/// </summary>
	public void SetSelectButton(SelectButtonType selectButtType){
		if(selectButtType== SelectButtonType.Selected){
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Selected);
            newItemDugme.SetActive(false);
		}

        else if(selectButtType== SelectButtonType.LockedUntil)
        {
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.LockedUntilLevel);
            btnSelect.GetComponent<SelectButtonInterface>().SetUnlockAtLevelText(logicScript.getCurrentElementUnlockLvl());
        }

		else if(selectButtType == SelectButtonType.DialyBonus)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.DialyBonus);
		}

		else if(selectButtType == SelectButtonType.GameStones)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.GameStones);
		}

		else if(selectButtType == SelectButtonType.InstallGame)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.InstallGame);
		}

		else if(selectButtType == SelectButtonType.Select)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Select);
		}
		else if(selectButtType == SelectButtonType.Premium)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Premium);
		}
		else if(selectButtType == SelectButtonType.Buy)
		{
			btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.Buy);
			btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceText(logicScript.getCurrentElementPrice());
		}
        else if (selectButtType == SelectButtonType.BuyDiamonds)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.BuyDiamonds);
            btnSelect.GetComponent<SelectButtonInterface>().SetBuyPriceTextDiamonds(logicScript.getCurrentElementPrice());
        }
        else if (selectButtType == SelectButtonType.WatchVideo)
        {
            btnSelect.GetComponent<SelectButtonInterface>().Activate(SelectButtonInterface.SelectButtonType.WatchVideo);
        }
	}

	/// <summary>
	/// Escape exits unless a dialog is active. A tap is a press and a release on the same transform
	/// within 0.25 seconds. The press records the target in tempTransform and starts the press
	/// animation; the release ends the animation and performs the action. While poceoRotate is set,
	/// the model rotation updates every frame.
	/// </summary>
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape) && !Konstante.dialogActive) {
			Exit ();
		}

		if(Input.GetMouseButtonDown(0)){
			if(rotateTutorial.activeInHierarchy){
				rotateTutorial.SetActive(false);
			}
			vremeKlika = Time.time;

			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit)){

				// The select button's first six children are its state views; each active one gets
				// the press animation by name, so btnSelect needs at least six children.
				if (hit.transform.name == "SelectButtons"){
					if(btnSelect.GetChild(0).gameObject.activeSelf)
					{
						AnimacijaDugmeta( btnSelect.GetChild(0).name,0);
					}
					if(btnSelect.GetChild(1).gameObject.activeSelf)
					{
						AnimacijaDugmeta( btnSelect.GetChild(1).name,0);
					}
					if(btnSelect.GetChild(2).gameObject.activeSelf)
					{
						AnimacijaDugmeta( btnSelect.GetChild(2).name,0);
					}
					if(btnSelect.GetChild(3).gameObject.activeSelf)
					{
						AnimacijaDugmeta( btnSelect.GetChild(3).name,0);
					}
					if(btnSelect.GetChild(4).gameObject.activeSelf)
					{
						AnimacijaDugmeta( btnSelect.GetChild(4).name,0);
					}
					if(btnSelect.GetChild(5).gameObject.activeSelf)
					{
						AnimacijaDugmeta( btnSelect.GetChild(5).name,0);
					}
				}
				else
				{
					AnimacijaDugmeta(hit.transform.name,0);
				}



				Debug.Log(hit.transform.name);

				if(hit.transform.name=="PozadinaCol")
				{
					Debug.Log("poceo rotate");
					pocetnaPozMis = Input.mousePosition;
					// The drag starts from the model's current y angle and the current mouse
					// position.
					pocetnaRotacija = rotateTransform.localEulerAngles.y;
					poceoRotate = true;
				}

				if(hit.transform == btn_Oci)
				{
					tempTransform = btn_Oci;
				}

				if(hit.transform == btn_Krzna)
				{
					tempTransform = btn_Krzna;
				}

				if(hit.transform == btn_Naocare)
				{
					tempTransform = btn_Naocare;
				}

				if(hit.transform == btn3_Kostimi)
				{
					tempTransform = btn3_Kostimi;
				}


				if(hit.transform == btn3_OutFiti)
				{
					tempTransform = btn3_OutFiti;
				}

				if(hit.transform == btn3_KapeKose)
				{
					tempTransform = btn3_KapeKose;
				}

				if(hit.transform == btnLeft)
				{
					tempTransform = btnLeft;
				}

				if(hit.transform == btnRight)
				{
					tempTransform = btnRight;
				}

				if(hit.transform == btnSelect)
				{
					tempTransform = btnSelect;
				}

				if(hit.transform == btnCoins)
				{
					tempTransform = btnCoins;
				}

				if(hit.transform == btnDiamonds)
				{
					tempTransform = btnDiamonds;
				}

				if(hit.transform == btnScreenshot)
				{
					tempTransform = btnScreenshot;
				}

				if(hit.transform == btnExit)
				{
					tempTransform = btnExit;
				}

				if(hit.transform == btnFriends)
				{
					tempTransform = btnFriends;
				}

				if(hit.transform == btnManikir)
				{
					tempTransform = btnManikir;
				}

				if(hit.transform == btnMakeup)
				{
					tempTransform = btnMakeup;
				}

				// Category buttons whose names contain DuggmeKategorije are tap targets too; on
				// release they only play a sound here.
				if(hit.transform.name.Contains("DuggmeKategorije"))
				{
					tempTransform = hit.transform;
				}
			} 
		}
		else if(Input.GetMouseButtonUp(0))
		{
			poceoRotate = false;
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(ray, out hit)){

				if (hit.transform.name == "SelectButtons"){
					AnimacijaDugmeta( btnSelect.GetChild(0).name,1);
					AnimacijaDugmeta( btnSelect.GetChild(1).name,1);
					AnimacijaDugmeta( btnSelect.GetChild(2).name,1);
					AnimacijaDugmeta( btnSelect.GetChild(3).name,1);
					AnimacijaDugmeta( btnSelect.GetChild(4).name,1);
					AnimacijaDugmeta( btnSelect.GetChild(5).name,1);
				}
				else
				{
					AnimacijaDugmeta(hit.transform.name,1);
				}

				// Both conditions are needed: a release over a different object, or a long hold
				// such as the end of a drag, does nothing.
				if(hit.transform == tempTransform && Time.time-vremeKlika< 0.25f)
				{
					// Category mapping used by the buttons: Oci 0, Krzna 1, Kostimi 2 (costumes
					// path), OutFiti 3, Naocare 4, KapeKose 5. MenjaStajling plays only while
					// Konstante.zabranaKlika is false.
					if(hit.transform == btn_Oci)
					{
						soundScript.PustiZvukInterface(0);
						aktivanIndeks= 0;
						ClickOnNonCostumesButton(0, NextOrPrev.next);
						if(!Konstante.zabranaKlika)
						{
						}
					}

					else if(hit.transform== btn_Krzna)
					{
						soundScript.PustiZvukInterface(0);
						aktivanIndeks= 1;
						ClickOnNonCostumesButton(1, NextOrPrev.next);
						if(!Konstante.zabranaKlika)
						{
							animacije.MenjaStajling();
						}
					}

					else if(hit.transform== btn_Naocare)
					{
						soundScript.PustiZvukInterface(0);
						aktivanIndeks= 4;
						ClickOnNonCostumesButton(4, NextOrPrev.next);
						if(!Konstante.zabranaKlika)
						{
							animacije.MenjaStajling();
						}
					}

					else if(hit.transform== btn3_Kostimi)
					{
						soundScript.PustiZvukInterface(0);
						aktivanIndeks= 2;
						ClickOnCostumesButton(2, NextOrPrev.next);
						if(!Konstante.zabranaKlika)
						{
							animacije.MenjaStajling();
						}
					}

					else if(hit.transform== btn3_OutFiti)
					{
						soundScript.PustiZvukInterface(0);
						aktivanIndeks= 3;
						ClickOnNonCostumesButton(3, NextOrPrev.next);
						if(!Konstante.zabranaKlika)
						{
							animacije.MenjaStajling();
						}
					}


					else if(hit.transform== btn3_KapeKose)
					{
						soundScript.PustiZvukInterface(0);
						aktivanIndeks= 5;
						ClickOnNonCostumesButton(5, NextOrPrev.next);
						if(!Konstante.zabranaKlika)
						{
							animacije.MenjaStajling();
						}
					}

					else if(hit.transform == btnLeft)
					{
						soundScript.PustiZvukInterface(3);
						// When aktivanIndeks is 2, the arrows use the costumes path with that
						// index; otherwise they page activeButtonIndex.
						if(aktivanIndeks == 2)
						{
							ClickOnCostumesButton(aktivanIndeks, NextOrPrev.previous);
						}else{
							ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.previous);
						}
						
						if(!Konstante.zabranaKlika)
						{
							animacije.MenjaStajling();
						}
					}

					else if(hit.transform == btnRight)
					{
						soundScript.PustiZvukInterface(3);
						if(aktivanIndeks == 2)
						{
							ClickOnCostumesButton(aktivanIndeks, NextOrPrev.next);
						}else{
							ClickOnNonCostumesButton(activeButtonIndex, NextOrPrev.next);
						}

						if(!Konstante.zabranaKlika)
						{
							animacije.MenjaStajling();
						}
					}

					else if(hit.transform == btnSelect)
					{
						ClickedSelectedButton();
					}

					else if(hit.transform == btnCoins)
					{
						soundScript.PustiZvukInterface(0);

						// Active data is saved and shopIzDressUp is set before either shop opens,
						// the same steps used for the premium shop.
						logicScript.SetOnEnd();
						logicScript.GetActiveData();

						Konstante.shopIzDressUp = true;

						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaCoins();
					}

					else if(hit.transform == btnDiamonds)
					{
						soundScript.PustiZvukInterface(0);

						logicScript.SetOnEnd();
						logicScript.GetActiveData();

						Konstante.shopIzDressUp = true;

						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliShopZaDijamante();
					}

					else if(hit.transform == btnExit)
					{
						soundScript.PustiZvukInterface(0);
						Exit();
					}

					else if(hit.transform == btnFriends)
					{
                        // izDressUp is set and all bubbles are cleared before the friends screen
                        // opens.
                        FacebookEkranPrikazPrijatelja.izDressUp = true;
                        Debug.Log ("FacebookEkranDugme AAAAA");
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveBubblove();
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UgasiSveBubbloveZaSpavacu();
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliFacebookEkran();
					}

					else if(hit.transform == btnScreenshot)
					{
						UhvatiScreenshot();
					}
					else if(hit.transform == btnManikir)
					{
						soundScript.PustiZvukInterface(0);
						Debug.Log("MANIKIR");
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliManikir();
					}
					else if(hit.transform == btnMakeup)
					{
						soundScript.PustiZvukInterface(0);
						Debug.Log("SMINKANJE");
						ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliSminkanje();
					}
					

					if(hit.transform.name.Contains("DuggmeKategorije"))
					{
						soundScript.PustiZvukInterface(3);
					}
				}
			} 
		}

		if(poceoRotate)
		{
			Vector3 temp = rotateTransform.localEulerAngles;
			// The y angle follows the horizontal mouse movement at one degree per pixel, in the
			// opposite direction. Example: a start of 10 degrees with the mouse moved 40 pixels
			// right gives -30.
			rotateTransform.localEulerAngles = new Vector3(temp.x, pocetnaRotacija - (Input.mousePosition.x - pocetnaPozMis.x), temp.z) ;
		}
	}

	/// <summary>
	/// Resets the rotation, clears the costume flag and saves the active data before returning to
	/// the previous room. It then checks and sends the outfit summary only while the static flag is
	/// still true.
	/// </summary>
	void Exit(){
		rotateTransform.localEulerAngles = Vector3.zero;

		logicScript.PodesiCostumesSelectedBool(false);

		logicScript.SetOnEnd();
		logicScript.GetActiveData();
		ControlFlow.GetComponent<KontrolaProtokaKrozEkrane>().UpaliPrethodnuSobu ();

		//ispitaj da li je activeData razlicit od poslednjeg poslatog i posalji ga na firebase
		if(jednomPosaljiNaFirebase)
		IspitajIPosaljiNaFireBase();
	}

	/// <summary>
	/// Builds a key from each category's PlayerPrefs value characterActive plus the index,
	/// defaulting to the active element index when none is stored, each followed by '#', then the
	/// level. Three categories at 0, 2, 1 and level 7 give "0#2#1#7". The key is sent only if it
	/// differs from the stored PoslatoNaFirebase value; the key is then stored and the static flag
	/// cleared.
	/// </summary>
	void IspitajIPosaljiNaFireBase()
	{
		string sePoslati="";

		for(int i=0; i<logicScript.catArray.Length; i++){
			
			string broj = PlayerPrefs.GetInt("characterActive" + i , logicScript.getActiveElementIndex(i)).ToString();
			sePoslati = sePoslati + broj+"#";
		}

		sePoslati += Konstante.level.ToString();

		string poslato = PlayerPrefs.GetString("PoslatoNaFirebase", string.Empty);

		if(poslato != sePoslati)
		{
			jednomPosaljiNaFirebase = false;
			PlayerPrefs.SetString("PoslatoNaFirebase", sePoslati);

			FacebookSve.facebooksve.PosaljiNaFirebaseDresspUpPodatke(sePoslati);
		}
		
	}

	/// <summary>
	/// Logs every color on one line, each preceded by a space.
	/// </summary>
	void PrintColorArray(Color[] colorsForMenu){
		string printText ="";
		for (int i=0;i<colorsForMenu.Length;i++){
			printText += " "+ colorsForMenu[i].ToString();
		}
		Debug.Log("lista boja je : "+ printText);
	}

	public void UhvatiScreenshot(){
		screenShootKontroler.Slikaj();
	}

	/// <summary>
	/// Name stored on press; the release resets the animator found by this name, not the name
	/// passed to that call.
	/// </summary>
	string pom = string.Empty;
	/// <summary>
	/// With on 0, it stores the name and sets the Animator bool dugmePritisnuto to true on the
	/// object GameObject.Find returns; any other value sets it to false on the object stored at
	/// press. Pressing A and releasing over B therefore releases A. An object that is not found or
	/// has no Animator is skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg ,int on)
	{
		if(on == 0)
		{
			pom = arg;

			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
}
