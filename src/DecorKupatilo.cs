/*
 * Drives a bathroom-decoration screen. An inspector-built array of categories, each holding a
 * reorderable list of style elements, is previewed, selected, priced, unlocked and persisted
 * through the methods here. ViewElement is the hub: it swaps textures on shared wall, floor and
 * rug materials or toggles fixture objects, moves the category's "current" flag and records
 * currentCategoryIndex, which nearly every CurrentElement query then reads. Seen, bought and
 * timed-unlock flags load from PlayerPrefs in OnEnable and are written back by SetOnEnd. Pending
 * timers live in listForUnlocking and are polled once a second by Update.
 */
using System.Collections.Generic;
using UnityEngine;
using Malee;

public class DecorKupatilo : MonoBehaviour {

    /// <summary>
    /// Shared wall materials; the selected wall pattern's texture, scale and tint are written into
    /// both, so every renderer using either material changes at once.
    /// </summary>
    public Material ZidoviMat;
    public Material ZidoviKlonjaMat;
    [Space(5)]
    public Material PodMat;
    /// <summary>
    /// Floor material pair, filled both by Pod-category elements through their materialID and by
    /// Zid-category elements through their own Pod_Mat_ID.
    /// </summary>
    public Material PodKlonjaMat;
    [Space(5)]
    public Material TepihMat;

    /// <summary>
    /// Category of the most recent ViewElement call. The CurrentElement queries index catArray with
    /// it, so they only describe the browsed item after at least one view; it starts at 0.
    /// </summary>
    private int currentCategoryIndex;
    
    #region block for structs and sructures
    /// <summary>
    /// Array position matters: index 4 is hard-coded as the category whose selection and colors are
    /// saved and restored, and ReturnGlobalType maps positions 0 to 3 and everything else to global
    /// element types.
    /// </summary>
    [Space(10)]
    public Category[] catArray;
    /// <summary>
    /// One palette shared by every element; the palette-length getters and getColorsForElement read
    /// only this.
    /// </summary>
    public ColoringPalette palette;
    #endregion
    
    /// <summary>
    /// Shown only while the unseen-element count is nonzero; see SetNewElementsBadgeMainInterface.
    /// </summary>
    public GameObject MainDressUpBadge;
    /// <summary>
    /// Receives the unseen total as text, including "0" while the badge object is hidden.
    /// </summary>
    public TextMesh newElementsCountBadge;

    /// <summary>
    /// Source of element display names through each element's localizationIndex.
    /// </summary>
    public DressUpLocalization dressLocalization;

    /// <summary>
    /// Time.time at which Update may next poll the pending timers; pushing it one second ahead
    /// throttles the checks to once per second.
    /// </summary>
    private float t;

    /// <summary>
    /// Wrapper so the Malee Reorderable attribute can draw the element list in the inspector; code
    /// here indexes it and reads Length as if it were an array.
    /// </summary>
    [System.Serializable]
    public class ElementList : ReorderableArray<Element> {
     
    }
    [System.Serializable]
    public class Category {
        /// <summary>
        /// The Type decides which branch of ViewElement, ChangeMaterialForCategory and
        /// ColorElementToWhite runs, independently of the category's position in catArray.
        /// </summary>
        public enum Type { Lavaboi, Kade, Zid, Pod, Tepih };
        public string categoryName;
        public Category.Type categoryType;

        /// <summary>
        /// An element's position in this list is its identity in every PlayerPrefs key and saved
        /// bool array, so reordering elements after release changes which saved flags map to which
        /// element.
        /// </summary>
        [Reorderable]
        public ElementList elements;
        public bool colorableSimple;
        public int paletteIndex;
    }
    [System.Serializable]
    public class Element {
        
        public string elementName;
        public float localizationSize = 1.0f;

        public bool unlocked;
        /// <summary>
        /// Persisted per category and read by most unlock checks; set by purchases,
        /// SetItemsUnlocked, external-game grants and finished timers.
        /// </summary>
        public bool bought;
        /// <summary>
        /// Persisted per category; while false and the element is available, it feeds the new-item
        /// badge. ViewElement sets it only under the rule commented there.
        /// </summary>
        public bool seen;
        /// <summary>
        /// Not persisted here; getNewElements reads it and ViewNextNewElement clears it.
        /// </summary>
        public bool boolNew;
        /// <summary>
        /// The applied choice; SetActiveProp leaves exactly one per category, and ResetElements
        /// re-shows it after browsing.
        /// </summary>
        public bool active;
        /// <summary>
        /// The browsed or previewed element; after ViewElement exactly one element in that category
        /// has it.
        /// </summary>
        public bool current;
        public bool premium;

        /// <summary>
        /// How the element is obtained, compared against Konstante.DayType values for chests,
        /// sticker collections, external installs, daily bonuses, stones and always-open items.
        /// </summary>
        public Konstante.DayType tipOtklj;
        /// <summary>
        /// Compared with Konstante.level. A value of 0 means the level never makes it available:
        /// such elements count as new only once bought, and IsCurrentElementSelect then requires
        /// bought.
        /// </summary>
        public int unlockAtLvl;
        /// <summary>
        /// Base price; getCurrentElementPrice adds a surcharge while the level is not yet reached.
        /// </summary>
        public int price;

        //oboji ili menja materijal
        public bool materialChange;
        //materijal
        public Material mat;
        /// <summary>
        /// Numeric file name of the texture under the category's Resources folder, loaded by
        /// ChangeMaterialForCategory.
        /// </summary>
        public int materialID;
        /// <summary>
        /// Its x and y tiling become the material's mainTextureScale.
        /// </summary>
        public MaterialProps materialElements;

        //u slucaju da je lista
        public bool simpleObjects;//da li ima samo 1 element
        /// <summary>
        /// Must be assigned for every element of a Lavaboi or Kade category, because ViewElement
        /// toggles it without a null check; Object2 is checked and optional.
        /// </summary>
        public GameObject Object1;
        public GameObject Object2;//u slucaju da lavabo ima dve ostave

        //u slucaju da je jedna boja skladisti index trenutne boje
        public bool colorable;
        /// <summary>
        /// Persisted per element for category 4 by setCurrentColorIndex; restored to
        /// defaultColorIndex when nothing is saved.
        /// </summary>
        public int currentColorIndex;
        public int defaultColorIndex;

        public int localizationIndex;

