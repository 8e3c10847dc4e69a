/*
 * Keeps the avatar's wardrobe in catArray, six categories addressed by position: 0 eye textures, 1
 * fur textures, 2 costumes, 3 outfits, then the categories ReturnGlobalType maps to Naocare and
 * KapeKose. It applies that state to the scene by loading Resources textures into shared materials
 * and toggling the GameObjects in each element's partsOfCostumes. Browsing moves a per-category
 * current flag through getNext/getPreviousElementIndex and ViewElement, which previews without
 * committing; SetActiveDataForCategory commits the current element as active and stores it under
 * "characterActive{n}". OnEnable loads the seen, bought and level arrays before GetActiveData
 * re-applies the saved look, and SetOnEnd writes them back. A costume (category 2, index above 0)
 * and the items of categories 3–5 exclude each other, so most display paths hide one group before
 * showing the other.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using Malee;
using UnityEngine.UI;

public class DressCharacter : MonoBehaviour
{
    /// <summary>
    /// Folder prefixes for Resources.Load; the files inside are named by a number, the element
    /// index for eyes and furs and materialID for the rest, so "Avatar/Eyes/" plus element 3 loads
    /// "Avatar/Eyes/3".
    /// </summary>
    private string pathToResourcesEyes = "Avatar/Eyes/";
    private string pathToResourcesFursGlava = "Avatar/Skinovi/Head/";
    private string pathToResourcesFursTelo = "Avatar/Skinovi/Adult/";
    private string pathToResourcesHair = "Avatar/Kose/";
    private string pathToResourcesOutFits = "Avatar/Outfiti/";
    private string pathToResourcesCostumes = "Avatar/Kostimi/";
    /// <summary>
    /// Material assets whose mainTexture is replaced in place, so every renderer using the same
    /// Material object changes with them; nothing here instantiates copies.
    /// </summary>
    public Material eyesMat;
    public Material avatarMatTelo;
    public Material avatarMatGlava;
    /// <summary>
    /// Receives the same head texture as avatarMatGlava wherever this class sets either of them.
    /// </summary>
    public Material avatarMatGlava1;
    public bool showNumber = true;
    /// <summary>
    /// Set by ViewElement to the category last shown; every IsCurrentElement…, price and name
    /// method reads the element under this category's current flag.
    /// </summary>
    int currentCategoryIndex; // current category - head, body...
    /// <summary>
    /// True while a costume is worn; ViewElement previews costumes only while it is set, and
    /// ViewElementSimpleObject skips its hide-and-restore pass while it is set. GetActiveData
    /// derives it from the saved costume index, and PodesiCostumesSelectedBool sets it directly.
    /// </summary>
    bool costumeSelected;

    /// <summary>
    /// Order matters: methods hard-code indices 0 to 5 (eyes, furs, costumes, outfits, then the two
    /// further item categories), so the array needs at least six categories in that order, and
    /// element order inside categories 0 and 1 must follow the numbering of their texture files.
    /// </summary>
    [Space(10f)]
    public Category[] catArray; // category array
	
	public ColoringPalette[] palette; // panels with color tints
	
	/// <summary>
	/// Shown only while the unseen total from GetCategoryIndecesAndElementsNumberForUnseenElements
	/// is above zero.
	/// </summary>
	public GameObject MainDressUpBadge;

	public TextMesh newElementsCountBadge;
	public enum TipModela {
		VelikiModel,
		MaliModel
	}

	public enum TipSobeZaDressUp {
		DressUp,
		Dnevna,
		Kuhinja,
		Kupatilo,
		Spavaca,
		SminkanjeSoba
	}

	[Space(10f)]
    public DressUpLocalization dressLocalization;


    public Slajder_i_Kliker slajder;

    bool testUnlock;

	public GameObject veciDefaultOutfit;

    public void SetElementNames()
    {
    }

    void SetNameOfElement(int indexInXML, float textSize)
    {
    }

	/// <summary>
	/// Sums the per-category unseen counts; for example counts [0,2,0,1,0,0] give 3.
	/// </summary>
	public int CountNewElements() {

		List<int> countArray = GetCategoryIndecesAndElementsNumberForUnseenElements ();
		int totalCount = 0;
		for (int i = 0; i < countArray.Count; i++) {
			totalCount += countArray [i];
		}

		return totalCount;
	}

	/// <summary>
	/// Computes the same total as CountNewElements, then uses it to toggle the badge, write its
	/// text and pick a slider position.
	/// </summary>
	public void SetNewElementsBadgeMainInterface() {

		List<int> countArray = GetCategoryIndecesAndElementsNumberForUnseenElements ();
		int totalCount = 0;
		for (int i = 0; i < countArray.Count; i++) {
			totalCount += countArray [i];
		}
		if (totalCount == 0) {

			MainDressUpBadge.SetActive (false);
		}
		else {
			MainDressUpBadge.SetActive (true);
		}

		newElementsCountBadge.text = totalCount.ToString ();

        // Trace: any unseen element in categories 0, 1, 2 or 4 keeps the flag true; only when all
        // of those are zero and category 3 or 5 has unseen elements does it become false. With
        // every count zero it also stays true.
        bool zadnjaPozicija = true;
        if (countArray[0] > 0 || countArray[2] > 0 || countArray[1] > 0 || countArray[4] > 0)
        {
            zadnjaPozicija = true;
        }
        else
        {
            if (countArray[3] > 0)
            {
                zadnjaPozicija = false;
            }
            if (countArray[5] > 0)
            {
                zadnjaPozicija = false;
            }
        }
        if (zadnjaPozicija == true)
        {
            // slajder is optional; a null reference skips the slider move but still updates the
            // badge.
            if (slajder != null)
                slajder.Zadnja_pozicija(1.50f);
        }
        else
        {
            // With the usual six categories the offset is 1.50 - (6 - 4) = -0.5.
            if (slajder != null)
                slajder.Zadnja_pozicija(1.50f - (countArray.Count - 4));
        }
    }


	/// <summary>
	/// Returns one count per category, in catArray order. The list is pre-filled with zeros so the
	/// second loop can assign by index.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements () {

		List<int> categoryIndecesAndElements = new List<int>();
		for(int i = 0; i < catArray.Length; i++) {
			categoryIndecesAndElements.Add (0);
		}
		for(int i = 0; i < catArray.Length; i++) {

			int elementsNumber = 0; // elements new in category

			for(int j = 0; j < catArray[i].elements.Length; j++) {
				// Unseen rule: not seen and either unlockAtLvl is above 1 and reached by
				// Konstante.level, or unlockAtLvl is 0 and the element was bought. At level 5, an
				// unseen element with unlockAtLvl 4 counts, one with 6 does not, and level-1
				// elements never count. getUnseenElements and ViewNextUnseenElement repeat this
				// test, so changing it in one place makes the badge and the browsing disagree.
				if(!catArray[i].elements[j].seen && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1) {
					elementsNumber ++;
				}
				else if(catArray[i].elements[j].unlockAtLvl == 0 && !catArray[i].elements[j].seen && catArray[i].elements[j].bought) {
					elementsNumber ++;
				}
			}

			categoryIndecesAndElements[i] = elementsNumber;
		}

		return categoryIndecesAndElements;
	}

	/// <summary>
	/// Lists indices whose boolNew flag is set; ViewElement and ViewNextNewElement clear that flag
	/// when an element is shown.
	/// </summary>
	public List<int> getNewElements(int categoryIndex) {

		List<int> newElements = new List<int>();
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements [i].boolNew) {
				newElements.Add (i);
			}
		}
		return newElements;
	}

    /// <summary>
    /// Same unseen test as GetCategoryIndecesAndElementsNumberForUnseenElements, but returns the
    /// element indices of one category instead of a count, e.g. [2, 7] when elements 2 and 7
    /// qualify.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex)
    {

        List<int> unseenElements = new List<int>();
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
            {
                unseenElements.Add(i);
            }
            else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought)
            {
                unseenElements.Add(i);
            }
        }
        return unseenElements;
    }

	public int getElementPrice(int categoryIndex, int elementIndex) {

		return catArray [categoryIndex].elements [elementIndex].price;
	}

	public void UnlockElement(int categoryIndex, int elementIndex) {
		
		catArray [categoryIndex].elements [elementIndex].unlocked = true;
	}

	// show different elements from the child category
	public void SetElement(int categoryIndex, int elementIndex) {

		// Displays first and only then marks the element active, so ViewElement's restore passes
		// still see the previously worn items while the new one is drawn.
		ViewElement (categoryIndex, elementIndex);
		SetActiveProp (categoryIndex, elementIndex);
	}

	/// <summary>
	/// Clears every active flag in the category before setting one, leaving at most one active
	/// element. Passing 1000 leaves none active, after which getActiveElementIndex returns 1000 for
	/// categories 0–2 and 0 for categories 3–5.
	/// </summary>
	public void SetActiveProp(int categoryIndex, int elementIndex) {

		for (int i = 0; i < catArray [categoryIndex].elements.Length; i++) {

			catArray [categoryIndex].elements [i].active = false;
		}

		if(elementIndex != 1000)
			catArray [categoryIndex].elements [elementIndex].active = true;
	}


	/// <summary>
	/// Hides every part of every element in categories 5, 4, 2 and 3, skipping null slots;
	/// categories 0 and 1 are texture-only and are not touched.
	/// </summary>
	public void DisableAllEllements() {

		for(int c = 0; c < catArray[5].elements.Length; c++) {

			for(int p = 0; p < catArray[5].elements[c].partsOfCostumes.Length; p++) { 

				if(catArray[5].elements[c].partsOfCostumes[p] != null)
					catArray[5].elements[c].partsOfCostumes[p].SetActive(false);
			}

		}

		for(int c = 0; c < catArray[4].elements.Length; c++) {
		
			for(int p = 0; p < catArray[4].elements[c].partsOfCostumes.Length; p++) { 

				if(catArray[4].elements[c].partsOfCostumes[p] != null)
					catArray[4].elements[c].partsOfCostumes[p].SetActive(false);
			}

		}

		for(int c = 0; c < catArray[2].elements.Length; c++) { 

			for(int p = 0; p < catArray[2].elements[c].partsOfCostumes.Length; p++) { 

				if(catArray[2].elements[c].partsOfCostumes[p] != null)
					catArray[2].elements[c].partsOfCostumes[p].SetActive(false);
			}

		}

		for(int c = 0; c < catArray[3].elements.Length; c++) { 

			for(int p = 0; p < catArray[3].elements[c].partsOfCostumes.Length; p++) { 

				if(catArray[3].elements[c].partsOfCostumes[p] != null) 
					catArray[3].elements[c].partsOfCostumes[p].SetActive(false);
			}

		}
	}

	public void PodesiCostumesSelectedBool(bool arg) {
		costumeSelected = arg;
	}

    public void ViewElement(int categoryIndex, int elementIndex) {

		// 1000 is the "nothing selected" index returned for categories 0–2; it is displayed as
		// element 0.
		if (elementIndex == 1000)
			elementIndex = 0;

		// Restores the fur and eye materials to the active elements first, so a fur or eye texture
		// previewed earlier reverts when another category is browsed; the Furs and EyeColor
		// branches below then override it when those categories are the ones viewed.
		ResetujNaAktivneMaterijale ();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++)
        {
            if (i == elementIndex)
            {

                // Dispatch is by categoryType, not by index; a category whose type has no branch
                // here, such as Clothes, only gets its flags updated.
                if (catArray[categoryIndex].categoryType == Category.Type.EyeColor)
                {
					ViewElementMaterialObject (categoryIndex, i);
                }

                else if (catArray[categoryIndex].categoryType == Category.Type.Furs)
                {
					ViewElementMaterialObject (categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.Costumes)
                {
					// Costume previews appear only while a costume is already worn; otherwise
					// browsing category 2 changes flags but no meshes.
					if (costumeSelected) {

						ViewElementCostumeObject (categoryIndex, i);
					}
                }
                else if (catArray[categoryIndex].categoryType == Category.Type.OutFits)
                {
					ViewElementSimpleObject (categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.Glasses)
                {
					ViewElementSimpleObject (categoryIndex, i);
				}
				else if (catArray[categoryIndex].categoryType == Category.Type.Hats)
                {
					ViewElementSimpleObject (categoryIndex, i);
				}

                currentCategoryIndex = categoryIndex;

                if (catArray[categoryIndex].elements[i].boolNew)
                {
                    catArray[categoryIndex].elements[i].boolNew = false;
                }

				// An element is marked seen only once its level is reached and it is a Coins or
				// Diamonds element or already bought; for example, a reached Chest1 element that
				// is not bought stays unseen and keeps counting toward the badge.
				if (!catArray[categoryIndex].elements [i].seen && Konstante.level >= catArray[categoryIndex].elements [i].unlockAtLvl) {
					
					if (catArray[categoryIndex].elements [i].tipOtklj == Konstante.DayType.Coins || catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Diamonds || catArray[categoryIndex].elements[i].bought) {
						
						catArray [categoryIndex].elements [i].seen = true;
					}
				}
            }

			// Clears current for every element, including the one just shown, so the assignment
			// after the loop leaves exactly that element current.
			catArray [categoryIndex].elements [i].current = false;
        }

		if (elementIndex < 1000)
			catArray [categoryIndex].elements [elementIndex].current = true;

		// Textures replaced above are still loaded until unreferenced assets are unloaded; this
		// frees them after each view.
		Resources.UnloadUnusedAssets ();
    }

    private void ResetOtherParts()
    {
		// Rebuilds the worn meshes from the active flags: a costume with active index 1 to 999 is
		// shown alone, otherwise the active items of categories 4, 5 and 3 are re-shown.
		// getActiveElementIndex returns 0 rather than 1000 for categories 3–5 when nothing is
		// active there, so those lookups stay in range.
		DisableAllEllements ();

		int costIndex = getActiveElementIndex (2);


		if (costIndex > 0 && costIndex < 1000) {
			ViewElementCostumeObject (2, costIndex);
		} else {
			int naocareIndex = getActiveElementIndex (4);
			int capeIndex = getActiveElementIndex (3);
			int kosaIndex = getActiveElementIndex (5);



			for(int c1 = 0; c1 < catArray[4].elements[naocareIndex].partsOfCostumes.Length; c1++) { 

				if(catArray[4].elements[naocareIndex].partsOfCostumes[c1] != null)
				{
					catArray[4].elements[naocareIndex].partsOfCostumes[c1].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray[4].elements[naocareIndex].partsOfCostumes[c1], "Belly");
				}
			}


			for(int c1 = 0; c1 < catArray[5].elements[kosaIndex].partsOfCostumes.Length; c1++) { 

				if(catArray[5].elements[kosaIndex].partsOfCostumes[c1] != null)
				{
					catArray[5].elements[kosaIndex].partsOfCostumes[c1].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray[5].elements[kosaIndex].partsOfCostumes[c1], "Belly");
				}
			}


			for(int c1 = 0; c1 < catArray[3].elements[capeIndex].partsOfCostumes.Length; c1++) { 

				if(catArray[3].elements[capeIndex].partsOfCostumes[c1] != null)
				{
					catArray[3].elements[capeIndex].partsOfCostumes[c1].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray[3].elements[capeIndex].partsOfCostumes[c1], "Belly");
				}
			}
		}
    }

	/// <summary>
	/// Re-shows the active items of categories 4, 5 and 3 without hiding anything first, so callers
	/// hide other parts beforehand. Styled outfits and hair get their materialID texture reloaded,
	/// which replaces the materialID+1 hair variant that some costumes switch in.
	/// </summary>
	public void VratiPrethodneNaocareOutFiteKape() {

		int naocareIndex = getActiveElementIndex (4);
		int kostimIndex = getActiveElementIndex (5);
		int capeIndex = getActiveElementIndex (3);

		for(int c1 = 0; c1 < catArray[4].elements[naocareIndex].partsOfCostumes.Length; c1++) { 

			if(catArray[4].elements[naocareIndex].partsOfCostumes[c1] != null)
			{
				catArray[4].elements[naocareIndex].partsOfCostumes[c1].SetActive(true);
				PodesiBlendShapeWeightNaObjektu (catArray[4].elements[naocareIndex].partsOfCostumes[c1], "Belly");
			}
		}


		for(int c1 = 0; c1 < catArray[5].elements[kostimIndex].partsOfCostumes.Length; c1++) { 

			if (catArray [5].elements [kostimIndex].partsOfCostumes [c1] != null) {
				catArray [5].elements [kostimIndex].partsOfCostumes [c1].SetActive (true);
				PodesiBlendShapeWeightNaObjektu (catArray [5].elements [kostimIndex].partsOfCostumes [c1], "Belly");
			}
		}


		for(int c1 = 0; c1 < catArray[3].elements[capeIndex].partsOfCostumes.Length; c1++) { 

			if (catArray [3].elements [capeIndex].partsOfCostumes [c1] != null) {
				catArray [3].elements [capeIndex].partsOfCostumes [c1].SetActive (true);
				PodesiBlendShapeWeightNaObjektu (catArray [3].elements [capeIndex].partsOfCostumes [c1], "Belly"); 
			}
		}

		if (catArray [3].elements [capeIndex].hasDiferentStyles) {
			catArray [3].elements [capeIndex].mat.mainTexture = Resources.Load (pathToResourcesOutFits + catArray[3].elements[capeIndex].materialID.ToString ()) as Texture2D;
		}
		if (catArray [5].elements [kostimIndex].hasDiferentStyles) {
			catArray [5].elements [kostimIndex].mat.mainTexture = Resources.Load (pathToResourcesHair + catArray[5].elements[kostimIndex].materialID.ToString ()) as Texture2D;
		}
	}

	/// <summary>
	/// Points the fur materials at category 1's active element and the eye material at category
	/// 0's; the first local holds category 1's index and the second category 0's. These indices
	/// come from getActiveElementIndex, so with nothing active in those categories the paths end in
	/// 1000.
	/// </summary>
	public void ResetujNaAktivneMaterijale() {

		int kostimIndex = getActiveElementIndex (1);
		int kapaIndex = getActiveElementIndex (0);
		avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava + kostimIndex.ToString()) as Texture2D;
		avatarMatGlava1.mainTexture = Resources.Load(pathToResourcesFursGlava + kostimIndex.ToString()) as Texture2D;
		avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + kostimIndex.ToString()) as Texture2D;

		eyesMat.mainTexture = Resources.Load(pathToResourcesEyes + kapaIndex.ToString()) as Texture2D;
	}

    public void ViewElementSimpleObject(int categoryIndex, int elementIndex)
    {
		// Without a costume, hides categories 2–5 and, for categories 3–5, re-shows the worn items
		// of 3, 4 and 5, so the category being previewed is the only one that differs from what is
		// worn. With a costume worn, this pass is skipped and only the previewed category changes.
		if (!costumeSelected) {
			DisableAllEllements ();

			if (categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 5) {

				for (int kind = 0; kind < catArray [2].elements.Length; kind++) {

					for (int part = 0; part < catArray [2].elements [kind].partsOfCostumes.Length; part++) {

						if (catArray [2].elements [kind].partsOfCostumes [part] != null)
							catArray [2].elements [kind].partsOfCostumes [part].SetActive (false);
					}
				}
				VratiPrethodneNaocareOutFiteKape();
			}
		}

        // Each branch hides every element of its own category, then shows the chosen element's
        // parts and applies the "Belly" blend shape weight so new clothing follows the body shape.
        if (categoryIndex == 3)
        {

			for(int c = 0; c < catArray[3].elements.Length; c++) { 

				for(int p = 0; p < catArray[categoryIndex].elements[c].partsOfCostumes.Length; p++) { 

					if(catArray[3].elements[c].partsOfCostumes[p] != null)
						catArray[3].elements[c].partsOfCostumes[p].SetActive(false);
				}

			}

            for (int i = 0; i < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; i++)
            {

                if (catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i] != null)
                {
                    catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i].SetActive(true);
                    PodesiBlendShapeWeightNaObjektu(catArray[categoryIndex].elements[elementIndex].partsOfCostumes[i],"Belly");
                }
            }

            // For styled outfits, the texture file is chosen by materialID, e.g. materialID 4
            // loads "Avatar/Outfiti/4" into the element's mat.
            if (catArray[categoryIndex].elements[elementIndex].hasDiferentStyles)
            {
				catArray[3].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
			}
		}
		else if(categoryIndex == 4)
        {
			
			for(int c = 0; c < catArray[4].elements.Length; c++) { 

				for(int p = 0; p < catArray[4].elements[c].partsOfCostumes.Length; p++) { 

					if(catArray[4].elements[c].partsOfCostumes[p] != null)
						catArray[4].elements[c].partsOfCostumes[p].SetActive(false);
				}

			}

			for(int c = 0; c < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; c++) { 

				if(catArray[categoryIndex].elements[elementIndex].partsOfCostumes[c] != null)
				{
					catArray[categoryIndex].elements[elementIndex].partsOfCostumes[c].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray[categoryIndex].elements[elementIndex].partsOfCostumes[c], "Belly");
				}
			}

		}
		else if (categoryIndex == 5)
        {

			for(int c = 0; c < catArray[5].elements.Length; c++) { 

				for(int p = 0; p < catArray[5].elements[c].partsOfCostumes.Length; p++) { 

					if(catArray[5].elements[c].partsOfCostumes[p] != null)
						catArray[5].elements[c].partsOfCostumes[p].SetActive(false);
				}

			}

			for(int c = 0; c < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; c++) { 
				
				if(catArray[categoryIndex].elements[elementIndex].partsOfCostumes[c] != null)
				{
					catArray[categoryIndex].elements[elementIndex].partsOfCostumes[c].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray[categoryIndex].elements[elementIndex].partsOfCostumes[c], "Belly");
				}
			}

			if (catArray [categoryIndex].elements [elementIndex].hasDiferentStyles) {

				catArray [5].elements [elementIndex].mat.mainTexture = Resources.Load (pathToResourcesHair + catArray [categoryIndex].elements [elementIndex].materialID.ToString ()) as Texture2D;
			}

		}
    }

    public void ViewElementMaterialObject(int categoryIndex, int elementIndex)
    {
		// ResetOtherParts runs first, so choosing a fur or eye colour also drops any mesh preview
		// and shows what is worn.
		ResetOtherParts();
        
        // Fur textures are addressed by element index: element 3 loads "Avatar/Skinovi/Head/3"
        // into both head materials and "Avatar/Skinovi/Adult/3" into the body material.
        if (catArray[categoryIndex].categoryType == Category.Type.Furs)
        {
			avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava + elementIndex.ToString()) as Texture2D;
			avatarMatGlava1.mainTexture = Resources.Load(pathToResourcesFursGlava + elementIndex.ToString()) as Texture2D;
		

			avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + elementIndex.ToString()) as Texture2D;
		}
        else if (catArray[categoryIndex].categoryType == Category.Type.EyeColor)
        {
			if (elementIndex == 14 || elementIndex == 9) {
				eyesMat.mainTexture = Resources.Load (pathToResourcesEyes + elementIndex.ToString ()) as Texture2D;
			}
			else {
				
				eyesMat.mainTexture = Resources.Load (pathToResourcesEyes + elementIndex.ToString ()) as Texture2D;
			}
		}
    }

    /// <summary>
    /// Costume display: clears all mesh categories, then shows the chosen costume and its textures;
    /// element 0 of category 2 instead restores the worn outfit, hair and category 4 item.
    /// </summary>
    public void ViewElementCostumeObject(int categoryIndex, int elementIndex)
    {
    	// Hides categories 3, 4, 5 and 2 so that only the costume parts enabled below are visible.
    	for(int c = 0; c < catArray[3].elements.Length; c++) { 

			for(int p = 0; p < catArray[3].elements[c].partsOfCostumes.Length; p++) { 

				if(catArray[3].elements[c].partsOfCostumes[p] != null)
					catArray[3].elements[c].partsOfCostumes[p].SetActive(false);
			}

		}

		for(int c = 0; c < catArray[4].elements.Length; c++) { 

			for(int p = 0; p < catArray[4].elements[c].partsOfCostumes.Length; p++) { 

				if(catArray[4].elements[c].partsOfCostumes[p] != null)
					catArray[4].elements[c].partsOfCostumes[p].SetActive(false);
			}

		}
		for(int c = 0; c < catArray[5].elements.Length; c++) { 

			for(int p = 0; p < catArray[5].elements[c].partsOfCostumes.Length; p++) { 

				if(catArray[5].elements[c].partsOfCostumes[p] != null)
					catArray[5].elements[c].partsOfCostumes[p].SetActive(false);
			}

		}

		for(int c = 0; c < catArray[2].elements.Length; c++) { 

			for(int p = 0; p < catArray[2].elements[c].partsOfCostumes.Length; p++) { 

				if(catArray[2].elements[c].partsOfCostumes[p] != null)
					catArray[2].elements[c].partsOfCostumes[p].SetActive(false);
			}
		}

		// Meshes are shown only for category 2; the texture step that follows runs for whatever
		// category index was passed.
		if(categoryIndex == 2) {
			for(int p = 0; p < catArray[categoryIndex].elements[elementIndex].partsOfCostumes.Length; p++) { 
				if(catArray[categoryIndex].elements[elementIndex].partsOfCostumes[p] != null) {
					catArray[categoryIndex].elements[elementIndex].partsOfCostumes[p].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray[categoryIndex].elements[elementIndex].partsOfCostumes[p], "Belly");
				}
			}
		}

		// The costume texture is chosen by materialID from "Avatar/Kostimi/". Five costumes also
		// switch a matching hair element to its materialID+1 texture, e.g. hair materialID 12
		// loads "Avatar/Kose/13". Matching is a substring test on elementName, which
		// ChangeLanguage overwrites with localized text, so these pairs only match when the
		// current names contain these phrases.
		if (catArray [categoryIndex].elements [elementIndex].hasDiferentStyles) {
			catArray[categoryIndex].elements[elementIndex].mat.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;

			if (catArray [categoryIndex].elements [elementIndex].elementName.Contains ("Summer sweety")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Casual Braid")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			}

			else if (catArray [categoryIndex].elements [elementIndex].elementName.Contains ("Summer diva")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Diva Hair")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			}

			else if (catArray [categoryIndex].elements [elementIndex].elementName.Contains ("Casual lady")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Black Hair")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			} 
			else if (catArray [categoryIndex].elements [elementIndex].elementName.Contains ("Sunday chillax")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Braid Ponytail")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			}
			else if (catArray [categoryIndex].elements [elementIndex].elementName.Contains ("Winter onesie")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Classy Hair")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			} 
		}

		// Costume 0 stands for "no costume": everything is hidden and the active items of
		// categories 4, 5 and 3 are rebuilt, with styled hair and outfits reloaded from their own
		// materialID, undoing any +1 hair variant. The texture reload sits inside the part loop,
		// so it runs once per non-null part.
		if (categoryIndex == 2 && elementIndex == 0) {

			// vrati stvar na first idex, aktivnu
			Debug.Log("vrati na obicne stvari");

			DisableAllEllements ();
			int naocareIndex = getActiveElementIndex (4);
			int capeIndex = getActiveElementIndex (3);

			Debug.Log ("--> Aktivan Outfit : " + capeIndex.ToString ());
			int kosaIndex = getActiveElementIndex (5);



			for(int c1 = 0; c1 < catArray[4].elements[naocareIndex].partsOfCostumes.Length; c1++) { 

				if(catArray[4].elements[naocareIndex].partsOfCostumes[c1] != null)
				{
					catArray[4].elements[naocareIndex].partsOfCostumes[c1].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray[4].elements[naocareIndex].partsOfCostumes[c1], "Belly");
				}
			}

			for(int c1 = 0; c1 < catArray[5].elements[kosaIndex].partsOfCostumes.Length; c1++) { 

				if(catArray[5].elements[kosaIndex].partsOfCostumes[c1] != null)
				{
					catArray[5].elements[kosaIndex].partsOfCostumes[c1].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray[5].elements[kosaIndex].partsOfCostumes[c1], "Belly");


					if (catArray [5].elements [kosaIndex].hasDiferentStyles) {
						catArray [5].elements [kosaIndex].mat.mainTexture = Resources.Load (pathToResourcesHair + catArray[5].elements[kosaIndex].materialID.ToString ()) as Texture2D;
					}
				}
			}


			for(int c1 = 0; c1 < catArray[3].elements[capeIndex].partsOfCostumes.Length; c1++) { 

				if(catArray[3].elements[capeIndex].partsOfCostumes[c1] != null)
				{
					catArray[3].elements[capeIndex].partsOfCostumes[c1].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray[3].elements[capeIndex].partsOfCostumes[c1], "Belly");
				
					if (catArray [3].elements [capeIndex].hasDiferentStyles) {
						catArray [3].elements [capeIndex].mat.mainTexture = Resources.Load (pathToResourcesOutFits + catArray[3].elements[capeIndex].materialID.ToString ()) as Texture2D;
					}
				}
			}
		}
    }

    public int getCurrentCategoryIndex(){
        return currentCategoryIndex;
    }

    /// <summary>
    /// Outside eye colours, the index is stored on the element and in PlayerPrefs under a key such
    /// as "colorActiveCharacterC3E7"; both steps run inside a loop over Object1's children, so
    /// Object1 must be set and nothing is stored when it has no children. Eye colours are committed
    /// at once through SetActiveDataForCategory.
    /// </summary>
    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex) {

		if (catArray [categoryIndex].categoryType != Category.Type.EyeColor) {
			for (int i = 0; i < catArray [categoryIndex].elements [elementIndex].Object1.transform.childCount; i++) {
				setCurrentColorIndex (categoryIndex, elementIndex, palletteColorIndex);
				PlayerPrefs.SetInt ("colorActiveCharacterC" + categoryIndex.ToString () + "E" + elementIndex.ToString (), palletteColorIndex);
			}
		} else {
			setCurrentColorIndex (categoryIndex, elementIndex, palletteColorIndex);
			SetActiveDataForCategory (categoryIndex);
		}
    }

    public int getCurrentColorIndex(int categoryIndex, int elementIndex) {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }

    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex) {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
    }

    public int getColorPaletteLengthForCurrentElement(int elementIndex) {
		return 0;
    }
    public int getColorPaletteLengthForNextElement(int categoryIndex) {
		return 0;
    }

    public int getColorPaletteLengthForPreviousElement(int categoryIndex) {
		return 0;
    }


	/// <summary>
	/// Maps the current element's unlock type: Chest1 gives 1, Chest2 gives 2, and any other type,
	/// chest or not, gives 3.
	/// </summary>
	public int VratiTipKovcega() {
		if (catArray [getCurrentCategoryIndex()].elements [getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1) {
			return 1;
		}
		else if (catArray [getCurrentCategoryIndex()].elements [getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2) {
			return 2;
		} else {
			return 3;
		}
	}

	/// <summary>
	/// True for unlock types earned outside levels (chests, sticker collections, game installs,
	/// daily bonuses); the browsing fallbacks use this to let such elements appear even when
	/// locked.
	/// </summary>
	private bool IsElementGetNotOnLevel(int cat, int index) {

		if(catArray [cat].elements [index].tipOtklj == Konstante.DayType.Chest1 ||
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
    /// Finds the next element to show. An element is visible if it is level-unlocked (unlockAtLvl
    /// non-zero and reached), seen or bought. Example at level 3 with current 2: if elements 3 and
    /// 4 need level 7 and element 5 is bought, the result is 5.
    /// </summary>
    public int getNextElementIndex(int categoryIndex) {
		int newIndex = getCurrentElementIndex(categoryIndex) ;

		// Wraps around: with 10 elements, current 9 gives 0. When categories 0–2 have no current
		// element, getCurrentElementIndex returns 1000, so 1001 also wraps to 0.
		int tempNext = getCurrentElementIndex(categoryIndex) + 1;

		if (tempNext > catArray [categoryIndex].elements.Length - 1) {
			tempNext = 0;
		}
		if (tempNext < 0) {
			tempNext = catArray [categoryIndex].elements.Length - 1;
		}

		// prikazi sve
		if (Konstante.otkljucaniSviItemi) {

			if (tempNext > catArray [categoryIndex].elements.Length - 1) {
				tempNext = 0;
			}
			if (tempNext < 0) {
				tempNext = catArray [categoryIndex].elements.Length - 1;
			}
			return tempNext;
		} 


		/// provera da li trenutni item moze da se prikazuje ->
		if (catArray [categoryIndex].elements [tempNext].unlockAtLvl != 0 && catArray [categoryIndex].elements [tempNext].unlockAtLvl <= Konstante.level ||
			catArray [categoryIndex].elements [tempNext].seen == true ||
			catArray [categoryIndex].elements [tempNext].bought == true) {

			newIndex = tempNext;

		} else {
			
			// pokusaj da pronadjes idući koji je na neki od ovih uslova da mo;e da se prikaze, ako nema ni jedan - ć=tada prikazi locked 

			bool foundNext = false;
			// First scan: the nearest following element that is bought or seen; it does not wrap
			// past the end.
			int tempBrojac = 0;
			for (int i = tempNext; i < catArray [categoryIndex].elements.Length; i++) {
				if (catArray [categoryIndex].elements [i].bought == true || catArray [categoryIndex].elements [i].seen == true) {
					tempBrojac = i;
					foundNext = true;
					break;
				}
				
			}

			// Second scan also accepts level-unlocked and IsElementGetNotOnLevel elements; if none
			// is found before the end, the result falls back to 0.
			if (!foundNext) {
				int backupElement = 0;
				for (int i = tempNext; i < catArray [categoryIndex].elements.Length; i++) {
					if (catArray [categoryIndex].elements [i].unlockAtLvl != 0 && catArray [categoryIndex].elements [i].unlockAtLvl <= Konstante.level || 
						catArray [categoryIndex].elements [i].seen == true ||
						catArray [categoryIndex].elements [i].bought == true ||
						IsElementGetNotOnLevel(categoryIndex, i)) {
						backupElement = i;
						break;
					}
				}
				tempNext = backupElement;
				newIndex = tempNext;
			} else {
				tempNext = tempBrojac;
				newIndex = tempNext;
			}
		}



		return newIndex;
    }
    /// <summary>
    /// Mirror of getNextElementIndex moving backwards: current 0 wraps to the last element, and
    /// 1000 becomes 999, which exceeds the last index and wraps to 0.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex) {
        int newIndex = getCurrentElementIndex(categoryIndex);

		int tempPrev = getCurrentElementIndex(categoryIndex) - 1;
		if (tempPrev < 0) {
			tempPrev = catArray [categoryIndex].elements.Length - 1;
		}
		if (tempPrev > catArray [categoryIndex].elements.Length - 1) {
			tempPrev = 0;
		}

		if (Konstante.otkljucaniSviItemi) {

			if (tempPrev < 0) {
				tempPrev = catArray [categoryIndex].elements.Length - 1;
			}
			if (tempPrev > catArray [categoryIndex].elements.Length - 1) {
				tempPrev = 0;
			}
			return tempPrev;
		} 

		/// provera da li trenutni item moze da se prikazuje ->
		if (catArray [categoryIndex].elements [tempPrev].unlockAtLvl != 0 && catArray [categoryIndex].elements [tempPrev].unlockAtLvl <= Konstante.level ||
			catArray [categoryIndex].elements [tempPrev].seen == true ||
			catArray [categoryIndex].elements [tempPrev].bought == true) {
			
				newIndex = tempPrev;
			
		} else {
			
			// pokusaj da pronadjes idući koji je na neki od ovih uslova da mo;e da se prikaze, ako nema ni jedan - ć=tada prikazi locked 

			bool foundNext = false;
			int tempBrojac = 0;
			// Nearest earlier element that is bought or seen, scanning toward the start.
			for (int i = tempPrev; i > 0; i--) {
				if (catArray [categoryIndex].elements [i].bought == true || catArray [categoryIndex].elements [i].seen == true) {
					tempBrojac = i;
					foundNext = true;
					break;
				}
			}

			// Broader backward scan down to index 0 that also accepts level-unlocked and
			// IsElementGetNotOnLevel elements; with no match the result is 0.
			if (!foundNext) {
				int backupElement = 0;
				for (int i = tempPrev; i >= 0; i--) {
					if (catArray [categoryIndex].elements [i].unlockAtLvl != 0 && catArray [categoryIndex].elements [i].unlockAtLvl <= Konstante.level ||
                        catArray[categoryIndex].elements[i].seen == true ||
                        catArray[categoryIndex].elements[i].bought == true ||
						IsElementGetNotOnLevel(categoryIndex, i)) {
						backupElement = i;
						break;
					}
				}
				tempPrev = backupElement;
				newIndex = tempPrev;
			} else {
				tempPrev = tempBrojac;
				newIndex = tempPrev;
			}
		}


		return newIndex;
    }

	public Color[] getColorsForElement(int categoryIndex, int elementIndex) {

		if (catArray [categoryIndex].categoryType != Category.Type.Costumes) {
			return null;
		}
		return null;
	}

    /// <summary>
    /// Shows the first element still flagged boolNew and clears that flag; with none flagged
    /// nothing changes.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex) {
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if (catArray [categoryIndex].elements [i].boolNew == true) {
				catArray [categoryIndex].elements [i].boolNew = false;
				ViewElement (categoryIndex, i);
				return;
			}
		}
    }

	/// <summary>
	/// Shows the first element passing the badge's unseen test; if the category has none, it steps
	/// to the next element as ViewNextElement would.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex) {

		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
			if (!catArray [categoryIndex].elements [i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1) {
				ViewElement (categoryIndex, i);
				return;
			}
			else if (catArray [categoryIndex].elements [i].unlockAtLvl == 0 && !catArray [categoryIndex].elements [i].seen && catArray [categoryIndex].elements [i].bought) {
				ViewElement (categoryIndex, i);
				return;
			}
		}

		ViewNextElement (categoryIndex);
		Debug.Log ("nije nasao sledeci BUGGGGGG");

	}

    public void ViewNextElement(int categoryIndex){
        ViewElement(categoryIndex, getNextElementIndex(categoryIndex));
    }

    public void ViewPrevElement(int categoryIndex){
        ViewElement(categoryIndex, getPreviousElementIndex(categoryIndex));
    }

	// sets las 30 days hat, costume etc.  to unlocked from marketing dialog when buying full game
	public void SetItemsUnlocked(Konstante.DayType kojiDan) {

		// Marks every element in every category whose unlock type equals kojiDan as bought, e.g.
		// all InstallGame1 items once that game is detected.
		for (int i = 0; i < catArray.Length; i++) {

			for (int j = 0; j < catArray[i].elements.Length; j++) {

				if (catArray [i].elements [j].tipOtklj == kojiDan) {
					catArray [i].elements [j].bought = true;
				}

			}
		}
		// Writes the bought arrays to PlayerPrefsX right away; PlayerPrefs.Save itself runs only
		// in SetOnEnd.
		SetBoughtElements ();
	}
	/// <summary>
	/// Marks everything bought in memory only; the change reaches PlayerPrefs at the next
	/// SetBoughtElements call, from SetItemsUnlocked or SetOnEnd.
	/// </summary>
	public void UnlockAllElementsForTesting() {
		for (int i = 0; i < catArray.Length; i++) {

			for (int j = 0; j < catArray[i].elements.Length; j++) {

				catArray [i].elements [j].bought = true;

			}
		}


	}

    /// <summary>
    /// Returns the first element flagged current. With none, categories 3–5 yield 0 and categories
    /// 0–2 yield 1000, so callers that index elements with the result need a current element in
    /// categories 0–2.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex){
        for(int i = 0; i < catArray[categoryIndex].elements.Length; i++){
            if(catArray[categoryIndex].elements[i].current){
                return i;
            }
        }

		if (categoryIndex > 2) {
			return 0;
		} else {
			return 1000;
		}
    }

	/// <summary>
	/// Same lookup for the active flag, with the same 0 or 1000 fallback; ResetOtherParts tests for
	/// 1000 to mean "no costume".
	/// </summary>
	public int getActiveElementIndex(int categoryIndex){
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++){
			if(catArray[categoryIndex].elements[i].active){
				return i;
			}
		}

		if (categoryIndex > 2) {
			return 0;
		} else {
			return 1000;
		}
	}

	///  set and get active and current data


	public void SetActiveDataForCategory(int categoryIndex) {

		// Keeps the costume and categories 3–5 exclusive: committing 3, 4 or 5 resets the costume
		// to element 0 (none), and committing the costume resets 3, 4 and 5 to element 0, both in
		// memory and in PlayerPrefs.
		if (categoryIndex == 3 || categoryIndex == 4 || categoryIndex == 5) {
			PlayerPrefs.SetInt("characterActive" + 2.ToString(), 0);
			SetActiveProp (2, 0);
		} else if (categoryIndex == 2) {
			PlayerPrefs.SetInt("characterActive" + 3.ToString(), 0);
			PlayerPrefs.SetInt("characterActive" + 4.ToString(), 0);
			PlayerPrefs.SetInt("characterActive" + 5.ToString(), 0);

			SetActiveProp (3, 0);
			SetActiveProp (4, 0);
			SetActiveProp (5, 0);
		}



		// Stores the current element as the worn one; for example committing element 7 of category
		// 3 writes characterActive3 = 7.
		PlayerPrefs.SetInt("characterActive" + categoryIndex.ToString(), getCurrentElementIndex(categoryIndex));

		// Costumes keep no colour; other categories also store the element's colour index under
		// its "colorActiveCharacterC…E…" key.
		if (catArray [categoryIndex].categoryType != Category.Type.Costumes) {
			PlayerPrefs.SetInt ("colorActiveCharacterC" + categoryIndex.ToString () + "E" + getCurrentElementIndex (categoryIndex).ToString (), catArray [categoryIndex].elements [getCurrentElementIndex (categoryIndex)].currentColorIndex);
		}

		// Displays the committed element and flags it active.
		SetElement (categoryIndex, getCurrentElementIndex(categoryIndex));
	}


	public void GetActiveData() {

		// A saved costume index of 0, or no saved key, means no costume is worn.
		int costumeActiveIndex = PlayerPrefs.GetInt ("characterActive" + 2.ToString (), 0);
		if (costumeActiveIndex != 0) {
			costumeSelected = true;
		}
		else {
			costumeSelected = false;
		}

		// Runs from the last category down to 0, so categories 5 to 2 are displayed and flagged
		// active before categories 1 and 0, whose ViewElementMaterialObject calls ResetOtherParts
		// and rebuilds the worn meshes from those flags.
		for(int i = catArray.Length - 1; i >= 0; i--) 
		{
			
			// Without a saved key, the active flag set in the inspector is used; for categories
			// 0–2 with none set this passes 1000, which shows element 0 but leaves no element
			// active.
			SetElement (i, PlayerPrefs.GetInt ("characterActive" + i.ToString (), getActiveElementIndex (i)));
		}

		// The badge and slider update runs only in the scene with build index 2.
		if (SceneManager.GetActiveScene ().buildIndex == 2) {

			SetNewElementsBadgeMainInterface ();
		}
	}

	/// <summary>
	/// Reverts one category to its saved element, discarding any uncommitted preview.
	/// </summary>
	public void ResetCategory(int categoryIndex) {
		
		SetElement (categoryIndex, PlayerPrefs.GetInt ("characterActive" + categoryIndex.ToString (), getActiveElementIndex (categoryIndex)));
	}

	// finding current element data
	// name
	public string GetElementName(int categoryIndex, int elementIndex) {

		// Looks up text by localizationIndex rather than returning the stored elementName.
		return dressLocalization.VratiMiTekstBezEntera (catArray[categoryIndex].elements[elementIndex].localizationIndex);
	}

	public string GetCurrentElementName() {

		return dressLocalization.VratiMiTekstBezEntera (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
	}

	// selected
	public bool IsCurrentElementSelected() {

		// This local hides the costumeSelected field and is derived from category 2's active
		// index, true only for 1 to 999.
		bool costumeSelected = false;

		int currentCostumeIndex = getActiveElementIndex (2);

		if (currentCostumeIndex > 0 && currentCostumeIndex < 1000) {
			costumeSelected = true;
		}

		// With a costume worn, only categories 0, 1 and 2 report their own active flag; categories
		// 3–5 report false because the costume covers them.
		if (costumeSelected && getCurrentCategoryIndex () == 2) {
			return IsCurrentElementSelected_Simple ();
		} else if (costumeSelected && getCurrentCategoryIndex () != 2) {
			// u zavisnosti koliko karaktera postoji u igrici

			if (getCurrentCategoryIndex () == 0 || getCurrentCategoryIndex () == 1) {
				return IsCurrentElementSelected_Simple ();
			} else {
				return false;
			}
		
		} else if (!costumeSelected) {
			return IsCurrentElementSelected_Simple ();
		}

		return false;
	}


	/// <summary>
	/// True when the element under the current flag is also the active one.
	/// </summary>
	private bool IsCurrentElementSelected_Simple() {
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active) {
			return true;
		}
		return false;
	}

	// locked in game
	public bool IsCurrentElementLocked() {
		// Checks run in order. At level 5: unlockAtLvl 3 gives false; unlockAtLvl 8, premium and
		// not bought gives false; unlockAtLvl 8 with price 0 and not bought gives true; the same
		// element once bought gives false.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) {
			return false;
		} else if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].premium && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
			return false;
		} else if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price >= 0 && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
			return true;
		} else {
			return false;
		}
	}

	public bool IsCurrentElementSelect() {
		
		// For level-unlocked elements (unlockAtLvl non-zero and reached), premium needs
		// Konstante.fullGame and a positive price needs a purchase. Elements with unlockAtLvl 0 or
		// above the level are selectable only once bought.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level && catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl != 0) {
			if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].premium && !Konstante.fullGame) {
				return false;
			} else if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price > 0 && !catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				// !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought - u slucaju da nematerijalna shop kuca ne staje item kad se kupi
				return false;
			} else {
				return true;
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
    /// Based on the chest unlock types, not on the premium field; bought chest items no longer
    /// count.
    /// </summary>
    public bool IsCurrentElementPremium()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
		{

            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
            {
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// True for a not yet bought element unlocked by any of the Day5 to Day30 types.
	/// </summary>
	public bool IsCurrentElementForDialyBonus() {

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
	/// True for a not yet bought element unlocked by any sticker collection type.
	/// </summary>
	public bool IsCurrentElementForStones() {
		
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection1 ||
		   catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection2 ||
		   catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection3 ||
		   catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection4 ||
		   catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.StickerCollection5) {
			
			if (!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true;
			}
		}
		return false;
	}

    /// <summary>
    /// Coin purchase: non-Diamonds type, positive price, not bought, and a non-zero unlock level
    /// already reached.
    /// </summary>
    public bool IsCurrentElementBuyable()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj != Konstante.DayType.Diamonds &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 &&
            !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same conditions as IsCurrentElementBuyable except that the unlock type must be Diamonds.
    /// </summary>
    public bool IsCurrentElementBuyableDiamonds()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Diamonds &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 &&
            !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 &&
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
            return true;
        }
        return false;
    }

	public bool IsCurrentElementWatchVideo()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.WatchVideo &&
            !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)
        {
            return true;
        }
		return false;
    }

    /// <summary>
    /// Changes memory only; PlayerPrefs is updated by the next SetBoughtElements call.
    /// </summary>
    public void SetCurrentElementBought()
    {
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;

    }
    public int getCurrentElementPrice()
    {
        // Once the level is reached the plain price is returned. Before that each missing level
        // adds 6 for Diamonds elements and 500 otherwise: unlockAtLvl 8 at level 5 turns a coin
        // price of 100 into 3 * 500 + 100 = 1600 and a diamond price of 20 into 3 * 6 + 20 = 38.
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
        {
			Debug.Log("dostignut nivo, a cena je : " + catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price.ToString());
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }

		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Diamonds) {
			int defCena = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
			int nivoElementa = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;

			int razlikaNivoa = nivoElementa - Konstante.level;

			int konacnaCena = (razlikaNivoa * 6) + defCena;
			Debug.Log("NIJE dostignut nivo, a cena je : " + konacnaCena.ToString());
			return konacnaCena;
		} else {

			int defCena = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
			int nivoElementa = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;

			int razlikaNivoa = nivoElementa - Konstante.level;

			int konacnaCena = (razlikaNivoa * 500) + defCena;
			Debug.Log("NIJE dostignut nivo, a cena je : " + konacnaCena.ToString());
			return konacnaCena;
		}
    }

	public int getCurrentElementLevel()
	{
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
	}

    public int getCurrentElementPriceDiamonds()
    {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Diamonds)
        {
            int defCena = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int nivoElementa = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;

            int razlikaNivoa = nivoElementa - Konstante.level;
            // Reached or passed levels add nothing instead of reducing the price.
            if (razlikaNivoa < 0)
				razlikaNivoa = 0;

			int konacnaCena = (razlikaNivoa * Konstante.cenaNivoaUDijamantima) + defCena;

            // Rounds up to the next multiple of 10 by adding 10 minus the remainder: 37 leaves 7,
            // gains 3 and becomes 40.
            int ostatakKonacneCene = konacnaCena % 10;

            int kolikoDoZaokruzivanja = 10 - ostatakKonacneCene;

            konacnaCena = konacnaCena + kolikoDoZaokruzivanja;

            return konacnaCena;
        }
        else
        {

            int defCena = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int nivoElementa = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;

            int razlikaNivoa = nivoElementa - Konstante.level;
            if (razlikaNivoa < 0)
                razlikaNivoa = 0;

            // Coin prices are converted to diamonds by dividing by
            // Konstante.cenaDijamantaUKoinima; the cast truncates the fraction.
            defCena = (int)(defCena / (float)Konstante.cenaDijamantaUKoinima);

            int konacnaCena = (razlikaNivoa * Konstante.cenaNivoaUDijamantima) + defCena;

            int ostatakKonacneCene = konacnaCena % 10;

            int kolikoDoZaokruzivanja = 10 - ostatakKonacneCene;

            konacnaCena = konacnaCena + kolikoDoZaokruzivanja;
            return konacnaCena;
        }
    }

    public int getCurrentElementUnlockLvl()
    {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }

    public void setCurrentElementUnlockedNow()
    {
        // Level 1 passes every level check, and elements at level 1 are left out of the unseen
        // count. The new value is stored by SetLevelsForElements.
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl = 1;
    }

	public void UnlockAllUntilLvl(int lvl) {
	}

	public void GetNotSeenObj() {

		for (int i = 0; i < catArray.Length; i++) {

			bool[] getBoolArray = PlayerPrefsX.GetBoolArray("characterSeen" + i.ToString(), false, catArray [i].elements.Length);
			for (int j = 0; j < catArray [i].elements.Length; j++) {

				// Only true entries are applied, so a stored false leaves the inspector value;
				// elements beyond the stored array length are reset to unseen.
				if (j < getBoolArray.Length) {
					if (getBoolArray [j]) {
						catArray [i].elements [j].seen = getBoolArray [j];
					}
				} else {
					catArray [i].elements [j].seen = false;
				}
			}
		}
	}

	/// <summary>
	/// Stores one bool array per category under "characterSeen{i}", in element order, so reordering
	/// elements shifts whose seen flag they get.
	/// </summary>
	public void SetNotSeenObj() {

		for (int i = 0; i < catArray.Length; i++) {

			bool[] seenArray = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray [i].elements.Length; j++) {

				seenArray [j] = catArray [i].elements [j].seen;
			}
			PlayerPrefsX.SetBoolArray ("characterSeen" + i.ToString(), seenArray);
		}
	}

	public bool isCurrentElementType(Konstante.DayType tip) {

		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == tip) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Stores each category's unlock levels under "levelsCharacter{i}" and sets the marker key that
	/// GetLevelsForElements checks.
	/// </summary>
	private void SetLevelsForElements() {

		for (int i = 0; i < catArray.Length; i++) {

			int[] setArrayOnStart = new int[catArray[i].elements.Length];
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				setArrayOnStart [j] = catArray [i].elements [j].unlockAtLvl;
			}
			PlayerPrefsX.SetIntArray ("levelsCharacter" + i.ToString(), setArrayOnStart);
		}
		PlayerPrefs.SetString ("LevelsSetCharacter", "setovao");
	}
	private void GetLevelsForElements() {

		// Before the marker exists, the inspector levels stay in use; once it exists, saved levels
		// replace them, including any set by setCurrentElementUnlockedNow.
		if (PlayerPrefs.HasKey ("LevelsSetCharacter")) {

			for (int i = 0; i < catArray.Length; i++) {

				int[] getLevelArray = PlayerPrefsX.GetIntArray("levelsCharacter" + i.ToString(), 1, catArray [i].elements.Length);
				for (int j = 0; j < catArray [i].elements.Length; j++) {
					if (j < getLevelArray.Length)
						catArray [i].elements [j].unlockAtLvl = getLevelArray [j];
				}
			}
		}
	}
	/// <summary>
	/// Stores bought flags per category under "boughtCharacter{i}".
	/// </summary>
	private void SetBoughtElements() {

		for (int i = 0; i < catArray.Length; i++) {
			bool[] setArrayOnStart = new bool[catArray[i].elements.Length];
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				setArrayOnStart [j] = catArray [i].elements [j].bought;
			}
			PlayerPrefsX.SetBoolArray ("boughtCharacter" + i.ToString(), setArrayOnStart);
		}
	}
	private void GetBoughtElements() {


		for (int i = 0; i < catArray.Length; i++) {

			bool[] getBoolArray = PlayerPrefsX.GetBoolArray("boughtCharacter" + i.ToString(), false, catArray [i].elements.Length);
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				// As with seen flags, only stored true values are applied; a purchase is never
				// cleared by loading.
				if (j < getBoolArray.Length && getBoolArray [j]) {
					catArray [i].elements [j].bought = getBoolArray [j];
				}
			}
		}
	}

    #region Unity
    void Awake() {
    }

    void OnEnable()
    {
		// Seen, bought and level data are loaded before GetActiveData, so the display, the costume
		// flag and the badge count use the saved values.
		GetNotSeenObj ();
		GetBoughtElements ();

		GetLevelsForElements ();
		GetActiveData ();
		CheckIfExternalGamesInstalled ();
    }

	/// <summary>
	/// Requires a GameObject named "Komunikacija" with a Komunikacija component; without one
	/// nothing changes. Konstante.paketiEksternihIgara needs at least two entries, checked for
	/// InstallGame1 and InstallGame2 in that order.
	/// </summary>
	private void CheckIfExternalGamesInstalled() {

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
	/// True for a not yet bought element unlocked by either install type.
	/// </summary>
	public bool IsCurrentElementForInstallGame() {

		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.InstallGame1 ||
		   catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].tipOtklj == Konstante.DayType.InstallGame2) {

			if (!catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought) {
				return true;
			}
		}
		return false;
	}
    #endregion

	/// <summary>
	/// Writes the seen, bought and level arrays and flushes PlayerPrefs to disk; changes made since
	/// OnEnable are stored only through this call or the partial writes in SetItemsUnlocked.
	/// </summary>
	public void SetOnEnd() {
		
		SetNotSeenObj ();
		SetBoughtElements ();
		SetLevelsForElements ();
		PlayerPrefs.Save ();
	}

	private void ReorderElements() {
		
		int[] order1 = new int[]{0,
			5,
			9,
			13,
			18,
			25,
			1,
			2,
			3,
			4,
			20,
			22,
			23,
			27,
			30,
			6,
			7,
			24,
			16,
			19,
			17,
			14,
			8,
			10,
			29,
			28,
			26,
			15,
			11,
			12,
			21
		};
		List<Element> tempList = new List<Element> ();

		for (int i = 0; i < catArray [1].elements.Length; i++) {
			tempList.Add (catArray [1].elements [order1 [i]]);
		}

		for (int i = 0; i < order1.Length; i++) {
			catArray [1].elements [i] = tempList [i];
		}


		int[] order2 = new int[]{0,
			1,
			2,
			3,
			7,
			6,
			8,
			4,
			9,
			10,
			11,
			12,
			13,
			14,
			15,
			5,
			16,
			17,
			18,
			19,
			20,
			21,
			22,
			23,
			24,
			25,
			26,
			27
		};
		List<Element> tempList1 = new List<Element> ();

		for (int i = 0; i < catArray [0].elements.Length; i++) {
			tempList1.Add (catArray [0].elements [order2 [i]]);
		}

		for (int i = 0; i < order2.Length; i++) {
			catArray [0].elements [i] = tempList1 [i];
		}

		int[] order3 = new int[]{0,
			30,
			28,
			34,
			40,
			44,
			48,
			1,
			2,
			3,
			32,
			37,
			27,
			4,
			5,
			31,
			35,
			29,
			6,
			8,
			33,
			36,
			7,
			9,
			10,
			38,
			39,
			41,
			43,
			11,
			13,
			12,
			42,
			14,
			45,
			21,
			16,
			17,
			18,
			19,
			15,
			46,
			20,
			22,
			23,
			24,
			25,
			26,
			47
		};
		List<Element> tempList2 = new List<Element> ();

		for (int i = 0; i < catArray [3].elements.Length; i++) {
			tempList2.Add (catArray [3].elements [order3 [i]]);
		}

		for (int i = 0; i < order3.Length; i++) {
			catArray [3].elements [i] = tempList2 [i];
		}


	}

	void PrintBoolArray(bool[] array) {
		string tempString = string.Empty;
		for (int i = 0; i < array.Length; i++) {

			tempString = tempString + " " + array [i].ToString ();
		}
	}

	void OnApplicationPause (bool paused)
	{
		// On resume the install check runs again, so items unlock after the player installs the
		// other game and returns.
		if (!paused) {

			CheckIfExternalGamesInstalled ();
		}
	}

	// localisation
	public void ChangeLanguage(string[] items, float[] size) {
		// Both arrays are indexed by each element's localizationIndex and must cover the largest
		// index used; elementName becomes localized text, which the costume-to-hair matching then
		// searches.
		for (int i = 0; i < catArray.Length; i++) {

			for(int j = 0; j < catArray[i].elements.Length; j++) {
				catArray [i].elements [j].elementName = items [catArray [i].elements [j].localizationIndex];
				catArray [i].elements [j].localizationSize = size [catArray [i].elements [j].localizationIndex];
			}

		}
	}

	/// <summary>
	/// Indices 0 to 4 map one-to-one; any other index, including 5, gives KapeKose.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category) {
		if (category == 0) {
			return TypeOfDressElement.Oci;
		} else if (category == 1) {
			return TypeOfDressElement.Krzna;
		} else if (category == 2) {
			return TypeOfDressElement.Kostimi;
		} else if (category == 3) {
			return TypeOfDressElement.Outfits;
		} else if (category == 4) {
			return TypeOfDressElement.Naocare;
		} else {
			return TypeOfDressElement.KapeKose;
		}
	}

	/// <summary>
	/// Collects every element in all categories whose unlockAtLvl equals the given level; returns
	/// an empty list when none match.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level) {

		List<LevelElement> levelElements = new List<LevelElement>();


		for (int i = 0; i < catArray.Length; i++) {

			for (int j = 0; j < catArray [i].elements.Length; j++) {

				if (catArray [i].elements [j].unlockAtLvl == level) {

					LevelElement nextElement = new LevelElement ();

					nextElement.level = level;
					nextElement.nameOfElementIndex = catArray [i].elements [j].localizationIndex;
					nextElement.sizeOfName = catArray [i].elements [j].localizationSize;
					nextElement.typeOfElement = ReturnGlobalType (i);

					levelElements.Add (nextElement);
				}


			}
		}
		return levelElements;
	}

	/// <summary>
	/// Hides every category 4 part, then shows element arg with the "Belly" weight; entries are
	/// used without null checks, so every slot in this category must be filled.
	/// </summary>
	public void PodesiNaocare(int arg) {
		for (int i = 0; i < catArray [4].elements.Length; i++) {
				
				for (int j = 0; j < catArray [4].elements [i].partsOfCostumes.Length; j++) {
					catArray [4].elements [i].partsOfCostumes [j].SetActive (false);
				}

		}

		for (int j = 0; j < catArray [4].elements [arg].partsOfCostumes.Length; j++) {
			catArray [4].elements [arg].partsOfCostumes [j].SetActive (true);
			PodesiBlendShapeWeightNaObjektu (catArray [4].elements [arg].partsOfCostumes [j], "Belly");
		}	
	}

	/// <summary>
	/// Shows a costume the way ViewElementCostumeObject does for category 2, but element 0 returns
	/// at once without restoring any items.
	/// </summary>
	public void PodesiKostime(int elementIndex) {

		if (elementIndex == 0) {
			return;
		}

		int arg = 2;

		for(int c = 0; c < catArray[3].elements.Length; c++) { 
			
			for(int p = 0; p < catArray[3].elements[c].partsOfCostumes.Length; p++) { 
				
				if(catArray[3].elements[c].partsOfCostumes[p] != null)
					catArray[3].elements[c].partsOfCostumes[p].SetActive(false);
			}
			
		}

		for(int c = 0; c < catArray[4].elements.Length; c++) {
			
			for(int p = 0; p < catArray[4].elements[c].partsOfCostumes.Length; p++) { 
				
				if(catArray[4].elements[c].partsOfCostumes[p] != null)
					catArray[4].elements[c].partsOfCostumes[p].SetActive(false);
			}
			
		}
		for(int c = 0; c < catArray[5].elements.Length; c++) { 
			
			for(int p = 0; p < catArray[5].elements[c].partsOfCostumes.Length; p++) { 
				
				if(catArray[5].elements[c].partsOfCostumes[p] != null)
					catArray[5].elements[c].partsOfCostumes[p].SetActive(false);
			}
			
		}

		for(int c = 0; c < catArray[2].elements.Length; c++) { 
			
			for(int p = 0; p < catArray[2].elements[c].partsOfCostumes.Length; p++) { 
				
				if(catArray[2].elements[c].partsOfCostumes[p] != null)
					catArray[2].elements[c].partsOfCostumes[p].SetActive(false);
			}
			
		}

		if(arg == 2) {
			for(int p = 0; p < catArray[arg].elements[elementIndex].partsOfCostumes.Length; p++) { 
				if(catArray[arg].elements[elementIndex].partsOfCostumes[p] != null) {
					catArray[arg].elements[elementIndex].partsOfCostumes[p].SetActive(true);
					PodesiBlendShapeWeightNaObjektu (catArray [arg].elements [elementIndex].partsOfCostumes [p], "Belly");
				}
			}
		}

		if (catArray [arg].elements [elementIndex].hasDiferentStyles) {
			catArray [arg].elements [elementIndex].mat.mainTexture = Resources.Load(pathToResourcesCostumes + catArray[arg].elements[elementIndex].materialID.ToString()) as Texture2D;

			if (catArray [arg].elements [elementIndex].elementName.Contains ("Summer sweety")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Casual Braid")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			}

			else if (catArray [arg].elements [elementIndex].elementName.Contains ("Summer diva")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Diva Hair")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			}

			else if (catArray [arg].elements [elementIndex].elementName.Contains ("Casual lady")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Black Hair")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			} 
			else if (catArray [arg].elements [elementIndex].elementName.Contains ("Sunday chillax")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Braid Ponytail")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			}
			else if (catArray [arg].elements [elementIndex].elementName.Contains ("Winter onesie")) {
				for(int k = 0; k < catArray[5].elements.Length; k++) {
					if (catArray [5].elements [k].elementName.Contains ("Classy Hair")) {
						catArray [5].elements [k].mat.mainTexture = Resources.Load (pathToResourcesHair + (catArray [5].elements [k].materialID + 1).ToString ()) as Texture2D;
					}
				}
			} 
		}



	}

	/// <summary>
	/// Outfit counterpart of PodesiNaocare for category 3, adding the materialID texture for styled
	/// outfits; slots must be non-null.
	/// </summary>
	public void PodesiOutFite(int arg) {

		for (int i = 0; i < catArray [3].elements.Length; i++) {

			for (int j = 0; j < catArray [3].elements [i].partsOfCostumes.Length; j++) {
				catArray [3].elements [i].partsOfCostumes [j].SetActive (false);
			}

		}

		for (int j = 0; j < catArray [3].elements [arg].partsOfCostumes.Length; j++) {
			catArray [3].elements [arg].partsOfCostumes [j].SetActive (true);
			PodesiBlendShapeWeightNaObjektu (catArray [3].elements [arg].partsOfCostumes [j], "Belly");
		}

		if (catArray [3].elements [arg].hasDiferentStyles) {
			catArray [3].elements [arg].mat.mainTexture = Resources.Load(pathToResourcesOutFits + catArray[3].elements[arg].materialID.ToString()) as Texture2D;
		}
	}

	/// <summary>
	/// Category 5 counterpart, logging each part it hides and loading the materialID texture for
	/// styled elements.
	/// </summary>
	public void PodesiKose(int arg) {
		for (int i = 0; i < catArray [5].elements.Length; i++) {

			for (int j = 0; j < catArray [5].elements [i].partsOfCostumes.Length; j++) {
				Debug.Log ("Gasim kose: " + catArray[5].elements[i].partsOfCostumes[j].name);
				catArray [5].elements [i].partsOfCostumes [j].SetActive (false);
			}

		}

		for (int j = 0; j < catArray [5].elements [arg].partsOfCostumes.Length; j++) {
			catArray [5].elements [arg].partsOfCostumes [j].SetActive (true);
			PodesiBlendShapeWeightNaObjektu (catArray [5].elements [arg].partsOfCostumes [j], "Belly");
		}

		if (catArray [5].elements [arg].hasDiferentStyles) {
			catArray [5].elements [arg].mat.mainTexture = Resources.Load(pathToResourcesHair + catArray[5].elements[arg].materialID.ToString()) as Texture2D;
		}
	}

	public void SkiniMuOdecu() {
	}

	public void ObuciGaPonovo() {
	}

    public string VratiImeJednogElementa(int xmlIndex)
    {
        return dressLocalization.VratiMiTekstBezEntera(xmlIndex);
    }

	public void PrikaziSamoJedanElement(int cat, int elem) {

		// Shows a single element on a bare avatar: every mesh is hidden and eyes and fur drop to
		// texture 0.
		DisableAllEllements ();
		PodesiOci (0);
		PodesiKrzna (0);
		// Every category except costumes and outfits gets outfit 0 as a base; costumes appear
		// without it.
		if (cat == 0) {
			PodesiOutFite (0);
			PodesiOci (elem);
		} else if (cat == 1) {
			PodesiOutFite (0);
			PodesiKrzna (elem);
		} else if (cat == 2) {
			PodesiKostime (elem);
		} else if (cat == 3) {
			PodesiOutFite (elem);
		} else if (cat == 4) {
			PodesiOutFite (0);
			PodesiNaocare (elem);
		} else if (cat == 5) {
			PodesiOutFite (0);
			PodesiKose (elem);
		}
	}

	/// <summary>
	/// Loads eye texture arg directly, with none of the restore steps ViewElementMaterialObject
	/// performs.
	/// </summary>
	public void PodesiOci(int arg) {
		if (arg == 14 || arg == 9) {
			eyesMat.mainTexture = Resources.Load (pathToResourcesEyes + arg.ToString ()) as Texture2D;
		}
		else {
			eyesMat.mainTexture = Resources.Load (pathToResourcesEyes + arg.ToString ()) as Texture2D;
		}

	}

	/// <summary>
	/// Sets only the body and both head textures for fur arg; meshes are left as they are.
	/// </summary>
	public void PodesiKrzna(int arg)
	{
		avatarMatTelo.mainTexture = Resources.Load(pathToResourcesFursTelo + arg.ToString()) as Texture2D;

		avatarMatGlava.mainTexture = Resources.Load(pathToResourcesFursGlava + arg.ToString()) as Texture2D;
		avatarMatGlava1.mainTexture = Resources.Load(pathToResourcesFursGlava + arg.ToString()) as Texture2D;
	}

	/// <summary>
	/// For a SkinnedMeshRenderer, every blend shape whose name contains deoImena gets
	/// Konstante.BellyBlendShapeWeight; objects without that renderer are left as they are.
	/// </summary>
	private void PodesiBlendShapeWeightNaObjektu(GameObject go, string deoImena) {
		if (go.GetComponent<SkinnedMeshRenderer> () != null) {
			
			for (int i = 0; i < go.GetComponent<SkinnedMeshRenderer> ().sharedMesh.blendShapeCount; i++) {
				if (go.GetComponent<SkinnedMeshRenderer> ().sharedMesh.GetBlendShapeName (i).Contains(deoImena)) {
					go.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (i, Konstante.BellyBlendShapeWeight);
				}
			}
			
		}
	}

	/// <summary>
	/// Reapplies the "Belly" weight to every non-null part that is active in the hierarchy, so
	/// visible clothing follows a changed Konstante.BellyBlendShapeWeight.
	/// </summary>
	public void PodesiBlendShapeove() {
		for (int i = 0; i < catArray.Length; i++) {

			for (int j = 0; j < catArray[i].elements.Length; j++) {

				for (int c = 0; c < catArray[i].elements[j].partsOfCostumes.Length; c++) {

					if (catArray[i].elements[j].partsOfCostumes[c] != null) {

						if (catArray[i].elements[j].partsOfCostumes[c].activeInHierarchy) {
							PodesiBlendShapeWeightNaObjektu (catArray[i].elements[j].partsOfCostumes[c], "Belly");
						}

					}
				}
			}
		}
	}


    #region SubClasses <!>

    // CATEGORY
    [System.Serializable]
	public class Category{
		public string categoryName;
		/// <summary>
		/// ViewElement dispatches on this type; the fixed category indices elsewhere do not read
		/// it.
		/// </summary>
		public Type categoryType; // category type

		public enum Type {Costumes, Clothes, Glasses, Furs, Hats,EyeColor, OutFits}
		/// <summary>
		/// Malee's Reorderable attribute draws the element list as a reorderable inspector list.
		/// </summary>
		[Reorderable]
   		public ElementList elements; // elements in category list
	}


	/// <summary>
	/// A concrete subclass of ReorderableArray&lt;Element&gt;, giving the serialized field a
	/// non-generic type.
	/// </summary>
	[System.Serializable]
	public class ElementList:ReorderableArray<Element> { }

	// ELEMENT
	[System.Serializable]
	public class Element {

		public string elementName;
		[Header("Booleans")]
		public bool unlocked; // whether element is unlocked or not (locked next lvl elements)
		public bool bought; // whether player bought element or not
		/// <summary>
		/// Persisted under "characterSeen{i}"; unseen reached or bought elements make up the badge
		/// count.
		/// </summary>
		public bool seen; // whether player saw element or not
		/// <summary>
		/// Not persisted; cleared the first time the element is shown.
		/// </summary>
		public bool boolNew;
		public bool active; // whether element is on player, will be saved to playerprefs
		public bool current; // currently viewing element
		public bool premium;
        /// <summary>
        /// The route by which the element is obtained (coins, diamonds, chest, day bonus, sticker
        /// collection, install, video); lock, price and unlock checks branch on it.
        /// </summary>
        public Konstante.DayType tipOtklj;

		[Header("LevelAndPrice")]
		public int unlockAtLvl; // player lvl required to unlock element
		public int price; // element's price

		[Header("MaterialObjects")]
		public Material mat;
		/// <summary>
		/// Number of the texture file loaded into mat for styled elements; costume pairings load
		/// materialID + 1 for hair.
		/// </summary>
		public int materialID;
		[Tooltip("ako ima masku onda se na isti mat kao druga tekstura stavlja maska")]
		public bool hasMaskForMaterial;
		public int numberOfMask;

		[Header("SimpleObjects")]
		public bool simpleObjects;
		/// <summary>
		/// ColorElement loops over this object's children, so it needs a value for any colourable
		/// element outside the eye category.
		/// </summary>
		public GameObject Object1;

		[Header ("Colors")]
		public bool colorable; // costume - maj majica - colorable - ima mogucnost obojavanja
		public int currentColorIndex; // index of current color in the palette, saved to playerprefs
		public int indexOfColorToShow; // index of color to show on element display
		public int numberOfPalette;

		/// <summary>
		/// Index into the localization texts used for names and into the arrays ChangeLanguage
		/// receives.
		/// </summary>
		[Header("Localisation")]
		public int localizationIndex;

		/// <summary>
		/// Scene objects toggled together to show this element; most loops skip null slots, but the
		/// Podesi helpers for categories 3, 4 and 5 do not.
		/// </summary>
		[Header("Costumes&Outfits")]
        public GameObject[] partsOfCostumes;
		/// <summary>
		/// When set, showing the element loads the texture named by materialID into mat.
		/// </summary>
		[Tooltip("za ustedu koristiti mat iz MaterialObjects kao materijal za deo kome se menja stil")]
        public bool hasDiferentStyles;
		/// <summary>
		/// Replaced by ChangeLanguage and copied into LevelElement.sizeOfName by
		/// ReturnElementsOnLevel.
		/// </summary>
		public float localizationSize = 1;

	}

	[System.Serializable]
	public class MaterialProps {
		public int xTiling;
		public int yTiling;
		public string pathToResource;
	}

	[System.Serializable]
	public class ColorCombination {
		// company color + header color
		public Color[] list;
	}

	[System.Serializable]
	public class ColoringPalette {
		public Color[] list; // color array
	}
		#endregion
}
