/*
 * Holds the kitchen categories and their elements as inspector-filled arrays and turns a chosen
 * category and element pair into scene changes. Depending on the category, that means swapping the
 * texture and tiling on two shared materials or toggling one GameObject per element. Browsing
 * state lives on the elements as flags: current marks the previewed element and active the chosen
 * one, while seen, bought and unlockInProgress drive the badges, lock checks and next/previous
 * skipping. OnEnable loads the seen, bought and timed-unlock flags from PlayerPrefs before
 * anything queries them, and SetOnEnd writes them back. Update polls pending timed unlocks once a
 * second, and GetActiveData restores colours and the selected wall element.
 */
using UnityEngine;
using UnityEngine.UI;
using Malee;
using System;
using System.Collections.Generic;
public class DecorKuhinja : MonoBehaviour {
	/// <summary>
	/// Shared wall material. ChangeMaterialForCategory replaces its texture and tiling and
	/// ColorElementToWhite resets its tint, so every renderer using it changes at once.
	/// </summary>
	public Material ZidoviMat;
	[Space (5)]
	public Material StoljnakMat;

	/// <summary>
	/// Category of the element last shown by ViewElement. Every getCurrent... and IsCurrent...
	/// helper indexes through it, so ViewElement must have run before they are called.
	/// </summary>
	int currentCategoryIndex;
	/// <summary>
	/// Wall textures are loaded from this folder, with the element's numeric materialID appended as
	/// the file name.
	/// </summary>
	string pathToResourcesZidovi = "MenjanjeSoba/PaterniZidKuhinja/";
	/// <summary>
	/// Tablecloth textures are loaded from this folder, using either materialID or a wall's
	/// Stolnjak_Mat_ID as the file name.
	/// </summary>
	string pathToResourcesStoljnaci = "MenjanjeSoba/PaterniStoljnaci/";
	/// <summary>
	/// Pending timed unlocks. SetCurrentElementUnlockingInProgress and GetUnlockingElements fill
	/// it; CheckIfTimePassed and ImmediateUnlockOfCurrentElement drain it.
	/// </summary>
	public List<structForUnlocking> listForUnlocking = new List<structForUnlocking>();
	bool start = true;
	public bool ExecuteInThisScene = true;

	[System.Serializable]
	public class ElementList : ReorderableArray<Element>{}

	[System.Serializable]
	public class Category{
		/// <summary>
		/// Selects how ViewElement shows an element. Zid and Stoljnak swap textures, and Elementi
		/// and Prozor toggle Object1. Frizideri falls into the texture branch, where
		/// ChangeMaterialForCategory and ColorElementToWhite change nothing for it.
		/// </summary>
		public enum Type {
			Frizideri,Elementi,Zid,Stoljnak,Prozor
		}
		
		public string categoryName;
		public Type categoryType;
		[Reorderable] public ElementList elements;

		public bool colorableSimple;
		public int paletteIndex;
	}

	[System.Serializable]
	public class Element{
		public string elementName;

		/// <summary>
		/// Set by UnlockElement. The lock and select checks below rely on unlockAtLvl, bought and
		/// premium instead.
		/// </summary>
		public bool unlocked;

		/// <summary>
		/// Becomes true through purchase, SetItemsUnlocked, a finished timer or an immediate
		/// unlock. It is saved under boughtKuhinja plus the category index.
		/// </summary>
		public bool bought;
		/// <summary>
		/// ViewElement sets this once the element is reachable and either plain (Nista) or bought.
		/// Elements that are still unseen feed the new-items counts and badge.
		/// </summary>
		public bool seen;
		/// <summary>
		/// ViewNextNewElement clears this flag on the first element that has it and shows that
		/// element.
		/// </summary>
		public bool boolNew;
		/// <summary>
		/// At most one element per category is active, as enforced by SetActiveProp. It is the
		/// player's chosen element.
		/// </summary>
		public bool active;
		/// <summary>
		/// Exactly one element per category is current after ViewElement. It is the element being
		/// previewed, which may differ from the active one.
		/// </summary>
		public bool current;
		public bool premium;
		/// <summary>
		/// How the element is obtained apart from level progress. Nista counts as a plain level
		/// unlock in ViewElement's seen check.
		/// </summary>
		public Konstante.DayType tipOtklj;
		/// <summary>
		/// A value of 0 means there is no level route, so the element is only bought or granted.
		/// The unseen counters require a value above 1, while BrojAktvnihElemenata accepts 1 as
		/// well.
		/// </summary>
		public int unlockAtLvl;
		/// <summary>
		/// Base price. getCurrentElementPrice raises it while the requirement is above
		/// Konstante.level.
		/// </summary>
		public int price;

		public bool materialChange;
		public Material mat;
		/// <summary>
		/// Numeric file name of the texture in the wall or tablecloth folder.
		/// </summary>
		public int materialID;
		/// <summary>
		/// Tiling for that texture; its x and y become the material's mainTextureScale.
		/// </summary>
		public MaterialProps materialElements;

		public bool simpleObjects;
		/// <summary>
		/// Used for Elementi and Prozor categories. ViewElement disables every element's Object1
		/// and then enables only the shown element's.
		/// </summary>
		public GameObject Object1;
		public GameObject Object2;

		public bool colorable;
		/// <summary>
		/// Palette index. It is saved under colorActiveKuhinjaC{category}E{element} by
		/// setCurrentColorIndex.
		/// </summary>
		public int currentColorIndex;
		/// <summary>
		/// Fallback when GetActiveData finds no saved colour key for the element.
		/// </summary>
		public int defaultColorIndex;

		/// <summary>
		/// Index into the arrays passed to ChangeLanguage and into dressLocalization's texts.
		/// </summary>
		public int localizationIndex;
		public float localizationSize=1;

		/// <summary>
		/// For wall elements, the tablecloth texture that ViewElement loads together with the wall.
		/// </summary>
		public int Stolnjak_Mat_ID;
		/// <summary>
		/// Tablecloth tiling paired with a wall, applied by ViewElement with that texture.
		/// </summary>
		public MaterialProps Stolnjak_Tiling;

		/// <summary>
		/// Kitchen object shown only while this wall element is current. ViewElement dereferences
		/// both KuhElement and KuhProzor for every element of a Zid category.
		/// </summary>
		public GameObject KuhElement;
		public GameObject KuhProzor;