        /// <summary>
        /// True while a timed unlock is running; persisted as a per-category bool array, and the
        /// end time is stored separately under a per-element key.
        /// </summary>
        public bool unlockInProgress;
        /// <summary>
        /// Read by GetUnlockNowPriceOfCurrentElement for paying to skip the wait.
        /// </summary>
        public int unlockNowPrice;
        /// <summary>
        /// Hours, minutes and seconds together form the wait length, added to the current time when
        /// the timer starts.
        /// </summary>
        public int hoursUntilUnlock;
        public int minutesUntilUnlock;
        public int secondsUntilUnlock;
        /// <summary>
        /// Absolute local end time of a running timer, restored from PlayerPrefs on enable.
        /// </summary>
        public System.DateTime timeOfUnlock;

        #region elementi za kupatilo
        /// <summary>
        /// Read only when the element belongs to a Zid category. ViewElement then also loads floor
        /// and rug textures from these IDs, so one wall element sets the look of the whole room.
        /// </summary>
        public int Pod_Mat_ID;
        public MaterialProps Pod_Tiling;
        public int Tepih_Mat_ID;
        public MaterialProps Tepih_Tiling;
        //------------------------------------------------------------------
        public GameObject Lavabo;
        /// <summary>
        /// Each Zid element carries its own sink, tub and shower-tub objects. ViewElement hides
        /// these for every element in the category and shows the selected one's, so all three must
        /// be assigned on every element.
        /// </summary>
        public GameObject Kada;
        public GameObject KadaTusiranje;
        #endregion
        
        
        

    }
    /// <summary>
    /// Tiling pair applied as mainTextureScale.
    /// </summary>
    [System.Serializable]
    public class MaterialProps {
        public float xTiling;
        public float yTiling;
        public string pathToResource;
    }
    /// <summary>
    /// Color list indexed by element color indices.
    /// </summary>
    [System.Serializable]
    public class ColoringPalette {
        public string name;
        public Color[] list;
    }
    #region privates

    /// <summary>
    /// Resources-relative folder prefixes. With materialID 12 the wall texture path becomes
    /// "MenjanjeSoba/PaterniZidKupatilo/12".
    /// </summary>
    private string pathToResourcesZidovi = "MenjanjeSoba/PaterniZidKupatilo/";
    private string pathToResourcesPodovi = "MenjanjeSoba/PlociceKupatilo/";
    private string pathToResourcesTepisi = "MenjanjeSoba/PaterniTepisiKupatilo/";

    #endregion

    #region privatesFromSegregateCombinations

    /// <summary>
    /// One pending timed unlock; the two indices point back into catArray.
    /// </summary>
    public class structForUnlocking {
        public int categoryIndex;
        public int elementIndex;
        public System.DateTime timeOfUnlock;

        public structForUnlocking(int catIndex, int elIndex, System.DateTime toUnlock) {
            categoryIndex = catIndex;
            elementIndex = elIndex;
            timeOfUnlock = toUnlock;
        }
    }
    /// <summary>
    /// Holds only timers that have not yet expired. GetUnlockingElements rebuilds it from
    /// PlayerPrefs, while CheckIfTimePassed and ImmediateUnlockOfCurrentElement remove entries.
    /// </summary>
    public List<structForUnlocking> listForUnlocking = new List<structForUnlocking>();

    #endregion
    private bool start = true;
    public bool ExecuteInThisScene = true;

    /// <summary>
    /// Reports the chest kind of the current element: Chest1 gives 1, Chest2 gives 2, and every
    /// other type, including non-chest ones, gives 3.
    /// </summary>
    public int VratiTipKovcega() {
        int specCatIndex = getCurrentCategoryIndex();
        int specElementIndex = getCurrentElementIndex(specCatIndex);
        if (catArray[specCatIndex].elements[specElementIndex].tipOtklj == Konstante.DayType.Chest1 ) {
            return 1;
        }
        else if(catArray[specCatIndex].elements[specElementIndex].tipOtklj == Konstante.DayType.Chest2 ) {
            return 2;
        }
        else {
            return 3;
        }

    }

    /// <summary>
    /// Total of the per-category unseen counts, using the badge rule in
    /// GetCategoryIndecesAndElementsNumberForUnseenElements.
    /// </summary>
    public int CountNewElements() {
        List<int> listOfArrayIndicecAndNumberOfNewElements = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int summ = 0;
        for (int a = 0; a < listOfArrayIndicecAndNumberOfNewElements.Count; a++) {
            summ = summ + listOfArrayIndicecAndNumberOfNewElements[a];
        }

        return summ;

    }

    /// <summary>
    /// Same total as CountNewElements, pushed into the main-screen badge.
    /// </summary>
    public void SetNewElementsBadgeMainInterface() {
        List<int> listOfArrayIndicecAndNumberOfNewElements = GetCategoryIndecesAndElementsNumberForUnseenElements();

        int summ = 0;
        for (int a = 0; a < listOfArrayIndicecAndNumberOfNewElements.Count; a++) {
            summ = summ + listOfArrayIndicecAndNumberOfNewElements[a];
        }
        // Hide the badge at zero and show it otherwise.
        if (summ == 0) {
            MainDressUpBadge.SetActive(false);
        }
        else {
            MainDressUpBadge.SetActive(true);
        }

        newElementsCountBadge.text = summ.ToString();
    }


    /// <summary>
    /// Builds one count per category, in catArray order. The first loop pre-fills zeros so the
    /// second loop can assign by index.
    /// </summary>
    public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements() {
        List<int> listOfArrayIndicecAndNumberOfNewElements = new List<int>();
        for (int i = 0; i < catArray.Length; i++) {
            listOfArrayIndicecAndNumberOfNewElements.Add(0);
        }

        for (int i = 0; i < catArray.Length; i++) {

            int countOfTemporaryNewElementsPerCategory = 0;

            for (int j = 0; j < catArray[i].elements.Length; j++) {

                // An element counts when it is unseen and the level has reached an unlockAtLvl
                // above 1, or when unlockAtLvl is 0, it is unseen and already bought. At level 4,
                // unseen elements with unlockAtLvl 3 and 1 give 1 and 0, so starting items never
                // badge.
                if ((catArray[i].elements[j].seen == false) && (Konstante.level >= catArray[i].elements[j].unlockAtLvl) && (catArray[i].elements[j].unlockAtLvl > 1)) {

                    countOfTemporaryNewElementsPerCategory++;
                }
                else if (catArray[i].elements[j].unlockAtLvl == 0 && catArray[i].elements[j].seen == false && catArray[i].elements[j].bought) {

                    countOfTemporaryNewElementsPerCategory++;
                }

            }
            listOfArrayIndicecAndNumberOfNewElements[i] = countOfTemporaryNewElementsPerCategory;

        }

        return listOfArrayIndicecAndNumberOfNewElements;
    }
    /// <summary>
    /// Counts elements that are unseen and level-reached with unlockAtLvl of at least 1, unseen
    /// bought level-0 items, or already seen ones. For [seen, unseen at 2, unseen at 5] at level 3
    /// it returns 2.
    /// </summary>
    public int BrojAktvnihElemenata(int kategorija) {
        int countOfTemporaryNewElementsPerCategory = 0;

        for (int j = 0; j < catArray[kategorija].elements.Length; j++) {

            if ((catArray[kategorija].elements[j].seen == false) && (Konstante.level >= catArray[kategorija].elements[j].unlockAtLvl) && (catArray[kategorija].elements[j].unlockAtLvl >= 1)) {

                countOfTemporaryNewElementsPerCategory++;
            }
            else if (catArray[kategorija].elements[j].unlockAtLvl == 0 && catArray[kategorija].elements[j].seen == false && catArray[kategorija].elements[j].bought) {

                countOfTemporaryNewElementsPerCategory++;
            }
            else if(catArray[kategorija].elements[j].seen) {

                countOfTemporaryNewElementsPerCategory++;
            }

        }

        return countOfTemporaryNewElementsPerCategory;
    }


    /// <summary>
    /// Indices of elements flagged boolNew, in list order; empty when none.
    /// </summary>
    public List<int> getNewElements(int categoryIndex) {
        List<int> listOfElementIndicesAlreadyUnlockedNotSeen = new List<int>();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].boolNew) {
                listOfElementIndicesAlreadyUnlockedNotSeen.Add(i);
            }
        }

        return listOfElementIndicesAlreadyUnlockedNotSeen;

    }

    /// <summary>
    /// Indices matching the badge rule, so its Count equals this category's entry from
    /// GetCategoryIndecesAndElementsNumberForUnseenElements.
    /// </summary>
    public List<int> getUnseenElements(int categoryIndex) {
        List<int> listOfElementIndicesAlreadyUnlockedNotSeen = new List<int>();

        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if ((catArray[categoryIndex].elements[i].seen == false) && (Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl) && ( catArray[categoryIndex].elements[i].unlockAtLvl > 1)) {
                listOfElementIndicesAlreadyUnlockedNotSeen.Add(i);
            }
            else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 &&  catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought ) {
                listOfElementIndicesAlreadyUnlockedNotSeen.Add(i);
            }

        }

        return listOfElementIndicesAlreadyUnlockedNotSeen;

    }



    public int getElementPrice(int categoryIndex, int elementIndex) {
        return catArray[categoryIndex].elements[elementIndex].price;
    }

    /// <summary>
    /// Sets only the unlocked flag, which SetOnEnd does not save.
    /// </summary>
    public void UnlockElement(int categoryIndex, int elementIndex) {

        catArray[categoryIndex].elements[elementIndex].unlocked = true;

    }

    /// <summary>
    /// Previews first, which moves current and may mark the element seen, then pins the same
    /// element as the applied choice.
    /// </summary>
    public void SetElement(int categoryIndex, int elementIndex) {


        ViewElement(categoryIndex, elementIndex);
        SetActiveProp(categoryIndex, elementIndex);
    }

    /// <summary>
    /// Clears every active flag before setting one, leaving exactly one active; an out-of-range
    /// index throws after the clearing.
    /// </summary>
    public void SetActiveProp(int categoryIndex, int elementIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            catArray[categoryIndex].elements[i].active = false;
        }
        catArray[categoryIndex].elements[elementIndex].active = true;
    }

    /// <summary>
    /// Re-applies each category's active element, undoing previews. This also moves current back to
    /// the active element and leaves currentCategoryIndex on the last category that has one.
    /// </summary>
    public void ResetElements() {
        for (int i = 0; i < catArray.Length; i++) {
            for (int j = 0; j < catArray[i].elements.Length; j++) {
                if (catArray[i].elements[j].active == true) {
                    ViewElement(i, j);
                }
            }
        }
    }
    /// <summary>
    /// Same as ResetElements but leaves the given category's preview in place.
    /// </summary>
    public void ResetOtherElements(int exceptThisCat) {
        for (int i = 0; i < catArray.Length; i++) {
            if (i != exceptThisCat) {
                for (int j = 0; j < catArray[i].elements.Length; j++) {
                    if (catArray[i].elements[j].active == true) {
                        ViewElement(i, j);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies an element visually and updates bookkeeping. It swaps textures or toggles objects by
    /// category type, sets currentCategoryIndex, possibly marks the element seen, and makes it the
    /// only current one in its category.
    /// </summary>
    public void ViewElement(int categoryIndex, int elementIndex) {
        


        // Every pass clears current; only the pass at elementIndex does the visual work.
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (i == elementIndex) {

                // A wall element sets its own pattern and tint, its fixture objects, and the floor
                // and rug textures.
                if (catArray[categoryIndex].categoryType == Category.Type.Zid) {
                    ChangeMaterialForCategory(categoryIndex, elementIndex);

                    if (catArray[categoryIndex].elements[elementIndex].colorable) {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));

                    }
                    else {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }


                    // Hides fixtures of all elements in the category before showing the chosen
                    // one's, so only one set is visible.
                    for (int j = 0; j < catArray[categoryIndex].elements.Length; j++) {
                        catArray[categoryIndex].elements[j].Lavabo.SetActive(false);
                        catArray[categoryIndex].elements[j].Kada.SetActive(false);
                        catArray[categoryIndex].elements[j].KadaTusiranje.SetActive(false);

                    }
                    catArray[categoryIndex].elements[elementIndex].Lavabo.SetActive(true);
                    catArray[categoryIndex].elements[elementIndex].Kada.SetActive(true);
                    catArray[categoryIndex].elements[elementIndex].KadaTusiranje.SetActive(true);


                    //generalni podovi i tepisi
                    PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].Pod_Mat_ID.ToString()) as Texture2D;
                    // Floor and rug come from the wall element's own IDs and tiling, overriding
                    // whatever the Pod and Tepih categories applied last.
                    PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Pod_Tiling.xTiling, catArray[categoryIndex].elements[elementIndex].Pod_Tiling.yTiling);

                    PodKlonjaMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].Pod_Mat_ID.ToString()) as Texture2D;
                    PodKlonjaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Pod_Tiling.xTiling, catArray[categoryIndex].elements[elementIndex].Pod_Tiling.yTiling);

                    TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].Tepih_Mat_ID.ToString()) as Texture2D;
                    TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Tepih_Tiling.xTiling, catArray[categoryIndex].elements[elementIndex].Tepih_Tiling.yTiling);

                }


                // Fixture categories hide every element's objects, then show only the chosen
                // element's Object1 and, if assigned, Object2.
                if (catArray[categoryIndex].categoryType == Category.Type.Kade || catArray[categoryIndex].categoryType == Category.Type.Lavaboi) { //Lavaboi drugi endpoint
                    for (int j = 0; j < catArray[categoryIndex].elements.Length; j++) {
                        catArray[categoryIndex].elements[j].Object1.SetActive(false);

                        if (catArray[categoryIndex].elements[j].Object2 != null) {
                            catArray[categoryIndex].elements[j].Object2.SetActive(false);
                        }
                    }


                    catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);

                    if (catArray[categoryIndex].elements[elementIndex].Object2 != null) {
                        catArray[categoryIndex].elements[elementIndex].Object2.SetActive(true);
                    }


                    if (catArray[categoryIndex].elements[elementIndex].colorable) {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));

                    }

                }
                else {
                    // Pod, Tepih and Zid categories reach this branch and apply the element's own
                    // materialID texture, then its palette color or white.
                    ChangeMaterialForCategory(categoryIndex, elementIndex); //lavabo tusiranje ide ovde
                    if (catArray[categoryIndex].elements[elementIndex].colorable) {
                        ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));

                    }
                    else {
                        ColorElementToWhite(categoryIndex, elementIndex);
                    }
                }



                // Recorded here so later CurrentElement queries refer to this category.
                currentCategoryIndex = categoryIndex;




                // Marks seen only once the level is reached and the element is StickersAlwaysOpen
                // or bought. An unseen, unbought level-3 item viewed at level 5 stays unseen and
                // keeps counting toward the badge.
                if ((catArray[categoryIndex].elements[i].seen == false) && (Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl)) {

                    if (catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.StickersAlwaysOpen || catArray[categoryIndex].elements[i].bought == true) {
                        catArray[categoryIndex].elements[i].seen = true;

                    }

                }



            }
            // Runs for the target index as well; the line after the loop sets it back.
            catArray[categoryIndex].elements[i].current = false;
        }

        catArray[categoryIndex].elements[elementIndex].current = true;

        // Frees textures no longer referenced after the swaps above.
        Resources.UnloadUnusedAssets();
    }


    public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex) {

    }

    public bool ReturnIsColorableElement() {

        return false;
    }
    /// <summary>
    /// Resets the tint so the pattern texture shows unmodified; Lavaboi and Kade categories are
    /// left untouched.
    /// </summary>
    public void ColorElementToWhite(int categoryIndex, int elementIndex) {

        if (catArray[categoryIndex].categoryType == Category.Type.Zid) {
            ZidoviMat.color = Color.white;
            ZidoviKlonjaMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod) {
            PodMat.color = Color.white;
            PodKlonjaMat.color = Color.white;
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih) {
            TepihMat.color = Color.white;
        }
    }

    /// <summary>
    /// Loads the texture named by materialID from the category's folder and applies its tiling.
    /// Lavaboi and Kade are not handled. Resources.Load returns null for a missing path, which
    /// leaves the material without a texture.
    /// </summary>
    private void ChangeMaterialForCategory(int categoryIndex, int elementIndex) {
        //pravljenje posebnog materijala za klonje zida
        if (catArray[categoryIndex].categoryType == Category.Type.Zid) {

            ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);

            ZidoviKlonjaMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            ZidoviKlonjaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Pod) {
            PodMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);

            PodKlonjaMat.mainTexture = Resources.Load(pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            PodKlonjaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
        else if (catArray[categoryIndex].categoryType == Category.Type.Tepih) {
            TepihMat.mainTexture = Resources.Load(pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
            TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
        }
    }

    public int getCurrentCategoryIndex() {
        return currentCategoryIndex;
    }

    public int getDefaultColorIndex(int categoryIndex, int elementIndex) {

        return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
    }
    public int getCurrentColorIndex(int categoryIndex, int elementIndex) {
        return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
    }

    /// <summary>
    /// Stores the index and writes it under "colorActiveBathC{category}E{element}" without calling
    /// PlayerPrefs.Save. GetActiveData reads these keys back only for category 4.
    /// </summary>
    public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex) {
        catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
        PlayerPrefs.SetInt("colorActiveBathC" + categoryIndex.ToString() + "E" + elementIndex.ToString(), colorIndex);
    }

    /// <summary>
    /// All three length getters return the shared palette length; their arguments do not choose a
    /// palette.
    /// </summary>
    public int getColorPaletteLengthForCurrentElement(int elementIndex) {

        return palette.list.Length;
    }

    public int getColorPaletteLengthForNextElement(int categoryIndex) {
        return palette.list.Length;
    }

    public int getColorPaletteLengthForPreviousElement(int categoryIndex) {
        return palette.list.Length;

    }

    /// <summary>
    /// True for unlock types obtained outside level progress: chests, sticker collections, external
    /// installs and daily bonuses. ViewNextElement and ViewPrevElement use it to treat such items
    /// as browsable.
    /// </summary>
    private bool IsElementGetNotOnLevel(int cat, int index) {

        if (catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection1 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection2 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection3 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection4 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection5 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25 ||
                catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30) {

            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Wraps forward: in a 5-element list, from index 4 it returns 0. With no current element, 1000
    /// plus 1 exceeds the last index and also yields 0.
    /// </summary>
    public int getNextElementIndex(int categoryIndex) {
        int cati = getCurrentElementIndex(categoryIndex) + 1;

        if (cati > catArray[categoryIndex].elements.Length - 1) {
            cati = 0;
        }
        if (cati < 0) {
            cati = catArray[categoryIndex].elements.Length - 1;
        }


        return cati;
    }

    /// <summary>
    /// Wraps backward: from 0 it returns the last index. With no current element, 999 exceeds the
    /// last index of a short list and yields 0.
    /// </summary>
    public int getPreviousElementIndex(int categoryIndex) {
        int cati = getCurrentElementIndex(categoryIndex) - 1;
        if (cati < 0) {
            cati = catArray[categoryIndex].elements.Length - 1;
        }
        if (cati > catArray[categoryIndex].elements.Length - 1) {
            cati = 0;
        }
        return cati;
    }

    /// <summary>
    /// Copies the whole shared palette into a new array, so callers can change the copy without
    /// touching palette.list.
    /// </summary>
    public Color[] getColorsForElement(int categoryIndex, int elementIndex) {
        Color[] tmpPalette = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];

        for (int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++) {
            tmpPalette[i] = palette.list[i];
        }

        return tmpPalette;
    }

    /// <summary>
    /// Shows the first element flagged boolNew and clears that flag first; does nothing when none
    /// is flagged.
    /// </summary>
    public void ViewNextNewElement(int categoryIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].boolNew) {
                catArray[categoryIndex].elements[i].boolNew = false;
                ViewElement(categoryIndex, i);
                return;
            }
        }
    }

    /// <summary>
    /// Shows the first element matching the badge rule; does nothing when the category has none.
    /// </summary>
    public void ViewNextUnseenElement(int categoryIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if ((catArray[categoryIndex].elements[i].seen == false) && (Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl) && catArray[categoryIndex].elements[i].unlockAtLvl > 1) {
                ViewElement(categoryIndex, i);
                return;
            }
            else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought) {
                ViewElement(categoryIndex, i);
                return;
            }

        }
    }



    /// <summary>
    /// Steps to the next browsable element, wrapping at the end. Level-locked items are shown only
    /// as the first locked item after an unlocked one. Otherwise it skips ahead to something seen,
    /// bought, in progress, level-reached or obtained outside levels.
    /// </summary>
    public void ViewNextElement(int categoryIndex) {

        int cati = getCurrentElementIndex(categoryIndex);
        int nextCati = getCurrentElementIndex(categoryIndex) + 1;

        if (nextCati > catArray[categoryIndex].elements.Length - 1) {
            nextCati = 0;
        }

        if (nextCati < 0) {
            nextCati = catArray[categoryIndex].elements.Length - 1;
        }

        // Level 3, unlockAtLvl [1,2,5,6], current 1: element 2 needs 5 while element 1 is
        // reachable, so element 2 is shown as a preview of what comes next.
        if (catArray[categoryIndex].elements[nextCati].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].unlockAtLvl <= Konstante.level) {
            ViewElement(categoryIndex, nextCati);

            return;
        }
        else {
            // The next element is reachable by level, seen, bought or timing, so step onto it.
            if ((catArray[categoryIndex].elements[nextCati].unlockAtLvl != 0 &&
                catArray[categoryIndex].elements[nextCati].unlockAtLvl <= Konstante.level) ||
                catArray[categoryIndex].elements[nextCati].seen ||
                catArray[categoryIndex].elements[nextCati].bought ||
                catArray[categoryIndex].elements[nextCati].unlockInProgress) {
                cati = nextCati;
            }
            else {
                // Scans forward from next, without wrapping, for the first bought or seen element.
                bool foundElementSeenOrBought = false;
                int foundElementSeenOrBoughtPosition = 0;
                for (int i = nextCati; i < catArray[categoryIndex].elements.Length; i++) {
                    if (catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true) {
                        foundElementSeenOrBoughtPosition = i;
                        foundElementSeenOrBought = true;
                        break;
                    }
                }

                // Otherwise takes the first reachable or outside-level element. If none is found
                // the position stays 0, so browsing restarts at the first element. In the example
                // above, from 2 the next is 3 (needs 6); with no other match it goes to 0.
                if (!foundElementSeenOrBought) {
                    int elementGlobalUnlockedPosition = 0;
                    for (int i = nextCati; i < catArray[categoryIndex].elements.Length; i++) {
                        if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 &&
                        catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) ||
                        catArray[categoryIndex].elements[i].seen ||
                        catArray[categoryIndex].elements[i].bought ||
                        catArray[categoryIndex].elements[i].unlockInProgress ||
                        IsElementGetNotOnLevel(categoryIndex, i)) {
                            elementGlobalUnlockedPosition = i;
                            break;
                        }
                    }
                    nextCati = elementGlobalUnlockedPosition;
                    cati = nextCati;
                }
                else {
                    nextCati = foundElementSeenOrBoughtPosition;
                    cati = nextCati;
                }
            }
        }




        ViewElement(categoryIndex, cati);
        return;



    }

    /// <summary>
    /// Mirror of ViewNextElement going backward. Here nextCati holds the element just before
    /// prevCati, so each test asks whether prevCati is a locked item sitting right after an
    /// unlocked one.
    /// </summary>
    public void ViewPrevElement(int categoryIndex) {

        int cati = getCurrentElementIndex(categoryIndex);
        int prevCati = getCurrentElementIndex(categoryIndex) - 1;
        if (prevCati < 0) {
            prevCati = catArray[categoryIndex].elements.Length - 1;
        }

        if (prevCati > catArray[categoryIndex].elements.Length - 1) {
            prevCati = 0;
        }
        int nextCati = prevCati - 1;
        if (nextCati < 0) {
            nextCati = catArray[categoryIndex].elements.Length - 1;
        }

        if (nextCati > catArray[categoryIndex].elements.Length - 1) {
            nextCati = 0;
        }


        // A level-reachable previous element is shown directly.
        if (catArray[categoryIndex].elements[prevCati].unlockAtLvl <= Konstante.level) {
            ViewElement(categoryIndex, prevCati);
            return;
        }
        else {
            int counter = 0;
            // Previous element locked but the one before it unlocked: show it as the boundary
            // preview.
            if (catArray[categoryIndex].elements[prevCati].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[nextCati].unlockAtLvl <= Konstante.level) {
                ViewElement(categoryIndex, prevCati);
                return;
            }


            // Walks both positions backward at most Length minus 1 times, wrapping, until a locked
            // item preceded by an unlocked one appears. Level 3, [1,2,5,6], current 0: 3 fails (6
            // after 5), then 2 passes (5 after 2) and is shown.
            while (counter < catArray[categoryIndex].elements.Length - 1) {
                counter++;
                prevCati--;
                if (prevCati < 0) {
                    prevCati = catArray[categoryIndex].elements.Length - 1;
                }

                nextCati--;
                if (nextCati < 0) {
                    nextCati = catArray[categoryIndex].elements.Length - 1;
                }

                if (catArray[categoryIndex].elements[prevCati].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[nextCati].unlockAtLvl <= Konstante.level) {
                    ViewElement(categoryIndex, prevCati);
                    return;
                }

            }


        }




        // Reached only when the walk finds no boundary; the positions now sit just past the start
        // point, and the fallbacks below choose from there.
        if (catArray[categoryIndex].elements[prevCati].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[nextCati].unlockAtLvl <= Konstante.level) {
            ViewElement(categoryIndex, prevCati);
            return;
        }
        else {
            if ((catArray[categoryIndex].elements[prevCati].unlockAtLvl != 0 &&
                catArray[categoryIndex].elements[prevCati].unlockAtLvl <= Konstante.level) ||
                catArray[categoryIndex].elements[prevCati].seen ||
                catArray[categoryIndex].elements[prevCati].bought ||
                catArray[categoryIndex].elements[prevCati].unlockInProgress) {
                cati = prevCati;
            }
            else {
                // Backward scans, without wrapping, for a bought or seen element and then for any
                // reachable or outside-level one; with no match the position stays 0.
                bool foundElementSeenOrBought = false;
                int foundElementSeenOrBoughtPosition = 0;
                for (int i = prevCati; i > 0; i--) {
                    if (catArray[categoryIndex].elements[i].bought == true || catArray[categoryIndex].elements[i].seen == true) {
                        foundElementSeenOrBoughtPosition = i;
                        foundElementSeenOrBought = true;
                        break;
                    }
                }

                if (!foundElementSeenOrBought) {
                    int elementGlobalUnlockedPosition = 0;
                    for (int i = prevCati; i >= 0; i--) {
                        if ((catArray[categoryIndex].elements[i].unlockAtLvl != 0 &&
                        catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level) ||
                        catArray[categoryIndex].elements[i].seen ||
                        catArray[categoryIndex].elements[i].bought ||
                        catArray[categoryIndex].elements[i].unlockInProgress ||
                        IsElementGetNotOnLevel(categoryIndex, i)) {
                            elementGlobalUnlockedPosition = i;
                            break;
                        }
                    }
                    prevCati = elementGlobalUnlockedPosition;
                    cati = prevCati;
                }
                else {
                    prevCati = foundElementSeenOrBoughtPosition;
                    cati = prevCati;
                }
            }
        }




        ViewElement(categoryIndex, cati);
        return;



    }
    /// <summary>
    /// Grants every element whose unlock type matches, in all categories, then writes the bought
    /// arrays through PlayerPrefsX without calling PlayerPrefs.Save.
    /// </summary>
    public void SetItemsUnlocked(Konstante.DayType kojiDan) {

        for (int i = 0; i < catArray.Length; i++) {
            for (int j = 0; j < catArray[i].elements.Length; j++) {

                if (catArray[i].elements[j].tipOtklj == kojiDan) {
                    catArray[i].elements[j].bought = true;
                }
            }
        }
        SetBoughtElements();
    }
    /// <summary>
    /// Marks everything bought in memory only; it is saved later only if SetOnEnd or
    /// SetBoughtElements runs.
    /// </summary>
    public void UnlockAllElementsForTesting() {

        for (int i = 0; i < catArray.Length; i++) {
            for (int j = 0; j < catArray[i].elements.Length; j++) {


                catArray[i].elements[j].bought = true;

            }
        }

    }
    /// <summary>
    /// First element flagged current, or 1000 when none is. Callers that index the list with the
    /// result need a current element in that category.
    /// </summary>
    public int getCurrentElementIndex(int categoryIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].current == true) {
                return i;
            }
        }

        return 1000;
    }

    /// <summary>
    /// First element flagged active, or 1000 when none is.
    /// </summary>
    public int getActiveElementIndex(int categoryIndex) {
        for (int i = 0; i < catArray[categoryIndex].elements.Length; i++) {
            if (catArray[categoryIndex].elements[i].active == true) {
                return i;
            }
        }

        return 1000;
    }

    /// <summary>
    /// Display name taken from dressLocalization by the element's localizationIndex.
    /// </summary>
    public string GetElementName(int categoryIndex, int elementIndex) {
        return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
    }

    public string GetCurrentElementName() {
        return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
    }

    public bool IsCurrentElementSelected() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active) {
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Not locked once the level is reached. Below it, an unbought premium item reports unlocked,
    /// and an unbought item with price 0 or more reports locked. Price 300, unlockAtLvl 6, level 4,
    /// not bought: locked.
    /// </summary>
    public bool IsCurrentElementLocked() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) {
            return false;
        }
        else {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)) {
                return false;
            }
            else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && !(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)) {
                return true;
            }
            else {
                return false;
            }
        }
    }

    /// <summary>
    /// Level-reached items with a nonzero unlockAtLvl are selectable unless premium without
    /// fullGame, or priced above 0 and unbought. Level-0 and not-yet-reached items are selectable
    /// only once bought.
    /// </summary>
    public bool IsCurrentElementSelect() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0) {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium && !Konstante.fullGame) {
                return false;
            }
            else if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought)) {
                return false;
            }
            else {
                return true;
            }
        }
        else {
            if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {
                return true;
            }
            else {
                return false;
            }
        }
    }

    /// <summary>
    /// True for an unbought chest item, whatever its level.
    /// </summary>
    public bool IsCurrentElementPremium() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 ||
              catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2 ||
              catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3) {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True for an unbought daily-bonus item of any of the six Day types.
    /// </summary>
    public bool IsCurrentElementForDialyBonus() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25 ||
            catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30) {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {

                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True for an unbought stone-collection item.
    /// </summary>
    public bool IsCurrentElementForStones() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Purchasable with coins only when priced above 0, unbought, and reached through a nonzero
    /// unlockAtLvl.
    /// </summary>
    public bool IsCurrentElementBuyable() {

        if ((catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0) &&
            (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) &&
            (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0) &&
            (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)) {
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// Starts a timed unlock for the current element: 1 h 30 m 0 s started at 14:00:00 ends at
    /// 15:30:00. The end time is saved immediately, while the in-progress flag is saved only by
    /// SetOnEnd.
    /// </summary>
    public void SetCurrentElementUnlockingInProgress() {

        System.DateTime tmpUnlockTime = System.DateTime.Now.
                                            AddHours(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock).
                                            AddMinutes(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock).
                                            AddSeconds(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);

        // Stored as the DateTime.ToBinary value in text, so GetUnlockingElements can parse it back
        // with FromBinary without losing the time kind.
        PlayerPrefs.SetString("unlockingKupatiloTimeC" + getCurrentCategoryIndex().ToString() + "E" + getCurrentElementIndex(getCurrentCategoryIndex()).ToString(), tmpUnlockTime.ToBinary().ToString());

        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress = true;
        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock = tmpUnlockTime;

        listForUnlocking.Add(new structForUnlocking(getCurrentCategoryIndex(), getCurrentElementIndex(getCurrentCategoryIndex()), tmpUnlockTime));
        

    }
    /// <summary>
    /// Memory only; persisted by SetOnEnd.
    /// </summary>
    public void SetCurrentElementBought() {

        catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;


    }

    /// <summary>
    /// At or past unlockAtLvl the base price applies. Below it, each missing level adds 500, capped
    /// at 5000. Price 300, unlockAtLvl 8, level 3 gives 5×500+300=2800. unlockAtLvl 20 gives 8800,
    /// capped to 5000.
    /// </summary>
    public int getCurrentElementPrice() {

        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level) { //cena:
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
        }
        else {//gore je cena za lvl

            int prise = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
            int unlokAtLvl = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;

            int tmpLvl = unlokAtLvl - Konstante.level;
            int oneLvlPrice = 500;

            int resultPrice = (tmpLvl * oneLvlPrice) + prise;
            if (resultPrice > 5000) {
                resultPrice = 5000;
            }
            

            return resultPrice;
        }
    }

    public int getCurrentElementUnlockLvl() {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
    }




    /// <summary>
    /// Saves category 4's current index and every element's color index, then flushes PlayerPrefs.
    /// </summary>
    private void SetActiveData() {
        PlayerPrefs.SetInt("bathActive4", getCurrentElementIndex(4));

        for (int j = 4, i = 0; i < catArray[j].elements.Length; i++) {
            PlayerPrefs.SetInt("colorActiveBathC4E" + i.ToString(), getCurrentColorIndex(j, i));
        }
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Restores seen flags per category from "BathroomSeen{index}", read as a bool array sized to
    /// the element count with false as default.
    /// </summary>
    public void GetNotSeenObj() {

        for (int index = 0; index < catArray.Length; index++) {
            bool[] currBoolArray = PlayerPrefsX.GetBoolArray("BathroomSeen" + index.ToString(), false, catArray[index].elements.Length);

            for (int j = 0; j < catArray[index].elements.Length; j++) {
                catArray[index].elements[j].seen = currBoolArray[j];
            }

        }
    }
    /// <summary>
    /// Writes seen flags per category under the keys GetNotSeenObj reads; SetOnEnd calls
    /// PlayerPrefs.Save afterwards.
    /// </summary>
    public void SetNotSeenObj() {


        for (int index = 0; index < catArray.Length; index++) {

            bool[] currBoolArray = new bool[catArray[index].elements.Length];

            for (int j = 0; j < catArray[index].elements.Length; j++) {
                currBoolArray[j] = catArray[index].elements[j].seen;
            }

            PlayerPrefsX.SetBoolArray("BathroomSeen" + index.ToString(), currBoolArray);
        }


    }
    /// <summary>
    /// Writes bought flags under "boughtBathroom{index}"; used by SetOnEnd and SetItemsUnlocked.
    /// </summary>
    private void SetBoughtElements() {
        for (int index = 0; index < catArray.Length; index++) {

            bool[] currBoolArray = new bool[catArray[index].elements.Length];

            for (int j = 0; j < catArray[index].elements.Length; j++) {
                currBoolArray[j] = catArray[index].elements[j].bought;
            }

            PlayerPrefsX.SetBoolArray("boughtBathroom" + index.ToString(), currBoolArray);
        }
    }
    /// <summary>
    /// Restores bought flags; it must run before GetUnlockingElements, which may set more of them.
    /// </summary>
    private void GetBoughtElements() {
        for (int index = 0; index < catArray.Length; index++) {
            bool[] currBoolArray = PlayerPrefsX.GetBoolArray("boughtBathroom" + index.ToString(), false, catArray[index].elements.Length);

            for (int j = 0; j < catArray[index].elements.Length; j++) {

                catArray[index].elements[j].bought = currBoolArray[j];
            }

        }
    }

    /// <summary>
    /// Writes the per-category in-progress flags; end times are saved separately when a timer
    /// starts.
    /// </summary>
    private void SetUnlockingElements() {
        for (int index = 0; index < catArray.Length; index++) {

            bool[] currBoolArray = new bool[catArray[index].elements.Length];

            for (int j = 0; j < catArray[index].elements.Length; j++) {
                currBoolArray[j] = catArray[index].elements[j].unlockInProgress;
            }

            PlayerPrefsX.SetBoolArray("unlockingKupatiloBoolArrayByCat" + index.ToString(), currBoolArray);
        }
    }
    /// <summary>
    /// Rebuilds listForUnlocking from saved flags. For each flagged element it parses the saved end
    /// time, falling back to the current time when the key is absent.
    /// </summary>
    private void GetUnlockingElements() {
        listForUnlocking.Clear();
        for (int index = 0; index < catArray.Length; index++) {
            bool[] currBoolArray = PlayerPrefsX.GetBoolArray("unlockingKupatiloBoolArrayByCat" + index.ToString(), false, catArray[index].elements.Length);

            for (int j = 0; j < catArray[index].elements.Length; j++) {

                catArray[index].elements[j].unlockInProgress = currBoolArray[j];
                if (catArray[index].elements[j].unlockInProgress) {
                    long istekaoJe_Bin = System.Convert.ToInt64(PlayerPrefs.GetString("unlockingKupatiloTimeC" + index.ToString() + "E" + j.ToString(), System.DateTime.Now.ToBinary().ToString()));
                    System.DateTime tmpUnlockTime = System.DateTime.FromBinary(istekaoJe_Bin);

                    catArray[index].elements[j].timeOfUnlock = tmpUnlockTime;

                    //check
                    if (System.DateTime.Compare(tmpUnlockTime, System.DateTime.Now) < 0) {
                        // A timer that ended while the screen was disabled grants the element at
                        // once; otherwise it is queued for Update.
                        catArray[index].elements[j].bought = true;
                        catArray[index].elements[j].unlockInProgress = false;
                    }
                    else {
                        listForUnlocking.Add(new structForUnlocking(index, j, tmpUnlockTime));
                    }
                }
            }

        }
    }

    /// <summary>
    /// Logs the array as space-separated values.
    /// </summary>
    private void PrintBoolArray(bool[] array) {
        string tmp = string.Empty;
        for (int i = 0; i < array.Length; i++) {
            tmp = tmp + " " + array[i].ToString();
        }
        Debug.Log("array je : " + tmp);
    }

    /// <summary>
    /// Polls only while timers are pending, at most once per Time.time second.
    /// </summary>
    private void Update() {
        if (listForUnlocking.Count > 0 && t < Time.time) {
            t = Time.time + 1;
            CheckIfTimePassed();
        }
    }

    /// <summary>
    /// Iterates backward so RemoveAt does not skip the entry that shifts into the removed slot. The
    /// grants stay in memory until SetOnEnd.
    /// </summary>
    private void CheckIfTimePassed() {
        for (int i = listForUnlocking.Count - 1; i > -1; i--) {
            if (System.DateTime.Compare(listForUnlocking[i].timeOfUnlock, System.DateTime.Now) < 0) {
                Debug.Log("proslo je odredjeno vreme u logic skripti");
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
                listForUnlocking.RemoveAt(i);
            }
        }

    }

    public int GetUnlockNowPriceOfCurrentElement() {
        return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockNowPrice;
    }

    /// <summary>
    /// Whether a timed unlock is running for the element being browsed.
    /// </summary>
    public bool IsCurrentElementUnlockingAtTheMoment() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress) {
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// End time of the running timer, or the current time when none runs, so a remaining-time
    /// difference comes out near zero.
    /// </summary>
    public System.DateTime GetUnlockTimeOfCurrentElement() {
        if (IsCurrentElementUnlockingAtTheMoment()) {
            return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock;
        }
        return System.DateTime.Now;
    }

    /// <summary>
    /// Configured wait length rather than time left: 2 h 30 m 0 s gives 9000 seconds; zero when no
    /// timer runs.
    /// </summary>
    public System.TimeSpan GetTotalUnlockTimeOfCurrentElement() {
        if (IsCurrentElementUnlockingAtTheMoment()) {
            System.TimeSpan tmpTime = new System.TimeSpan(
                catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock,
                catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock,
                catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);


            return tmpTime;
        }
        return new System.TimeSpan();
    }

    /// <summary>
    /// Grants the current element and drops its pending timers; no price handling happens here.
    /// </summary>
    public void ImmediateUnlockOfCurrentElement() {
        for (int i = listForUnlocking.Count - 1; i > -1; i--) {
            if (getCurrentCategoryIndex() == listForUnlocking[i].categoryIndex && getCurrentElementIndex(getCurrentCategoryIndex()) == listForUnlocking[i].elementIndex) {
                Debug.Log("kupljen unlock");
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
                catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
                listForUnlocking.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Loads seen, then bought, then timers, so expired timers add to the restored bought flags
    /// instead of being overwritten by them. External-game grants run last for the same reason.
    /// </summary>
    private void OnEnable() {
        GetNotSeenObj();


        GetBoughtElements();
        GetUnlockingElements();

        CheckIfExternalGamesInstalled();
    }


    /// <summary>
    /// Looks up the object named Komunikacija and grants InstallGame1 or InstallGame2 items for
    /// installed apps; without that object nothing is granted.
    /// </summary>
    private void CheckIfExternalGamesInstalled() {
        if (GameObject.Find("Komunikacija") != null) {
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[0])) {
                SetItemsUnlocked(Konstante.DayType.InstallGame1);
            }
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[1])) {
                SetItemsUnlocked(Konstante.DayType.InstallGame2);
            }
        }
        else {
        }
    }

    /// <summary>
    /// True for an unbought item granted by installing one of the external games.
    /// </summary>
    public bool IsCurrentElementForInstallGame() {
        if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1 ||
              catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2) {
            if (!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes seen, bought and in-progress arrays and flushes PlayerPrefs; in-memory changes since
    /// OnEnable are kept only if this runs.
    /// </summary>
    public void SetOnEnd() {
        SetNotSeenObj();
        SetBoughtElements();
        SetUnlockingElements();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Only category 4 is handled: its current element is saved as the applied choice, made active,
    /// and its color is saved. Indices 0 to 3 do nothing.
    /// </summary>
    public void SetActiveDataForCategory(int categoryIndex) {
        switch (categoryIndex) {
            case 0:

                break;
            case 1:

                break;
            case 2:

                break;
            case 3:

                break;
            case 4:
                PlayerPrefs.SetInt("bathActive4", getCurrentElementIndex(4));
                SetElement(categoryIndex, getCurrentElementIndex(4));

                PlayerPrefs.SetInt("colorActiveBathC4E" + getCurrentElementIndex(4).ToString(), getCurrentColorIndex(4, getCurrentElementIndex(4)));



                break;
        }
    }

    /// <summary>
    /// Restores category 4: each color index is loaded, with the element's default when missing,
    /// and re-saved. The saved active element is then applied, falling back to the inspector's
    /// active flag, and the badge is refreshed.
    /// </summary>
    public void GetActiveData() {

        for (int j = 4, i = 0; i < catArray[j].elements.Length; i++) {
            int defaultColor = getDefaultColorIndex(j, i);
            setCurrentColorIndex(j, i, PlayerPrefs.GetInt("colorActiveBathC4E" + i.ToString(), defaultColor));
            if (catArray[j].elements[i].colorable) {
                ColorElement(j, i, getCurrentColorIndex(j, i));
            }
        }

        SetElement(4, PlayerPrefs.GetInt("bathActive4", getActiveElementIndex(4)));



        SetNewElementsBadgeMainInterface();
    }

    void OnApplicationPause(bool paused) {

    }

    /// <summary>
    /// Both arrays are indexed by each element's localizationIndex, so they must be longer than the
    /// largest index used.
    /// </summary>
    public void ChangeLanguage(string[] items, float[] size) {

        for (int i = 0; i < catArray.Length; i++) {
            for (int j = 0; j < catArray[i].elements.Length; j++) {
                catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
                catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
            }
        }
    }

    public void SetElementNames() {
    }

    /// <summary>
    /// Dole integracija sa novim matchmaker prototipom:
    /// </summary>
    public TypeOfDressElement ReturnGlobalType(int category) {
        // Fixed position mapping: 0 sinks, 1 tubs, 2 floors, 3 rugs, and any other index walls.
        if (category == 0) {
            return TypeOfDressElement.Lavaboi;
        }
        if (category == 1) {
            return TypeOfDressElement.Kade;
        }
        if (category == 2) {
            return TypeOfDressElement.PodoviKupatilo;
        }
        if (category == 3) {
            return TypeOfDressElement.TepisiKupatilo;
        }
        else {
            return TypeOfDressElement.ZidoviKupatilo;
        }
    }

    /// <summary>
    /// Lists only category 4 elements whose unlockAtLvl equals the given level, with their name
    /// index, name size and global type; empty when none match.
    /// </summary>
    public List<LevelElement> ReturnElementsOnLevel(int level) {
        List<LevelElement> listOfElements = new List<LevelElement>();
        int currBathArrayIndex = 4;

        for (int i = 0; i < catArray.Length; i++) {
            for (int j = 0; j < catArray[i].elements.Length; j++) {

                if (catArray[i].elements[j].unlockAtLvl == level && i == currBathArrayIndex) {
                    LevelElement tmp = new LevelElement();
                    tmp.level = level;
                    tmp.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
                    tmp.sizeOfName = catArray[i].elements[j].localizationSize;
                    tmp.typeOfElement = ReturnGlobalType(i);
                    listOfElements.Add(tmp);
                }

            }
        }

        return listOfElements;
    }

}