		/// <summary>
		/// True while a timer runs. It is saved as a bool array, and the target time is saved
		/// separately under unlockingKuhinjaTimeC{category}E{element}.
		/// </summary>
		public bool unlockInProgress;
		public int unlockNowPrice;
		/// <summary>
		/// Timer length split into hours, minutes and seconds. It is added to the current local
		/// time when unlocking starts.
		/// </summary>
		public int hoursUntilUnlock;
		public int minutesUntilUnlock;
		public int secondsUntilUnlock;
		/// <summary>
		/// Absolute local time when the timer ends, restored from PlayerPrefs in
		/// GetUnlockingElements.
		/// </summary>
		public DateTime timeOfUnlock;
	}

	[System.Serializable]
	public class MaterialProps{
		public float xTiling;
		public float yTiling;
		public string pathToResource;
	}

	[System.Serializable]
	public class ColoringPalette{
		public string name;
		public Color[] list;
	}

	[Space (10)]
	public Category[] catArray;
	public ColoringPalette palette;

	/// <summary>
	/// Shown only when CountNewElements-style totals are above zero.
	/// </summary>
	public GameObject MainDressUpBadge;
	public TextMesh newElementsCountBadge;
	public DressUpLocalization dressLocalization;

	/// <summary>
	/// Maps the previewed element's tipOtklj to 1 for Chest1, 2 for Chest2 and 3 for anything else,
	/// Chest3 and non-chest types included.
	/// </summary>
	public int VratiTipKovcega(){
		int cat = getCurrentCategoryIndex();
		int index = getCurrentElementIndex (cat);

		if (catArray [cat].elements [index].tipOtklj == Konstante.DayType.Chest1) {
			return 1;
		} else if (catArray [cat].elements [index].tipOtklj == Konstante.DayType.Chest2) {
			return 2;
		}

		return 3;
	}

	/// <summary>
	/// Sums the per-category unseen counts, using the same rule as the main badge.
	/// </summary>
	public int CountNewElements(){
		List<int> list = GetCategoryIndecesAndElementsNumberForUnseenElements ();

		int suma = 0;
		for (int i = 0; i < list.Count; i++) {
			suma += list [i];
		}

		return suma;
	}
	/// <summary>
	/// Shows the badge only when at least one unseen element exists, but writes the total into the
	/// counter text even when it is 0.
	/// </summary>
	public void SetNewElementsBadgeMainInterface(){
		List<int> list = GetCategoryIndecesAndElementsNumberForUnseenElements ();

		int suma = 0;
		for (int i = 0; i < list.Count; i++) {
			suma += list [i];
		}
		
		if (suma == 0) {
			MainDressUpBadge.SetActive (false);
		} else {
			MainDressUpBadge.SetActive (true);
		}
		
		newElementsCountBadge.text = suma.ToString ();
	}
	/// <summary>
	/// Returns one count per category in catArray order, pre-filled with zeros so each result can
	/// be assigned by index. An element counts when it is not seen and either its level requirement
	/// above 1 is met, or it has unlockAtLvl 0 and is bought. Example at level 4: an unseen element
	/// needing level 3 counts, one needing level 1 never counts, and one with 0 counts only once
	/// bought.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements(){
		List<int> result = new List<int> ();
		for (int k = 0; k < catArray.Length; k++) {
			result.Add (0);
		}

		for (int cat = 0; cat < catArray.Length; cat++) {
			int count = 0;
			for (int i = 0; i < catArray[cat].elements.Length; i++) {
				
				if(!catArray[cat].elements[i].seen && Konstante.level >= catArray[cat].elements[i].unlockAtLvl && catArray[cat].elements[i].unlockAtLvl > 1){
					count++;
				}
				else if(catArray[cat].elements[i].unlockAtLvl == 0 && !catArray[cat].elements[i].seen && catArray[cat].elements[i].bought){
					count++;
				}
			}
			result[cat] = count;
		}

		return result;
	}

	/// <summary>
	/// Counts the elements of the category that are reachable for the player. Seen elements always
	/// count, and unseen ones count when their level requirement of 1 or more is met, or when they
	/// have unlockAtLvl 0 and are bought. Example at level 2 with requirements [0 not bought, 1,
	/// 3]: only the level-1 element counts unless others are seen.
	/// </summary>
	public int BrojAktvnihElemenata(int kategorija){

		int count = 0;
		for(int i = 0; i < catArray[kategorija].elements.Length; i++){
			if(!catArray[kategorija].elements[i].seen && Konstante.level >= catArray[kategorija].elements[i].unlockAtLvl && catArray[kategorija].elements[i].unlockAtLvl >= 1){
				count++;
			}
			else if(catArray[kategorija].elements[i].unlockAtLvl == 0 && !catArray[kategorija].elements[i].seen && catArray[kategorija].elements[i].bought){
				count++;
			}
			else if(catArray[kategorija].elements[i].seen){
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Indices of elements still flagged boolNew, in array order.
	/// </summary>
	public List<int> getNewElements(int categoryIndex){
		List<int> list = new List<int> ();
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if(catArray[categoryIndex].elements[i].boolNew){
				list.Add(i);
			}
		}
		return list;

	}
	/// <summary>
	/// Same rule as GetCategoryIndecesAndElementsNumberForUnseenElements, but returns the matching
	/// indices instead of a count.
	/// </summary>
	public List<int> getUnseenElements(int categoryIndex){
		List<int> list = new List<int> ();
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			
			if(!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1){
				list.Add(i);
			}
			else if(catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought){
				list.Add(i);
			}
		}
		return list;
	}

	public int getElementPrice(int categoryIndex,int elementIndex){
		return catArray[categoryIndex].elements [elementIndex].price;
	}

	/// <summary>
	/// Sets only the unlocked flag, which SetOnEnd does not save.
	/// </summary>
	public void UnlockElement(int categoryIndex,int elementIndex){
		catArray[categoryIndex].elements[elementIndex].unlocked = true;
	}

	/// <summary>
	/// ViewElement only previews; SetActiveProp also records the element as the category's choice.
	/// </summary>
	public void SetElement(int categoryIndex,int elementIndex){
		ViewElement (categoryIndex, elementIndex);
		SetActiveProp (categoryIndex, elementIndex);
	}

	/// <summary>
	/// Clears every active flag first, so at most one element per category is active afterwards.
	/// </summary>
	public void SetActiveProp(int categoryIndex,int elementIndex){
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++){
			catArray[categoryIndex].elements[i].active = false;
		}
		catArray[categoryIndex].elements[elementIndex].active = true;
	}

	/// <summary>
	/// Re-shows every category's active element, replacing any preview of a non-active one.
	/// ViewElement sets currentCategoryIndex each time, so the last category with an active element
	/// becomes current.
	/// </summary>
	public void ResetElements(){
		for(int i = 0; i < catArray.Length; i++){
			for(int j = 0; j < catArray[i].elements.Length; j++){
				if(catArray[i].elements[j].active){
					ViewElement(i,j);
				}
			}
		}
	}
	/// <summary>
	/// Same as ResetElements but skips one category, so the preview there stays on screen.
	/// </summary>
	public void ResetOtherElements(int exceptThisCat){
		for(int i = 0; i < catArray.Length; i++){
			if(i != exceptThisCat){
				for(int j = 0; j < catArray[i].elements.Length; j++){
					if(catArray[i].elements[j].active){
						ViewElement(i,j);
					}
				}
			}
		}
	}

	/// <summary>
	/// Applies the element to the scene by category type, then moves the current flag to it and
	/// unloads unreferenced assets. The loop visits every index to clear current, but the scene
	/// work runs only when i equals elementIndex.
	/// </summary>
	public void ViewElement(int categoryIndex,int elementIndex){
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {

			if(i == elementIndex){
				// A wall element sets the wall texture and tint, its own kitchen object and
				// window, and the tablecloth paired with it.
				if (catArray [categoryIndex].categoryType == Category.Type.Zid) {
					ChangeMaterialForCategory (categoryIndex, elementIndex);
					
					if (catArray [categoryIndex].elements [elementIndex].colorable) {
						ColorElement (categoryIndex, elementIndex, getCurrentColorIndex (categoryIndex, elementIndex));
					} else {
						ColorElementToWhite(categoryIndex,elementIndex);
					}

					// Hides every wall element's pair first, so only the shown element's
					// KuhElement and KuhProzor remain active.
					for(int j = 0; j < catArray[categoryIndex].elements.Length; j++){
						catArray[categoryIndex].elements[j].KuhElement.SetActive(false);
						catArray[categoryIndex].elements[j].KuhProzor.SetActive(false);
					}
					
					catArray[categoryIndex].elements[elementIndex].KuhElement.SetActive(true);
					catArray[categoryIndex].elements[elementIndex].KuhProzor.SetActive(true);
					
					// Overrides whatever tablecloth was shown before with the one tied to this
					// wall.
					StoljnakMat.mainTexture = Resources.Load(pathToResourcesStoljnaci + catArray [categoryIndex].elements [elementIndex].Stolnjak_Mat_ID.ToString()) as Texture2D;
					StoljnakMat.mainTextureScale = new Vector2 (catArray [categoryIndex].elements [elementIndex].Stolnjak_Tiling.xTiling, catArray [categoryIndex].elements [elementIndex].Stolnjak_Tiling.yTiling);
				} else if (catArray [categoryIndex].categoryType == Category.Type.Elementi || catArray [categoryIndex].categoryType == Category.Type.Prozor) {
					for(int j = 0; j < catArray[categoryIndex].elements.Length; j++){
						catArray[categoryIndex].elements[j].Object1.SetActive(false);
					}
					catArray [categoryIndex].elements [elementIndex].Object1.SetActive (true);
				} else {
					
					ChangeMaterialForCategory (categoryIndex, elementIndex);
					
					if (catArray [categoryIndex].elements [elementIndex].colorable) {
						ColorElement (categoryIndex, elementIndex, getCurrentColorIndex (categoryIndex, elementIndex));
					} else {
						ColorElementToWhite(categoryIndex,elementIndex);
					}
				}
				
				// Later getCurrent... calls read this category.
				currentCategoryIndex = categoryIndex;


				// Marks the element seen only when its level requirement is met and it is either a
				// plain level unlock (Nista) or already bought. Example: a Chest1 element with
				// unlockAtLvl 0 that is not bought stays unseen; after it is bought, the next view
				// marks it seen.
				if(!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl){
					if(catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Nista || catArray[categoryIndex].elements[i].bought){
						catArray[categoryIndex].elements[i].seen = true;
					}
				}
			}

			catArray[categoryIndex].elements[i].current = false;
		}
		catArray [categoryIndex].elements [elementIndex].current = true;

		// Textures replaced on the shared materials lose their last reference, so unloading lets
		// Unity free them after each view.
		Resources.UnloadUnusedAssets ();
	}

	public void ColorElement(int categoryIndex,int elementIndex,int palletteColorIndex){
		if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak) {

			Debug.Log ("boji: " + palletteColorIndex);
		}
	}

	public bool ReturnIsColorableElement(){
		return false;
	}

	/// <summary>
	/// Resets the tint of the wall or tablecloth material. Other category types are left as they
	/// are.
	/// </summary>
	public void ColorElementToWhite(int categoryIndex,int elementIndex){
		if (catArray[categoryIndex].categoryType == Category.Type.Zid) {
			ZidoviMat.color = Color.white;
		}else if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak) {
			StoljnakMat.color = Color.white;
		}
	}

	/// <summary>
	/// Loads the texture named by materialID for walls or tablecloths. If the resource is missing
	/// or is not a Texture2D, the as cast yields null and the material loses its texture. Other
	/// category types are untouched.
	/// </summary>
	void ChangeMaterialForCategory(int categoryIndex,int elementIndex){
		if (catArray[categoryIndex].categoryType == Category.Type.Zid) {
			ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray [categoryIndex].elements [elementIndex].materialID.ToString ()) as Texture2D;
			ZidoviMat.mainTextureScale = new Vector2 (catArray [categoryIndex].elements [elementIndex].materialElements.xTiling, catArray [categoryIndex].elements [elementIndex].materialElements.yTiling);
		}else if (catArray[categoryIndex].categoryType == Category.Type.Stoljnak) {
			StoljnakMat.mainTexture = Resources.Load(pathToResourcesStoljnaci + catArray [categoryIndex].elements [elementIndex].materialID.ToString ()) as Texture2D;
			StoljnakMat.mainTextureScale = new Vector2 (catArray [categoryIndex].elements [elementIndex].materialElements.xTiling, catArray [categoryIndex].elements [elementIndex].materialElements.yTiling);
		}
	}

	public int getCurrentCategoryIndex(){
		return currentCategoryIndex;
	}

	public int getDefaultColorIndex(int categoryIndex,int elementIndex){
		return catArray [categoryIndex].elements [elementIndex].defaultColorIndex;
	}

	public int getCurrentColorIndex(int categoryIndex,int elementIndex){
		return catArray [categoryIndex].elements [elementIndex].currentColorIndex;
	}

	/// <summary>
	/// Updates the element and saves the value at once. Example: category 3, element 2 is saved
	/// under colorActiveKuhinjaC3E2. PlayerPrefs.Save is left to the callers.
	/// </summary>
	public void setCurrentColorIndex(int categoryIndex,int elementIndex,int colorIndex){
		catArray [categoryIndex].elements [elementIndex].currentColorIndex = colorIndex;
		PlayerPrefs.SetInt ("colorActiveKuhinjaC" + categoryIndex.ToString () + "E" + elementIndex.ToString (), colorIndex);
	}

	/// <summary>
	/// All elements share one palette, so the argument does not affect the length returned.
	/// </summary>
	public int getColorPaletteLengthForCurrentElement(int elementIndex){
		
		return palette.list.Length;
	}

	public int getColorPaletteLengthForNextElement(int categoryIndex){

		return palette.list.Length;
	}

	public int getColorPaletteLengthForPreviousElement(int categoryIndex){
		return palette.list.Length;
	}

	/// <summary>
	/// True for unlock types granted outside level progress: chests, sticker collections, installed
	/// games and day bonuses. Nista and ColecctStones are not in the list.
	/// </summary>
	bool IsElementGetNotOnLevel(int cat, int index){
		if (catArray [cat].elements [index].tipOtklj == Konstante.DayType.Chest1 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.Chest2 || 
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.Chest3 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection1 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection2 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection3 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection4 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.StickerCollection5 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.InstallGame1 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.InstallGame2 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day5 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day10 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day15 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day20 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day25 ||
			catArray [cat].elements [index].tipOtklj == Konstante.DayType.Day30) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Wraps forward. With 5 elements, current index 4 gives 0. If nothing is current,
	/// getCurrentElementIndex returns 1000, and 1001 also wraps to 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex){
		int currentIndex = getCurrentElementIndex (categoryIndex);

		int nextElementIndex = currentIndex + 1;

		if (nextElementIndex > catArray [categoryIndex].elements.Length - 1) {
			nextElementIndex = 0;
		}
		if (nextElementIndex < 0) {
			nextElementIndex = catArray [categoryIndex].elements.Length - 1;
		}
		
		return nextElementIndex;
	}

	/// <summary>
	/// Wraps backward. With 5 elements, index 0 gives 4. If nothing is current, 999 is out of range
	/// and becomes 0.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex){
		int currentIndex = getCurrentElementIndex (categoryIndex);

		int nextElementIndex = currentIndex - 1;
		if (nextElementIndex < 0) {
			nextElementIndex = catArray [categoryIndex].elements.Length - 1;
		}
		if (nextElementIndex > catArray [categoryIndex].elements.Length - 1) {
			nextElementIndex = 0;
		}
		
		return nextElementIndex;
	}

	/// <summary>
	/// Returns a new array holding the palette colours, so callers can change it without touching
	/// palette.list.
	/// </summary>
	public Color[] getColorsForElement(int categoryIndex,int elementIndex){
		Color[] result;
		
		result = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
		
		for(int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++){
			result[i] = palette.list[i];
		}
		
		return result;
	}

	/// <summary>
	/// Shows the first element still flagged boolNew and clears its flag. If there is none, the
	/// preview stays where it is.
	/// </summary>
	public void ViewNextNewElement(int categoryIndex){
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if(catArray[categoryIndex].elements[i].boolNew){
				catArray[categoryIndex].elements[i].boolNew = false;
				ViewElement(categoryIndex,i);
				return;
			}
		}
	}
	/// <summary>
	/// Shows the first element matching the unseen-badge rule. If none matches, nothing changes.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex){
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			
			if(!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1){
				ViewElement(categoryIndex,i);
				return;
			}
			else if(catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought){
				ViewElement(categoryIndex,i);
				return;
			}
		}
	}

	/// <summary>
	/// Steps the preview forward with wrap-around, then skips elements the player has no way to see
	/// yet.
	/// </summary>
	public void ViewNextElement(int categoryIndex){
		int vratiIndex = getCurrentElementIndex(categoryIndex);
		int currentIndex = getCurrentElementIndex(categoryIndex) + 1;
		
		if (currentIndex > catArray [categoryIndex].elements.Length - 1) {
			currentIndex = 0;
		}
		if (currentIndex < 0) {
			currentIndex = catArray [categoryIndex].elements.Length - 1;
		}

		// The first element above the level that directly follows a reachable one is shown as a
		// locked teaser. Example at level 5: the current element needs 3 and the next needs 7, so
		// the next is shown as is.
		if(catArray[categoryIndex].elements[currentIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[getCurrentElementIndex (categoryIndex)].unlockAtLvl <= Konstante.level){
			ViewElement(categoryIndex,currentIndex);
			return;
		}
		
		// A candidate with no level route or above the level is hidden when it is not seen, bought
		// or timing. The search then looks forward for the first seen or bought element.
		if (catArray [categoryIndex].elements [currentIndex].unlockAtLvl == 0 || catArray [categoryIndex].elements [currentIndex].unlockAtLvl > Konstante.level) {
			if (!catArray [categoryIndex].elements [currentIndex].seen && !catArray [categoryIndex].elements [currentIndex].bought && !catArray [categoryIndex].elements [currentIndex].unlockInProgress) {
				bool pronasao = false;
				int tempIndex = 0;
				// This search runs only up to the end of the array and does not wrap; if it finds
				// nothing, the fallback below runs.
				for(int i = currentIndex; i < catArray[categoryIndex].elements.Length; i++){
					if(catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen){
						tempIndex = i;
						pronasao = true;
						break;
					}
				}
				
				if(!pronasao){
					int currInd = 0;
					for(int i = currentIndex; i < catArray[categoryIndex].elements.Length; i++){
						// The fallback accepts an element that is reachable by level, seen,
						// bought, timing or obtainable by a non-level route. If none qualifies,
						// currInd stays 0 and the first element is shown.
						if((catArray [categoryIndex].elements [i].unlockAtLvl != 0 && catArray [categoryIndex].elements [i].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements [i].seen || catArray [categoryIndex].elements [i].bought || catArray[categoryIndex].elements[i].unlockInProgress || IsElementGetNotOnLevel(categoryIndex, i)){
							currInd = i;
							break;
						}
					}
					
					currentIndex = currInd;
					vratiIndex = currentIndex;
				}else{
					currentIndex = tempIndex;
					vratiIndex = currentIndex;
				}
			}else{
				vratiIndex = currentIndex;
			}
		}else{
			vratiIndex = currentIndex;
		}
		
		ViewElement(categoryIndex,vratiIndex);
	}

	/// <summary>
	/// Steps back with wrap-around. currentIndex is the candidate and tempIndex the element before
	/// it. A candidate above the level is shown only when the one before it is reachable, so from a
	/// run of locked elements only its first one appears.
	/// </summary>
	public void ViewPrevElement(int categoryIndex){
		int vratiIndex = getCurrentElementIndex(categoryIndex);
		int currentIndex = getCurrentElementIndex(categoryIndex) - 1;
		
		if (currentIndex < 0) {
			currentIndex = catArray [categoryIndex].elements.Length - 1;
		}
		if (currentIndex > catArray [categoryIndex].elements.Length - 1) {
			currentIndex = 0;
		}
		
		int tempIndex = currentIndex - 1;
		if (tempIndex < 0) {
			tempIndex = catArray [categoryIndex].elements.Length - 1;
		}
		if (tempIndex > catArray [categoryIndex].elements.Length - 1) {
			tempIndex = 0;
		}
		
		// A reachable candidate, including unlockAtLvl 0 at any non-negative level, is shown
		// directly.
		if(catArray[categoryIndex].elements[currentIndex].unlockAtLvl <= Konstante.level){
			ViewElement(categoryIndex,currentIndex);
			return;
		}

		int count = 0;
		if(catArray[categoryIndex].elements[currentIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[tempIndex].unlockAtLvl <= Konstante.level){
			ViewElement(categoryIndex,currentIndex);
			return;
		}
		
		// Walks back at most Length-1 steps, moving both indices together and wrapping. Example
		// with requirements [1,2,8,9] at level 3, starting from index 0: candidate 3 (needs 9) has
		// the element before it needing 8, so it is skipped; candidate 2 (needs 8) follows one
		// needing 2 and is shown.
		while(count < catArray [categoryIndex].elements.Length - 1){
			count ++;
			currentIndex -= 1;		
			
			if (currentIndex < 0) {
				currentIndex = catArray [categoryIndex].elements.Length - 1;
			}
			
			tempIndex -= 1;
			
			if (tempIndex < 0) {
				tempIndex = catArray [categoryIndex].elements.Length - 1;
			}
			
			
			if(catArray[categoryIndex].elements[currentIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[tempIndex].unlockAtLvl <= Konstante.level){
				ViewElement(categoryIndex,currentIndex);
				return;
			}
		}
		
		// Repeats the check once more for the pair the loop ended on.
		if(catArray[categoryIndex].elements[currentIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[tempIndex].unlockAtLvl <= Konstante.level){
			ViewElement(categoryIndex,currentIndex);
			return;
		}
		
		// Reached when no locked run start exists, for example when every element is above the
		// level. Then the same hidden-element fallback as ViewNextElement runs, searching
		// backward.
		if (catArray [categoryIndex].elements [currentIndex].unlockAtLvl == 0 || catArray [categoryIndex].elements [currentIndex].unlockAtLvl > Konstante.level) {
			if (!catArray [categoryIndex].elements [currentIndex].seen && !catArray [categoryIndex].elements [currentIndex].bought && !catArray [categoryIndex].elements [currentIndex].unlockInProgress) {
				bool pronasao = false;
				int tempIndex2 = 0;
				// This backward search stops before index 0. The fallback below includes 0 and
				// defaults to it.
				for(int i = currentIndex; i > 0; i--){
					if(catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen){
						tempIndex2 = i;
						pronasao = true;
						break;
					}
				}
				
				if(!pronasao){
					int currInd = 0;
					for(int i = currentIndex; i >= 0; i--){
						if((catArray [categoryIndex].elements [i].unlockAtLvl != 0 && catArray [categoryIndex].elements [i].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements [i].seen || catArray [categoryIndex].elements [i].bought || catArray[categoryIndex].elements[i].unlockInProgress || IsElementGetNotOnLevel(categoryIndex, i)){
							currInd = i;
							break;
						}
					}
					
					currentIndex = currInd;
					vratiIndex = currentIndex;
				}else{
					currentIndex = tempIndex2;
					vratiIndex = currentIndex;
				}
			}else{
				vratiIndex = currentIndex;
			}
		}else{
			vratiIndex = currentIndex;
		}
		
		ViewElement(categoryIndex,vratiIndex);
	}

	


	/// <summary>
	/// Grants every element of that unlock type in all categories. It then writes the bought arrays
	/// to PlayerPrefs without calling Save.
	/// </summary>
	public void SetItemsUnlocked(Konstante.DayType kojiDan){

		for (int i = 0; i < catArray.Length; i++) {
			for (int j = 0; j < catArray[i].elements.Length; j++) {
				if(catArray[i].elements[j].tipOtklj == kojiDan){
					catArray[i].elements[j].bought = true;
				}
			}
		}
		SetBoughtElements ();
	}
	/// <summary>
	/// Changes the bought flags in memory only; they persist only if SetOnEnd or SetBoughtElements
	/// runs afterwards.
	/// </summary>
	public void UnlockAllElementsForTesting(){
		
		for (int i = 0; i < catArray.Length; i++) {
			for (int j = 0; j < catArray[i].elements.Length; j++) {
				catArray[i].elements[j].bought = true;
			}
		}
	}

	/// <summary>
	/// Returns the first element flagged current, or 1000 when none is. Every caller that indexes
	/// with the result needs ViewElement to have run for that category.
	/// </summary>
	public int getCurrentElementIndex(int categoryIndex){
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements [i].current) {
				return i;
			}
		}
		
		return 1000;
	}
	
	/// <summary>
	/// Returns the first element flagged active, or 1000 when none is.
	/// </summary>
	public int getActiveElementIndex(int categoryIndex){
		for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements [i].active) {
				return i;
			}
		}
		
		return 1000;
	}

	public string GetElementName(int categoryIndex,int elementIndex){
		return dressLocalization.VratiMiTekstBezEntera (catArray [categoryIndex].elements [elementIndex].localizationIndex);
	}
	public string GetCurrentElementName(){
		
		return dressLocalization.VratiMiTekstBezEntera (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].localizationIndex);
	}

	/// <summary>
	/// True when the previewed element is also the category's active choice.
	/// </summary>
	public bool IsCurrentElementSelected(){
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].active) {
			return true;		
		}
		
		return false;
	}

	/// <summary>
	/// An element reachable by level is not locked. Above the level, a premium element that is not
	/// bought reports unlocked; otherwise the element is locked while its price is 0 or more and it
	/// is not bought. Example at level 5: an element needing level 8, priced 200 and not bought
	/// returns true.
	/// </summary>
	public bool IsCurrentElementLocked(){
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) {
			return false;
		} else {
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].premium && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return false;
			} else {
				if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price >= 0 && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
					return true;		
				} else {
					return false;
				}
			}
		}
	}
	/// <summary>
	/// Whether the preview may be chosen. For a level element (requirement from 1 up to the level),
	/// a premium element needs Konstante.fullGame and a positive price needs bought. Otherwise,
	/// with requirement 0 or above the level, only bought allows selection.
	/// </summary>
	public bool IsCurrentElementSelect(){//selectuj
		
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl != 0) {
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].premium && !Konstante.fullGame) {
				return false;
			} else {
				if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price > 0 && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
					return false;
				} else {
					return true;
				}
			}
		} else {
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true;
			} else {
				return false;
			}
		}
	}

	/// <summary>
	/// True for chest types not yet bought. The premium field is not consulted here.
	/// </summary>
	public bool IsCurrentElementPremium(){
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Chest1 ||
			catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Chest2 ||
			catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Chest3) {

			if (!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true;
			}
		} 
		
		return false;
	}

	public bool IsCurrentElementForDialyBonus(){
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day5 ||
			catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day10 ||
			catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day15 ||
			catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day20 ||
			catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day25 ||
			catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.Day30) {

			if (!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true;
			}
		} 
		
		return false;
	}

	/// <summary>
	/// True for a ColecctStones element that is not bought.
	/// </summary>
	public bool IsCurrentElementForStones(){
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.ColecctStones &&
			!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
			return true;
		} 
		
		return false;
	}

	/// <summary>
	/// True only for an element priced above 0, not bought, and with a level route from 1 up to the
	/// current level.
	/// </summary>
	public bool IsCurrentElementBuyable(){
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price > 0 &&
			!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought &&
			catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl != 0 &&
			catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level ) {
			return true;
		} 
		
		return false;
	}

	/// <summary>
	/// Starts the timer at the current local time plus the element's hours, minutes and seconds.
	/// Example: 10:00 plus 1 h 30 min 0 s gives 11:30. The target is saved as ToBinary text so
	/// GetUnlockingElements can restore it, while the in-progress flag is saved only by SetOnEnd.
	/// </summary>
	public void SetCurrentElementUnlockingInProgress(){
		
		DateTime desireTime = DateTime.Now;
		desireTime = desireTime.AddHours(catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].hoursUntilUnlock);
		desireTime = desireTime.AddMinutes(catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].minutesUntilUnlock);
		desireTime = desireTime.AddSeconds(catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].secondsUntilUnlock);
		
		PlayerPrefs.SetString ("unlockingKuhinjaTimeC" + getCurrentCategoryIndex ().ToString () + "E" + getCurrentElementIndex (getCurrentCategoryIndex ()).ToString (), desireTime.ToBinary ().ToString ());
		
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockInProgress = true;
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].timeOfUnlock = desireTime;
		
		listForUnlocking.Add (new structForUnlocking(getCurrentCategoryIndex(),getCurrentElementIndex(getCurrentCategoryIndex()),desireTime));
	}
	
	/// <summary>
	/// Sets bought in memory; it is written to PlayerPrefs only by SetBoughtElements or SetOnEnd.
	/// </summary>
	public void SetCurrentElementBought(){
		catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought = true;
	}

	/// <summary>
	/// A reachable element costs its base price. Above the level, 500 is added per missing level
	/// and the total is capped at 5000. Example: price 800 needing level 9 at level 6 gives
	/// 3×500+800 = 2300; needing level 20 at level 6 gives 7800, capped to 5000.
	/// </summary>
	public int getCurrentElementPrice(){
		
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) {
			return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
		}else{
			int originalPrice = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
			int requiredLvl = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
			
			int lvlDiference = requiredLvl - Konstante.level;
			
			int newCalcPrice = (lvlDiference * 500) + originalPrice;
			
			if(newCalcPrice > 5000){
				newCalcPrice = 5000;
			}
			
			return newCalcPrice;
		}
	}

	public int getCurrentElementUnlockLvl(){
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
	}


	/// <summary>
	/// Saves the wall category's current element and the colour index of every element in
	/// categories 0, 2, 3 and 4, then flushes PlayerPrefs. Each loop keeps i fixed and steps only
	/// j, so catArray must hold at least five categories.
	/// </summary>
	void SetActiveData(){
		PlayerPrefs.SetInt ("kuhinjaActive3", getCurrentElementIndex (3));

		for(int i = 0,j = 0; j < catArray[i].elements.Length; j++){
			PlayerPrefs.SetInt("colorActiveKuhinjaC0E" + j.ToString(),getCurrentColorIndex(i,j));
		}
		
		for(int i = 2,j = 0; j < catArray[i].elements.Length; j++){
			PlayerPrefs.SetInt("colorActiveKuhinjaC2E" + j.ToString(),getCurrentColorIndex(i,j));
		}

		for(int i = 3,j = 0; j < catArray[i].elements.Length; j++){
			PlayerPrefs.SetInt("colorActiveKuhinjaC3E" + j.ToString(),getCurrentColorIndex(i,j));
		}

		for(int i = 4,j = 0; j < catArray[i].elements.Length; j++){
			PlayerPrefs.SetInt("colorActiveKuhinjaC4E" + j.ToString(),getCurrentColorIndex(i,j));
		}

		

		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Loads the seen flags per category under KuhinjaSeen plus the index, asking for arrays sized
	/// to each category with false as the default.
	/// </summary>
	public void GetNotSeenObj(){
		for (int i = 0; i < catArray.Length; i++) {
			bool[] temp = PlayerPrefsX.GetBoolArray ("KuhinjaSeen" + i.ToString(), false, catArray[i].elements.Length); 
			
			for (int j = 0; j < catArray[i].elements.Length; j++) {
				catArray[i].elements[j].seen = temp[j];
			}
		}
	}
	/// <summary>
	/// Writes the seen flags with the same keys GetNotSeenObj reads. The flush happens in SetOnEnd.
	/// </summary>
	public void SetNotSeenObj(){
		
		for (int i = 0; i < catArray.Length; i++) {
			bool[] temp = new bool[catArray[i].elements.Length];
			
			for (int j = 0; j < catArray[i].elements.Length; j++) {
				temp[j] = catArray[i].elements[j].seen;
			}
			PlayerPrefsX.SetBoolArray ("KuhinjaSeen" + i.ToString(),temp);
		}
	}

	/// <summary>
	/// Writes the bought flags per category. SetItemsUnlocked calls this right after granting
	/// items.
	/// </summary>
	void SetBoughtElements(){
		for (int i = 0; i < catArray.Length; i++) {
			bool[] temp = new bool[catArray[i].elements.Length];
			
			for (int j = 0; j < catArray[i].elements.Length; j++) {
				temp[j] = catArray[i].elements[j].bought;
			}
			PlayerPrefsX.SetBoolArray ("boughtKuhinja" + i.ToString(),temp);
		}
	}
	/// <summary>
	/// Loads the bought flags. OnEnable runs this before GetUnlockingElements, which may set more
	/// elements to bought.
	/// </summary>
	void GetBoughtElements(){
		for (int i = 0; i < catArray.Length; i++) {
			bool[] temp = PlayerPrefsX.GetBoolArray ("boughtKuhinja" + i.ToString(), false, catArray[i].elements.Length); 
			
			for (int j = 0; j < catArray[i].elements.Length; j++) {
				catArray[i].elements[j].bought = temp[j];
			}
		}
	}
	
	/// <summary>
	/// Writes the in-progress flags. The target times are already saved when each timer starts.
	/// </summary>
	void SetUnlockingElements(){
		for (int i = 0; i < catArray.Length; i++) {
			bool[] temp = new bool[catArray[i].elements.Length];
			
			for (int j = 0; j < catArray[i].elements.Length; j++) {
				temp[j] = catArray[i].elements[j].unlockInProgress;
			}
			PlayerPrefsX.SetBoolArray ("unlockingKuhinjaBoolArrayByCat" + i.ToString (), temp);
		}
	}
	/// <summary>
	/// Rebuilds listForUnlocking from saved data. Elements whose time passed while away become
	/// bought and stop timing, and the others are queued for Update.
	/// </summary>
	void GetUnlockingElements(){
		listForUnlocking.Clear ();

		for (int i = 0; i < catArray.Length; i++) {
			bool[] temp = PlayerPrefsX.GetBoolArray ("unlockingKuhinjaBoolArrayByCat" + i.ToString (), false, catArray[i].elements.Length);
			
			for (int j = 0; j < catArray[i].elements.Length; j++) {
				catArray[i].elements[j].unlockInProgress = temp[j];
				
				if(catArray[i].elements[j].unlockInProgress){
					
					// A missing time key falls back to the current time, so the element completes
					// at once or on the next check. Saved text that is not numeric makes
					// Convert.ToInt64 throw.
					long temp2 =  Convert.ToInt64(PlayerPrefs.GetString("unlockingKuhinjaTimeC" + i.ToString() + "E" + j.ToString(),DateTime.Now.ToBinary().ToString()));
					DateTime dt = DateTime.FromBinary(temp2);
					
					catArray[i].elements[j].timeOfUnlock = dt;
					
					if(DateTime.Compare(dt,DateTime.Now) < 0){//prosli su i unlockovali
						catArray[i].elements[j].bought = true;
						catArray[i].elements[j].unlockInProgress = false;
					}else{
						listForUnlocking.Add(new structForUnlocking(i,j,dt));
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Logs the array values separated by spaces.
	/// </summary>
	void PrintBoolArray(bool[] array){
		string tempString = string.Empty;
		
		for (int j = 0; j < array.Length; j++) {
			tempString = tempString + " " + array[j].ToString();
		}
		
		Debug.Log ("array je : " + tempString);
	}
	
	/// <summary>
	/// Time.time at which pending unlocks are next checked.
	/// </summary>
	float t = 0;
	
	/// <summary>
	/// Checks pending unlocks at most once per second of Time.time, and only while the list is not
	/// empty.
	/// </summary>
	void Update(){
		
		
		if (listForUnlocking.Count > 0 && t < Time.time) {
			t = Time.time + 1;
			CheckIfTimePassed ();
		}
	}
	
	/// <summary>
	/// Iterates backward so that RemoveAt does not shift entries that are still to be visited.
	/// </summary>
	void CheckIfTimePassed(){
		
		for (int i = listForUnlocking.Count-1; i > -1; i--) {
			if(DateTime.Compare(listForUnlocking[i].timeOfUnlock,DateTime.Now) < 0){
				Debug.Log("proslo je odredjeno vreme u logic skripti");
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
				listForUnlocking.RemoveAt(i);
			}
		}
	}
	
	public int GetUnlockNowPriceOfCurrentElement(){
		return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockNowPrice;
	}
	
	public bool IsCurrentElementUnlockingAtTheMoment(){
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockInProgress) {
			return true;
		} 
		
		return false;
	}
	
	/// <summary>
	/// Returns the current time when no timer runs, so the remaining time a caller derives from it
	/// is about zero.
	/// </summary>
	public DateTime GetUnlockTimeOfCurrentElement(){
		if (IsCurrentElementUnlockingAtTheMoment ()) {
			return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].timeOfUnlock;
		}
		
		return DateTime.Now;
	}
	
	/// <summary>
	/// Builds the full timer length from the element's fields. TimeSpan normalises overflow, so 0 h
	/// 90 min 0 s becomes 1 h 30 min. It returns zero when no timer runs.
	/// </summary>
	public TimeSpan GetTotalUnlockTimeOfCurrentElement(){
		if (IsCurrentElementUnlockingAtTheMoment ()) {
			TimeSpan temporalna = new TimeSpan(catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].hoursUntilUnlock,
			                                   catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].minutesUntilUnlock,
			                                   catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].secondsUntilUnlock);
			return temporalna;
		}
		
		return new TimeSpan ();
	}
	
	/// <summary>
	/// Completes the current element's timer at once and removes every matching list entry. An
	/// element that is not in the list is left unchanged.
	/// </summary>
	public void ImmediateUnlockOfCurrentElement(){
		for (int i = listForUnlocking.Count-1; i > -1; i--) {
			if(getCurrentCategoryIndex() == listForUnlocking[i].categoryIndex && getCurrentElementIndex(getCurrentCategoryIndex()) == listForUnlocking[i].elementIndex){
				Debug.Log("kupljen unlock");
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
				listForUnlocking.RemoveAt(i);
			}
		}
	}
	
	
	
	/// <summary>
	/// Order matters here. Bought flags must load before GetUnlockingElements, which sets finished
	/// timers to bought and would otherwise be overwritten. The install check runs last and saves
	/// its grants on top.
	/// </summary>
	private void OnEnable() {
		
		GetNotSeenObj ();
		GetBoughtElements ();
		GetUnlockingElements ();
		
		CheckIfExternalGamesInstalled ();
	}
	
	/// <summary>
	/// Runs only when a GameObject named Komunikacija exists. Each installed package from
	/// Konstante.paketiEksternihIgara[0] and [1] grants the InstallGame1 or InstallGame2 items.
	/// </summary>
	void CheckIfExternalGamesInstalled(){
		
		if (GameObject.Find ("Komunikacija") != null) {
			if (GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled (Konstante.paketiEksternihIgara [0])) {
				
				SetItemsUnlocked (Konstante.DayType.InstallGame1);
				
			} 
			
			if (GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled (Konstante.paketiEksternihIgara [1])) {
				
				SetItemsUnlocked (Konstante.DayType.InstallGame2);
				
			}
			
		}
	}
	
	/// <summary>
	/// True for an install-game element that is not yet bought.
	/// </summary>
	public bool IsCurrentElementForInstallGame(){
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.InstallGame1 || catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.InstallGame2) {
			
			if (!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true;
			}
		} 
		
		return false;
	}

	/// <summary>
	/// Writes the seen, bought and in-progress flags and then flushes PlayerPrefs once. Colours and
	/// the chosen wall are saved by their own methods.
	/// </summary>
	public void SetOnEnd(){
		SetNotSeenObj ();
		SetBoughtElements ();
		SetUnlockingElements ();

		PlayerPrefs.Save ();
	}


	/// <summary>
	/// Handles only category 3: it saves the previewed wall as the chosen one, applies it, and
	/// saves its colour. Any other index does nothing.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex){
		switch (categoryIndex) {
		case 3:
			
			PlayerPrefs.SetInt ("kuhinjaActive3", getCurrentElementIndex (3));
			SetElement(categoryIndex, getCurrentElementIndex (3));
			PlayerPrefs.SetInt ("colorActiveKuhinjaC3E" + getCurrentElementIndex (3).ToString (), getCurrentColorIndex (3, getCurrentElementIndex (3)));
			
			break;
		}
	}


	

	/// <summary>
	/// Restores colour indices for categories 0, 2, 3 and 4 from saved keys, falling back to each
	/// element's default. setCurrentColorIndex writes each value back, so defaults become saved
	/// keys. It then selects the saved wall element and refreshes the badge.
	/// </summary>
	public void GetActiveData(){
		for(int i = 0,j = 0; j < catArray[i].elements.Length; j++){
			int defIndex = getDefaultColorIndex(i,j);
			setCurrentColorIndex(i,j,PlayerPrefs.GetInt("colorActiveKuhinjaC0E" + j.ToString(),defIndex));
			if(catArray[i].elements[j].colorable){
				ColorElement(i,j,getCurrentColorIndex(i,j));
			}
		}

		for(int i = 2,j = 0; j < catArray[i].elements.Length; j++){
			int defIndex = getDefaultColorIndex(i,j);
			setCurrentColorIndex(i,j,PlayerPrefs.GetInt("colorActiveKuhinjaC2E" + j.ToString(),defIndex));
			if(catArray[i].elements[j].colorable){
				ColorElement(i,j,getCurrentColorIndex(i,j));
			}
		}

		for(int i = 3,j = 0; j < catArray[i].elements.Length; j++){
			int defIndex = getDefaultColorIndex(i,j);
			setCurrentColorIndex(i,j,PlayerPrefs.GetInt("colorActiveKuhinjaC3E" + j.ToString(),defIndex));
			if(catArray[i].elements[j].colorable){
				ColorElement(i,j,getCurrentColorIndex(i,j));
			}
		}

		for(int i = 4,j = 0; j < catArray[i].elements.Length; j++){
			int defIndex = getDefaultColorIndex(i,j);
			setCurrentColorIndex(i,j,PlayerPrefs.GetInt("colorActiveKuhinjaC4E" + j.ToString(),defIndex));
			if(catArray[i].elements[j].colorable){
				ColorElement(i,j,j);
			}
		}

		// With no saved key, this falls back to the element already flagged active.
		// getActiveElementIndex returns 1000 if none is active.
		SetElement (3, PlayerPrefs.GetInt ("kuhinjaActive3", getActiveElementIndex (3)));
		SetNewElementsBadgeMainInterface ();
	}

	void OnApplicationPause(bool paused){
	}

	/// <summary>
	/// Both arrays are indexed by each element's localizationIndex, so they must be longer than the
	/// largest index in use.
	/// </summary>
	public void ChangeLanguage(string[] items,float[] size){
		for (int i = 0; i < catArray.Length; i++) {
			for (int j = 0; j < catArray[i].elements.Length; j++) {
				catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
				catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
			}
		}
	}

	public void SetElementNames(){

	}
	
	/// <summary>
	/// Category 1 and any index other than 0, 2 or 3 map to Stoljnjaci.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category){
		if (category == 0) {
			return TypeOfDressElement.KuhinjskiElementi;
		}else if (category == 2) {
			return TypeOfDressElement.ProzoriKuhinja;
		}else if (category == 3) {
			return TypeOfDressElement.ZidoviKuhinja;
		}else {
			return TypeOfDressElement.Stoljnjaci;
		}
	}
	/// <summary>
	/// Collects the name index, name size and global type of each category-3 element whose
	/// unlockAtLvl equals level. Other categories are never reported.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level){
		List<LevelElement> temporal = new List<LevelElement> ();
		
		for (int cat = 0; cat < catArray.Length; cat++) {
			for (int i = 0; i < catArray[cat].elements.Length; i++) {
				if(catArray[cat].elements[i].unlockAtLvl == level && cat == 3){
					LevelElement temp = new LevelElement();
					temp.level = level;
					temp.nameOfElementIndex = catArray[cat].elements[i].localizationIndex;
					temp.sizeOfName = catArray[cat].elements[i].localizationSize;
					temp.typeOfElement = ReturnGlobalType(cat);
					
					temporal.Add(temp);
				}
			}
		}
		
		return temporal;
	}

	/// <summary>
	/// Entry in listForUnlocking that pairs category and element indices with the local time the
	/// timer ends.
	/// </summary>
	public class structForUnlocking{
		
		public int categoryIndex;
		public int elementIndex;
		public DateTime timeOfUnlock;
		
		public structForUnlocking(int catIndex,int elIndex,DateTime toUnlock){
			categoryIndex = catIndex;
			elementIndex = elIndex;
			timeOfUnlock = toUnlock;
		}
	}

	
	
}
