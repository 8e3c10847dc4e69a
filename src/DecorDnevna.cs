/*
 * Keeps the room's decor catalogue as categories of elements, each with flags for unlocked,
 * bought, seen, new, active, current and timed unlocking, and shows a chosen element by loading
 * textures from Resources into shared materials. OnEnable restores the seen, bought and
 * timed-unlock arrays from PlayerPrefs and PlayerPrefsX, then grants items for installed external
 * games; SetOnEnd writes the same arrays back and flushes them. Browsing goes through ViewElement,
 * which moves the single current flag, while SetElement also moves the single active flag. Update
 * polls the pending-unlock list once a second and turns expired timers into bought items. Most
 * query methods resolve their element through currentCategoryIndex and the current flag, so
 * ViewElement must have run on a category before those queries are used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DecorDnevna : MonoBehaviour {

	/// <summary>
	/// Materials whose mainTexture, mainTextureScale and color are overwritten in place by
	/// ViewElement, ChangeMaterialForCategory and ColorElementToWhite, so every renderer sharing
	/// one of them changes together.
	/// </summary>
	public Material ZidoviMat;
	[Space(5)]
	public Material PodMat;
	[Space(5)]
	public Material TepihMat;
	private int currentCategoryIndex;

	/// <summary>
	/// Resources folders; a texture path is the folder plus an element's numeric ID, e.g.
	/// materialID 7 in a wall category loads this folder plus "7".
	/// </summary>
	private string pathToResourcesZidovi = "MenjanjeSoba/ZidoviDnevna/";
	private string pathToResourcesPodovi = "MenjanjeSoba/PaterniPodoviZajednicki/";
	private string pathToResourcesTepisi = "MenjanjeSoba/PaterniTepisiDnevna/";

	[Space(10)]
	public Category[] catArray;
	/// <summary>
	/// One palette shared by every element, so each palette-length getter returns
	/// palette.list.Length.
	/// </summary>
	public ColoringPalette palette;

	/// <summary>
	/// Shown only while CountNewElements-style counting finds at least one element, with the count
	/// written into newElementsCountBadge.
	/// </summary>
	public GameObject MainDressUpBadge;
	public TextMesh newElementsCountBadge;

	/// <summary>
	/// Inspector-reorderable array type; the class reads it only through Length and the indexer.
	/// </summary>
	[Serializable] public class ElementList : Malee.ReorderableArray<Element> { }

	[Serializable]
	public class Category {
		public string categoryName;
		/// <summary>
		/// Chooses which material ViewElement and ChangeMaterialForCategory write; KonzolaGames
		/// matches none of the material branches, so viewing such an element changes no material.
		/// </summary>
		public Type categoryType;

		public enum Type {
			KonzolaGames,
			Zid,
			Pod,
			Tepih
		}

		[Malee.Reorderable]	public ElementList elements;

		public bool colorableSimple;
		public int paletteIndex;
	}

	/// <summary>
	/// The flags are independent booleans; seen, bought and unlockInProgress are persisted as
	/// per-category arrays, while active and current live only in memory apart from the saved
	/// category-2 index.
	/// </summary>
	[Serializable]
	public class Element {
		public string elementName;
		public bool unlocked;
		public bool bought;
		public bool seen;
		public bool boolNew;
		public bool active;
		public bool current;
		public bool premium;
		/// <summary>
		/// How the element is earned; SetItemsUnlocked matches on it and the IsCurrentElementFor*
		/// queries and IsElementGetNotOnLevel group its values.
		/// </summary>
		public Konstante.DayType tipOtklj;
		/// <summary>
		/// Compared against Konstante.level; 0 means not level-gated, and such an element counts as
		/// new only once it is bought.
		/// </summary>
		public int unlockAtLvl;
		public int price;

		/// <summary>
		/// Texture ID and tiling read by ChangeMaterialForCategory for this element's own category
		/// material.
		/// </summary>
		public bool materialChange;
		public Material mat;
		public int materialID;
		public MaterialProps materialElements;

		public bool simpleObjects;
		public GameObject Object1;
		public GameObject Object2;

		public bool colorable;
		public int defaultColorIndex;
		public int currentColorIndex;

		public int localizationIndex;
		public float localizationSize = 1f;

		/// <summary>
		/// Timed unlock: the hour, minute and second durations are added to DateTime.Now when the
		/// unlock starts, and the resulting deadline is kept in timeOfUnlock.
		/// </summary>
		public bool unlockInProgress;
		public int unlockNowPrice;
		public int hoursUntilUnlock;
		public int minutesUntilUnlock;
		public int secondsUntilUnlock;
		public DateTime timeOfUnlock;

		/// <summary>
		/// Read only when a Zid element is viewed, so choosing a wall also sets the floor and
		/// carpet textures and tiling.
		/// </summary>
		public int Tepih_Mat_ID;
		public MaterialProps Tepih_Tiling;
		public int Pod_Mat_ID;
		public MaterialProps Pod_Tiling;
	}

	[Serializable]
	public class MaterialProps {
		public float xTiling;
		public float yTiling;

		public string pathToResource;
	}

	[Serializable]
	public class ColoringPalette {
		public string name;
		public Color[] list;
	}

	/// <summary>
	/// A pending timed unlock as (category, element, deadline), polled by CheckIfTimePassed and
	/// matched by ImmediateUnlockOfCurrentElement.
	/// </summary>
	public class structForUnlocking
	{
		public int categoryIndex;
		public int elementIndex;
		public DateTime timeOfUnlock;

		public structForUnlocking(int catIndex, int elIndex, DateTime toUnlock)
		{
			this.categoryIndex = catIndex;
			this.elementIndex = elIndex;
			this.timeOfUnlock = toUnlock;
		}
	}

	/// <summary>
	/// Rebuilt from saved data by GetUnlockingElements, appended by
	/// SetCurrentElementUnlockingInProgress and shrunk when deadlines pass or an immediate unlock
	/// is bought.
	/// </summary>
	public List<structForUnlocking> listForUnlocking = new List<structForUnlocking>();

	public DressUpLocalization dressLocalization;

	private bool start = true;
	public bool ExecuteInThisScene = true;

	/// <summary>
	/// Maps the current element's tipOtklj to a number: Chest1 gives 1, Chest2 gives 2, and every
	/// other value, chest or not, gives 3.
	/// </summary>
	public int VratiTipKovcega()
    {
		int catInd = getCurrentCategoryIndex();
		int i = getCurrentElementIndex(catInd);

		if(catArray[catInd].elements[i].tipOtklj == Konstante.DayType.Chest1)
        {
			return 1;
        } else if (catArray[catInd].elements[i].tipOtklj == Konstante.DayType.Chest2)
        {
			return 2;
        } else
        {
			return 3;
        }
    }

	/// <summary>
	/// Sums the per-category unseen counts, e.g. counts [2, 0, 1, 0] give 3.
	/// </summary>
	public int CountNewElements()
	{
		List<int> listaBrojeva = GetCategoryIndecesAndElementsNumberForUnseenElements();
		int zbirSvih = 0;

		for(int i =0; i < listaBrojeva.Count; i++)
		{
			zbirSvih += listaBrojeva[i];
		}

		return zbirSvih;
	}

	/// <summary>
	/// Uses the same sum as CountNewElements; the badge object is hidden at 0, but its text is
	/// still set, so it reads "0" when shown again.
	/// </summary>
	public void SetNewElementsBadgeMainInterface()
	{
		List<int> listaBrojeva = GetCategoryIndecesAndElementsNumberForUnseenElements();

		int zbirSvih =	0;

		for(int i =0; i < listaBrojeva.Count; i++)
		{
			zbirSvih += listaBrojeva[i];
		}

		if(zbirSvih == 0)
		{
			MainDressUpBadge.SetActive(false);
		}else{
			MainDressUpBadge.SetActive(true);
		}

		newElementsCountBadge.text = zbirSvih.ToString();
	}


	/// <summary>
	/// An element counts when it is unseen, the player's level has reached unlockAtLvl and
	/// unlockAtLvl is above 1, or when it is unseen, bought and has unlockAtLvl 0. At level 4, an
	/// unseen element with unlockAtLvl 3 counts, while one with unlockAtLvl 1 never does.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
	{
		//This function will, for each dress-up category, return how many elements have not been seen

		List<int> Nums = new List<int>();

		for(int i =0; i < catArray.Length; i++)
		{
			Nums.Add(0);
		}

		for(int i =0; i <  catArray.Length; i++)
		{
			int cntNum = 0;

			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				if(catArray[i].elements[j].seen == false && Konstante.level >= catArray[i].elements[j].unlockAtLvl && catArray[i].elements[j].unlockAtLvl > 1)
				{
					cntNum++;
				}else if(catArray[i].elements[j].unlockAtLvl == 0 && catArray[i].elements[j].seen == false && catArray[i].elements[j].bought == true)
				{
					cntNum++;
				}
			}

			Nums[i] = cntNum;
		}

		return Nums;
	}

	/// <summary>
	/// Counts elements that are unseen but reachable by level (threshold 1 or more here, so level-1
	/// items count), unseen bought level-0 items, and every seen element whatever its level.
	/// </summary>
	public int BrojAktvnihElemenata(int kategorija)
    {
		int brojacAktivnih = 0;

		for (int j = 0; j < catArray[kategorija].elements.Length; j++)
		{
			if (catArray[kategorija].elements[j].seen == false && 
				Konstante.level >= catArray[kategorija].elements[j].unlockAtLvl && 
				catArray[kategorija].elements[j].unlockAtLvl >= 1)
			{
				brojacAktivnih++;
			}
			else if (catArray[kategorija].elements[j].unlockAtLvl == 0 && 
				catArray[kategorija].elements[j].seen == false && 
				catArray[kategorija].elements[j].bought == true)
			{
				brojacAktivnih++;
			}
			else if (catArray[kategorija].elements[j].seen == true)
			{
				brojacAktivnih++;
			}
		}

		return brojacAktivnih;
	}

	/// <summary>
	/// Returns indices whose boolNew flag is set; within this class only ViewNextNewElement clears
	/// that flag.
	/// </summary>
	public List<int> getNewElements(int categoryIndex)
	{
		//return elements which are new

		List<int> methodReturnList = new List<int>();

		for(int i =0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].boolNew == true)
			{
				methodReturnList.Add(i);
			}
		}

		return methodReturnList;
	}

	/// <summary>
	/// Same two counting rules as GetCategoryIndecesAndElementsNumberForUnseenElements, but returns
	/// the matching indices for one category.
	/// </summary>
	public List<int> getUnseenElements(int categoryIndex)
	{
		//return elements which are unseen

		List<int> methodReturnList = new List<int>();

		for(int i =0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
			{
				methodReturnList.Add(i);
			}
			else if(catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought == true)
			{
				methodReturnList.Add(i);
			}
		}

		return methodReturnList;
	}

	public int getElementPrice(int categoryIndex, int elementIndex)
	{
		// return element price
		return catArray[categoryIndex].elements[elementIndex].price;
	}

	/// <summary>
	/// Sets only the unlocked flag; nothing is applied to materials or written to PlayerPrefs here.
	/// </summary>
	public void UnlockElement(int categoryIndex, int elementIndex)
	{
		// Unlock element for viewing
		catArray[categoryIndex].elements[elementIndex].unlocked = true;
	}

	/// <summary>
	/// Viewing applies the textures and moves the current flag; SetActiveProp then records this
	/// element as the category's chosen one.
	/// </summary>
	public void SetElement(int categoryIndex, int elementIndex)
	{
		ViewElement(categoryIndex,elementIndex);
		SetActiveProp(categoryIndex,elementIndex);
	}

	/// <summary>
	/// Clears every active flag before setting one, so a category has at most one active element.
	/// </summary>
	public void SetActiveProp(int categoryIndex, int elementIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			catArray[categoryIndex].elements[i].active = false;
		}

		catArray[categoryIndex].elements[elementIndex].active = true;
	}

	/// <summary>
	/// Reapplying each category's active element restores its textures and moves current back onto
	/// it, discarding anything that was only being browsed.
	/// </summary>
	public void ResetElements()
	{

		for(int i =0; i < catArray.Length; i++)
		{
			for(int j =0; j < catArray[i].elements.Length; j++)
			{
				if(catArray[i].elements[j].active == true)
				{
					ViewElement(i,j);
				}
			}
		}
	}

	/// <summary>
	/// Same as ResetElements but leaves the given category untouched, so its browsed element stays
	/// on screen.
	/// </summary>
	public void ResetOtherElements(int exceptThisCat)
	{

		for(int i =0; i < catArray.Length; i++)
		{
			if(i != exceptThisCat)
			{
				for(int j =0; j < catArray[i].elements.Length; j++)
				{
					if(catArray[i].elements[j].active == true)
					{
						ViewElement(i,j);
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows Object1 and Object2 of the chosen element and hides those of every other element in
	/// the category; null slots are skipped.
	/// </summary>
	public void UpaliOdgovarajucuOgradu(int catIndex, int elemIndex)
	{

		for(int j =0; j < catArray[catIndex].elements.Length; j++)
		{
			if(j == elemIndex)
			{
				if(catArray[catIndex].elements[j].Object1 != null)
					catArray[catIndex].elements[j].Object1.SetActive(true);
				if(catArray[catIndex].elements[j].Object2 != null)
					catArray[catIndex].elements[j].Object2.SetActive(true);
			}else
			{
				if(catArray[catIndex].elements[j].Object1 != null)
					catArray[catIndex].elements[j].Object1.SetActive(false);
				if(catArray[catIndex].elements[j].Object2 != null)
					catArray[catIndex].elements[j].Object2.SetActive(false);				
			}
		}
	}

	/// <summary>
	/// Walks every element so the current flag is cleared on all of them, but materials are applied
	/// and seen is updated only at elementIndex.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex)
	{
		// unlock element for viewing
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if(i == elementIndex)
			{

				// A wall element drives the floor and carpet too: the floor texture comes from
				// Pod_Mat_ID in the shared floor folder and the carpet from Tepih_Mat_ID.
				if(catArray[categoryIndex].categoryType == Category.Type.Zid)
				{
					UpaliOdgovarajucuOgradu(categoryIndex, elementIndex);

					PodMat.mainTexture = Resources.Load (pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].Pod_Mat_ID.ToString()) as Texture2D;
					PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Pod_Tiling.xTiling,catArray[categoryIndex].elements[elementIndex].Pod_Tiling.yTiling);

					TepihMat.mainTexture = Resources.Load (pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].Tepih_Mat_ID.ToString()) as Texture2D;
					TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Tepih_Tiling.xTiling,catArray[categoryIndex].elements[elementIndex].Tepih_Tiling.yTiling);

					// The wall texture itself is applied here, since the Zid branch of
					// ChangeMaterialForCategory writes only ZidoviMat.
					ChangeMaterialForCategory(categoryIndex, elementIndex);

					if(catArray[categoryIndex].elements[elementIndex].colorable)
						ColorElement (categoryIndex, elementIndex, getCurrentColorIndex (categoryIndex, elementIndex));
					else
						ColorElementToWhite(categoryIndex, elementIndex);
				}else{
					ChangeMaterialForCategory(categoryIndex, elementIndex);

					if(catArray[categoryIndex].elements[elementIndex].colorable)
						ColorElement (categoryIndex, elementIndex, getCurrentColorIndex (categoryIndex, elementIndex));
					else
						ColorElementToWhite(categoryIndex, elementIndex);
				}

				currentCategoryIndex = categoryIndex;
				// Marks seen only once the level is reached and the element is either earned
				// in-level or already bought. At level 5, an unbought Chest1 element with
				// unlockAtLvl 3 stays unseen and keeps counting toward the badge.
				if(catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl)
				{
					if(catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.InLevel || catArray[categoryIndex].elements[i].bought == true)
					{
						catArray[categoryIndex].elements[i].seen = true;
					}
				}
			}

			// Clears current on every index, including the chosen one; it is set again after the
			// loop.
			catArray[categoryIndex].elements[i].current = false;


			}
		catArray[categoryIndex].elements[elementIndex].current = true;
		// Frees textures that are no longer referenced after the swap; Unity runs this
		// asynchronously.
		Resources.UnloadUnusedAssets();
	}

	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
	{
	}

	public bool ReturnIsColorableElement()
    {
		return false;
    }

	/// <summary>
	/// Resets the tint of the category's material to white, so the texture shows unmodified;
	/// KonzolaGames categories are not handled.
	/// </summary>
	public void ColorElementToWhite(int categoryIndex, int elementIndex)
	{
		if(catArray[categoryIndex].categoryType == Category.Type.Zid)
		{
			ZidoviMat.color = Color.white;
		}else if(catArray[categoryIndex].categoryType == Category.Type.Pod)
		{
			PodMat.color = Color.white;
		}else if(catArray[categoryIndex].categoryType == Category.Type.Tepih)
		{
			TepihMat.color = Color.white;
		}
	}

	/// <summary>
	/// Loads the texture by ID from the folder for the category's type; if no such asset exists,
	/// Resources.Load returns null and the material is left without a main texture.
	/// </summary>
	private void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
	{
		if(catArray[categoryIndex].categoryType == Category.Type.Zid)
		{
			ZidoviMat.mainTexture = Resources.Load (pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
			ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling,catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		}else if(catArray[categoryIndex].categoryType == Category.Type.Pod)
		{
			PodMat.mainTexture = Resources.Load (pathToResourcesPodovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
			PodMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling,catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		}else if(catArray[categoryIndex].categoryType == Category.Type.Tepih)
		{
			TepihMat.mainTexture = Resources.Load (pathToResourcesTepisi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
			TepihMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling,catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		}
	}

	public int getCurrentCategoryIndex()
	{
		// returns category for currently viewed element
	return currentCategoryIndex;
	}

	public int getDefaultColorIndex(int categoryIndex, int elementIndex)
	{
		return catArray[categoryIndex].elements[elementIndex].defaultColorIndex;
	}

	public int getCurrentColorIndex(int categoryIndex, int elementIndex)
	{
		return catArray[categoryIndex].elements[elementIndex].currentColorIndex;
	}

	/// <summary>
	/// Saves under "colorActiveDnevnaC{cat}E{el}", e.g. category 2, element 5 gives
	/// "colorActiveDnevnaC2E5"; it reaches disk only on a later PlayerPrefs.Save.
	/// </summary>
	public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
	{
		catArray[categoryIndex].elements[elementIndex].currentColorIndex = colorIndex;
		PlayerPrefs.SetInt("colorActiveDnevnaC"+categoryIndex.ToString()+"E"+elementIndex.ToString(),colorIndex);
	}

	/// <summary>
	/// All elements share the one palette, so the element or category argument does not change the
	/// result.
	/// </summary>
	public int getColorPaletteLengthForCurrentElement(int elementIndex)
	{
		return palette.list.Length;
	}

	public int getColorPaletteLengthForNextElement(int categoryIndex)
	{
		return palette.list.Length;
	}

	public int getColorPaletteLengthForPreviousElement(int categoryIndex)
	{
		return palette.list.Length;
	}

	/// <summary>
	/// True for the chest, sticker-collection, install-game and day-bonus types; any other value,
	/// including InLevel and ColecctStones, gives false.
	/// </summary>
	private bool IsElementGetNotOnLevel(int cat, int index)
	{
		if(catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest1 ||
			catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest2 ||
			catArray[cat].elements[index].tipOtklj == Konstante.DayType.Chest3
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection1
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection2
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection3
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection4
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.StickerCollection5
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame1
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.InstallGame2
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day5
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day10
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day15
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day20
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day25
			|| catArray[cat].elements[index].tipOtklj == Konstante.DayType.Day30
			)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Wraps past the end to 0, e.g. with 6 elements and current 5 the result is 0; if no element
	/// is current, the sentinel 1000 plus 1 also wraps to 0.
	/// </summary>
	public int getNextElementIndex(int categoryIndex)
	{
		int nextElementIndex = getCurrentElementIndex(categoryIndex) + 1;
		if(nextElementIndex > catArray[categoryIndex].elements.Length-1)
		{
			nextElementIndex = 0;
		}
		if(nextElementIndex < 0)
		{
			nextElementIndex = catArray[categoryIndex].elements.Length-1;
		}
		return nextElementIndex;
	}

	/// <summary>
	/// Wraps below 0 to the last index; a sentinel 1000 minus 1 exceeds the range and becomes 0.
	/// </summary>
	public int getPreviousElementIndex(int categoryIndex)
	{
		int nextElementIndex = getCurrentElementIndex(categoryIndex) - 1;
		if(nextElementIndex < 0)
		{
			nextElementIndex = catArray[categoryIndex].elements.Length-1;
		}
		if(nextElementIndex > catArray[categoryIndex].elements.Length-1)
		{
			nextElementIndex = 0;
		}

		return nextElementIndex;
	}

	/// <summary>
	/// Copies the palette into a new array, so changes the caller makes to the returned array leave
	/// palette.list unchanged.
	/// </summary>
	public Color[] getColorsForElement(int categoryIndex, int elementIndex)
	{
		Color[] list = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];

		for(int i = 0; i < getColorPaletteLengthForCurrentElement(elementIndex); i++)
		{
			list[i] = palette.list[i];
		}

		return list;
	}

	/// <summary>
	/// Views the first element still flagged new, in index order, and clears its flag; nothing is
	/// viewed when none is flagged.
	/// </summary>
	public void ViewNextNewElement(int categoryIndex)
	{
		for(int i =0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].boolNew == true)
			{
				catArray[categoryIndex].elements[i].boolNew = false;
				ViewElement(categoryIndex,i);
				return;
			}
		}
	}

	/// <summary>
	/// Views the first element that matches the badge counting rules; nothing happens when none
	/// matches.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex)
	{
		for(int i =0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].seen == false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl > 1)
			{
				ViewElement(categoryIndex,i);
				return;
			}else if (catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought == true)
			{
				ViewElement(categoryIndex,i);
				return;
			}
		}
	}

	/// <summary>
	/// Picks the next element to show, wrapping at the end, then either accepts it or scans forward
	/// for a better candidate; the forward scans do not wrap.
	/// </summary>
	public void ViewNextElement(int categoryIndex)
	{
		int novaVrednost = getCurrentElementIndex(categoryIndex);
		int nextElementIndex = getCurrentElementIndex(categoryIndex) + 1;
		if(nextElementIndex > catArray[categoryIndex].elements.Length-1)
		{
			nextElementIndex = 0;
		}
		if(nextElementIndex < 0)
		{
			nextElementIndex = catArray[categoryIndex].elements.Length-1;
		}

		// If the next element is still above the player's level but the current one is reachable,
		// it is shown anyway, so the first locked element after reachable ones appears.
		if(catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl > Konstante.level && catArray[categoryIndex].elements[getCurrentElementIndex(categoryIndex)].unlockAtLvl <= Konstante.level)
		{
			ViewElement(categoryIndex,nextElementIndex);
			return;
		}else if(catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level
			||
			catArray[categoryIndex].elements[nextElementIndex].seen == true
			||
			catArray[categoryIndex].elements[nextElementIndex].bought == true
			||
			catArray[categoryIndex].elements[nextElementIndex].unlockInProgress == true)
		{
			// Accepted when it is level-gated and reached, already seen, bought, or unlocking.
			novaVrednost = nextElementIndex;
		}else{
			// Otherwise the first bought or seen element from the candidate onward is taken, and
			// failing that the first element matching the broader rule that also admits off-level
			// earn types.
			bool nastavakVeci = false;
			int novaVred = 0;
			for(int i = nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
			{
				if(catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen)
				{
					novaVred = i;
					nastavakVeci = true;
					break;
				}
			}
			if(!nastavakVeci)
			{
				// If neither scan finds anything, the result falls back to 0. With level 3 and
				// unlockAtLvl [1, 2, 5, 6] on in-level items, stepping from index 2 to 3 passes no
				// test and lands on 0.
				int stara = 0;
				for(int i =nextElementIndex; i < catArray[categoryIndex].elements.Length; i++)
				{
					if(catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level
						||
						catArray[categoryIndex].elements[i].seen == true
						||
						catArray[categoryIndex].elements[i].bought == true
						||
						catArray[categoryIndex].elements[i].unlockInProgress == true
						||IsElementGetNotOnLevel (categoryIndex, i))
					{
						stara = i;
						break;
					}
				}
				nextElementIndex = stara;
				novaVrednost = nextElementIndex;
			}else
			{
				nextElementIndex = novaVred;
				novaVrednost = nextElementIndex;
			}
		}

		ViewElement(categoryIndex,novaVrednost);
	}

	/// <summary>
	/// Steps back one element, wrapping below 0, and tracks the element before that candidate so it
	/// can find the boundary where a locked element follows a reachable one.
	/// </summary>
	public void ViewPrevElement(int categoryIndex)
	{
		int novaVrednost = getCurrentElementIndex(categoryIndex);
		int nextElementIndex = getCurrentElementIndex(categoryIndex) - 1;

		if(nextElementIndex <0)
		{
			nextElementIndex = catArray[categoryIndex].elements.Length-1;
		}
		if(nextElementIndex > catArray[categoryIndex].elements.Length-1)
		{
			nextElementIndex = 0;
		}

		int pretProlaznikElementIndex = nextElementIndex - 1;
		if(pretProlaznikElementIndex <0)
		{
			pretProlaznikElementIndex = catArray[categoryIndex].elements.Length-1;
		}
		if(pretProlaznikElementIndex > catArray[categoryIndex].elements.Length-1)
		{
			pretProlaznikElementIndex = 0;
		}

		// A candidate reachable by level is shown directly.
		if(catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level)
		{
			ViewElement(categoryIndex,nextElementIndex);
		}else
		{
			int brojac = 0;

			// Shows the first locked element that directly follows a reachable one.
			if(catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl > Konstante.level
				&&
				catArray[categoryIndex].elements[pretProlaznikElementIndex].unlockAtLvl <= Konstante.level)
			{
				ViewElement(categoryIndex,nextElementIndex);
				return;
			}else
			{
				// Walks backward with wrapping for up to Length minus 1 steps, looking for a
				// locked element whose predecessor is reachable. With level 3, unlockAtLvl [1, 2,
				// 5, 6] and current 0, the candidate 3 fails and the first step lands on 2.
				while(brojac < catArray[categoryIndex].elements.Length-1)
				{
					brojac++;
					nextElementIndex--;

					if(nextElementIndex <0)
					{
						nextElementIndex = catArray[categoryIndex].elements.Length-1;
					}

					pretProlaznikElementIndex--;
					if(pretProlaznikElementIndex <0)
					{
						pretProlaznikElementIndex = catArray[categoryIndex].elements.Length-1;
					}

					//provera					
					if(catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl > Konstante.level
						&&
						catArray[categoryIndex].elements[pretProlaznikElementIndex].unlockAtLvl <= Konstante.level)
					{
						ViewElement(categoryIndex,nextElementIndex);
						return;
					}
				}

				if(catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl > Konstante.level
					&&
					catArray[categoryIndex].elements[pretProlaznikElementIndex].unlockAtLvl <= Konstante.level)
				{
					ViewElement(categoryIndex,nextElementIndex);
					return;
				}else
				{
					// When no boundary is found, the same acceptance rule as in ViewNextElement
					// applies, and then the backward scans run without wrapping.
					if(catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl != 0 && catArray[categoryIndex].elements[nextElementIndex].unlockAtLvl <= Konstante.level
						||
						catArray[categoryIndex].elements[nextElementIndex].seen == true
						||
						catArray[categoryIndex].elements[nextElementIndex].bought == true
						||
						catArray[categoryIndex].elements[nextElementIndex].unlockInProgress == true)
					{
						novaVrednost = nextElementIndex;
					}else{

						bool nastavakVeci = false;
						int novaVred = 0;
						// This scan stops before index 0, while the next one includes 0, and 0 is
						// also the fallback when neither finds anything.
						for(int i = nextElementIndex; i > 0; i--)
						{
							if(catArray[categoryIndex].elements[i].bought || catArray[categoryIndex].elements[i].seen)
							{
								novaVred = i;
								nastavakVeci = true;
								break;
							}
						}
						if(!nastavakVeci)
						{
							int stara = 0;
							for(int i =nextElementIndex; i >= 0; i--)
							{
								if(catArray[categoryIndex].elements[i].unlockAtLvl != 0 && catArray[categoryIndex].elements[i].unlockAtLvl <= Konstante.level
									||
									catArray[categoryIndex].elements[i].seen == true
									||
									catArray[categoryIndex].elements[i].bought == true
									||
									catArray[categoryIndex].elements[i].unlockInProgress == true
									|| IsElementGetNotOnLevel (categoryIndex, i))
								{
									stara = i;
									break;
								}
							}
							nextElementIndex = stara;
							novaVrednost = nextElementIndex;
						}else
						{
							nextElementIndex = novaVred;
							novaVrednost = nextElementIndex;
						}
					}
				}
			}
			ViewElement(categoryIndex,novaVrednost);
		}
	}

	/// <summary>
	/// Marks every element earned through kojiDan as bought in all categories and writes the bought
	/// arrays straight away.
	/// </summary>
	public void SetItemsUnlocked(Konstante.DayType kojiDan)
	{
		for(int i = 0; i < catArray.Length; i++)
		{
			for(int j =0; j < catArray[i].elements.Length; j++)
			{
				if(catArray[i].elements[j].tipOtklj == kojiDan)
				{
					catArray[i].elements[j].bought = true;
				}
			}
		}

		SetBoughtElements();
	}

	/// <summary>
	/// Sets bought in memory only; it is persisted the next time the bought arrays are written,
	/// e.g. by SetOnEnd.
	/// </summary>
	public void UnlockAllElementsForTesting()
	{
		for(int i = 0; i < catArray.Length; i++)
		{
			for(int j =0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].bought = true;
			}
		}
	}

	public int getCurrentElementIndex(int categoryIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].current == true)
			{
				return i;
			}
		}
		return 1000;
	}

	/// <summary>
	/// Same search over the active flag; GetActiveData uses it as the fallback when no category-2
	/// index was saved.
	/// </summary>
	public int getActiveElementIndex(int categoryIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
		{
			if(catArray[categoryIndex].elements[i].active == true)
			{
				return i;
			}
		}
		return 1000;
	}

	/// <summary>
	/// The name comes from dressLocalization by localizationIndex, not from the elementName field.
	/// </summary>
	public string GetElementName(int categoryIndex, int elementIndex)
	{
		//return element name for selected element
		return dressLocalization.VratiMiTekstBezEntera(catArray[categoryIndex].elements[elementIndex].localizationIndex);
	}

	public string GetCurrentElementName()
	{
		//return element name for current element
		return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].localizationIndex);
	}

	public bool IsCurrentElementSelected()
	{
		//if element is selected for use
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].active == true)
		{
			return true;
		}else
		{
			return false;
		}
	}

	/// <summary>
	/// The checks run in order: once the level is reached the element is unlocked whatever its
	/// price, and an unbought premium element also reports false. An unbought priced element at
	/// level 2 with unlockAtLvl 4 and price 300 reports true, and price 0 counts as priced here.
	/// </summary>
	public bool IsCurrentElementLocked()
	{
		//if element is locked for use
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)		
		{
			return false;
		}else if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
		{
			return false;
		}else if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price >= 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
		{
			return true;
		}else
		{
			return false;
		}

	}

	/// <summary>
	/// A level-gated element that is reached can be selected unless it is premium without fullGame,
	/// or has a positive price and is unbought; a level-0 or unreached element can be selected only
	/// once bought.
	/// </summary>
	public bool IsCurrentElementSelect()
	{
		//if element can be selected for use
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level 
			&& catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0)
		{
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].premium == true
				&& Konstante.fullGame == false)
			{
				return false;
			}else if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0
				&& catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
			{
				return false;
			}
				return true;

		}else{
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == true)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Decided by the chest earn types and the bought flag, not by the premium field.
	/// </summary>
	public bool IsCurrentElementPremium()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3
			)
		{
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
			{
				return true;
			}
		}

		return false;
	}

	public bool IsCurrentElementForDialyBonus()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25
			|| catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30
			)
		{
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
			{
				return true;
			}
		}

		return false;
	}

	public bool IsCurrentElementForStones()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones)
		{
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Requires a positive price, not bought, and a non-zero level gate that the player has
	/// reached.
	/// </summary>
	public bool IsCurrentElementBuyable()
	{
		//if element is buyiable
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price > 0 && 
				catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false &&
				catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
		{
			return true;
		}else
		{
			return false;
		}

	}

	/// <summary>
	/// The deadline is now plus the element's durations, e.g. 2 h 30 min started at 10:00 gives
	/// 12:30 local time, saved as a ToBinary string. GetUnlockingElements reads that string only
	/// when the saved unlockInProgress array flags the element, which is written by SetOnEnd.
	/// </summary>
	public void SetCurrentElementUnlockingInProgress()
	{
		DateTime newTime = DateTime.Now.AddHours(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock).AddMinutes(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock).AddSeconds(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);

		PlayerPrefs.SetString("unlockingDnevnaTimeC"+ (getCurrentCategoryIndex()).ToString() + "E" + (getCurrentElementIndex(getCurrentCategoryIndex())).ToString() , newTime.ToBinary().ToString());

		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress = true;
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock = newTime;
		listForUnlocking.Add(new structForUnlocking(getCurrentCategoryIndex(),getCurrentElementIndex(getCurrentCategoryIndex()),newTime));
	}

	/// <summary>
	/// Sets the flag in memory only; it is saved by SetOnEnd or any other writer of the bought
	/// arrays.
	/// </summary>
	public void SetCurrentElementBought()
	{
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought = true;
	}

	/// <summary>
	/// Above the player's level the price rises by 500 per missing level and is capped at 5000.
	/// With price 200, unlockAtLvl 8 and level 5 it gives 1700; with unlockAtLvl 20 it gives 7700,
	/// capped to 5000.
	/// </summary>
	public int getCurrentElementPrice()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
		{
			return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
		}else
		{
			int cena = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].price;
			int nivo = catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;

			int levelDifference = nivo - Konstante.level;

			int novaVrednost = (levelDifference * 500) + cena;

			if(novaVrednost > 5000)
				novaVrednost = 5000;

			return novaVrednost;
		}

	}

	public int getCurrentElementUnlockLvl()
	{
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockAtLvl;
	}

	/// <summary>
	/// Saves category 2's current index, not its active one, plus the color index of every element
	/// in categories 1 to 3, then flushes PlayerPrefs.
	/// </summary>
	private void SetActiveData()
	{
		PlayerPrefs.SetInt("dnevnaActive2", getCurrentElementIndex(2));

		int categoryIndex = 1;
		{
			for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
			{
				PlayerPrefs.SetInt("colorActiveDnevnaC1E"+i.ToString(), getCurrentColorIndex(categoryIndex,i));	
			}
		}

		categoryIndex = 2;
		{
			for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
			{
				PlayerPrefs.SetInt("colorActiveDnevnaC2E"+i.ToString(), getCurrentColorIndex(categoryIndex,i));	
			}
		}

		categoryIndex = 3;
		{
			for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
			{
				PlayerPrefs.SetInt("colorActiveDnevnaC3E" +i.ToString(), getCurrentColorIndex(categoryIndex,i));	
			}
		}

		PlayerPrefs.Save();
	}

	/// <summary>
	/// Restores seen per category from "DnevnaSeen{i}", asking for an all-false array sized to the
	/// category's element count when nothing is stored.
	/// </summary>
	public void GetNotSeenObj()
	{
		for(int i = 0; i < catArray.Length; i++)
		{
			bool[] arrb = PlayerPrefsX.GetBoolArray("DnevnaSeen"+i.ToString(),false,catArray[i].elements.Length);

			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].seen = arrb[j];
			}
		}
	}

	/// <summary>
	/// Mirror of GetNotSeenObj: one bool array per category under "DnevnaSeen{i}", flushed later by
	/// PlayerPrefs.Save.
	/// </summary>
	public void SetNotSeenObj()
	{
		for(int i = 0; i < catArray.Length; i++)
		{
			bool[] boolArr = new bool[catArray[i].elements.Length];
			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				boolArr[j] = catArray[i].elements[j].seen;
			}
			PlayerPrefsX.SetBoolArray("DnevnaSeen"+i.ToString(),boolArr);
		}
	}

	/// <summary>
	/// Stores bought per category under "boughtDnevna{i}", in the same format GetBoughtElements
	/// reads.
	/// </summary>
	private void SetBoughtElements()
	{
		for(int i = 0; i < catArray.Length; i++)
		{
			bool[] arrb = new bool[catArray[i].elements.Length];
			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				arrb[j] = catArray[i].elements[j].bought;
			}
			PlayerPrefsX.SetBoolArray("boughtDnevna"+i.ToString(),arrb);
		}
	}

	/// <summary>
	/// Overwrites every bought flag from storage, so it must run before anything that grants items
	/// in memory.
	/// </summary>
	private void GetBoughtElements()
	{
		for(int i = 0; i < catArray.Length; i++)
		{
			bool[] tmpBool = PlayerPrefsX.GetBoolArray("boughtDnevna"+i.ToString(),false,catArray[i].elements.Length);

			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].bought = tmpBool[j];
			}
		}
	}

	/// <summary>
	/// Only the in-progress flags are saved here; the deadlines were saved when each unlock
	/// started.
	/// </summary>
	private void SetUnlockingElements()
	{
		for(int i = 0; i < catArray.Length; i++)
		{
			bool[] arrb = new bool[catArray[i].elements.Length];
			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				arrb[j] = catArray[i].elements[j].unlockInProgress;
			}
			PlayerPrefsX.SetBoolArray("unlockingDnevnaBoolArrayByCat"+i.ToString(),arrb);
		}
	}

	/// <summary>
	/// The list is cleared first so a repeated OnEnable does not queue the same element twice. For
	/// each flagged element, a missing time string defaults to the moment of reading, which the
	/// comparison just after normally finds already past, so the item is granted.
	/// </summary>
	private void GetUnlockingElements()
	{
		listForUnlocking.Clear();

		for(int i = 0; i < catArray.Length; i++)
		{
			bool[] tmpBool = PlayerPrefsX.GetBoolArray("unlockingDnevnaBoolArrayByCat"+i.ToString(),false,catArray[i].elements.Length);

			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].unlockInProgress = tmpBool[j];

				if(catArray[i].elements[j].unlockInProgress)
				{
					long temp = Convert.ToInt64(PlayerPrefs.GetString("unlockingDnevnaTimeC"+ (i).ToString() + "E" + (j).ToString(), DateTime.Now.ToBinary().ToString()));
					DateTime newTime = System.DateTime.FromBinary(temp);

					catArray[i].elements[j].timeOfUnlock = newTime;

					// A deadline already passed grants the item at once; otherwise the element is
					// queued for polling.
					if(DateTime.Compare(newTime,DateTime.Now) < 0)
					{
						catArray[i].elements[j].bought = true;
						catArray[i].elements[j].unlockInProgress = false;

					}else
					{
						listForUnlocking.Add(new structForUnlocking(i,j,newTime));
					}
				}
			}
		}
	}

	/// <summary>
	/// Time.time at which Update may poll next; it starts at 0, so the first poll happens
	/// immediately.
	/// </summary>
	private float t;

	/// <summary>
	/// Throttles CheckIfTimePassed to once per second and skips it while nothing is pending.
	/// </summary>
	private void Update()
	{
		if(listForUnlocking.Count > 0 && t < Time.time)
		{
			t = Time.time + 1;
			CheckIfTimePassed();
		}
	}

	private void CheckIfTimePassed()
	{
		// Iterates backward so RemoveAt does not shift entries that are still unchecked; the
		// grants stay in memory until SetOnEnd saves them.
		for(int i = listForUnlocking.Count - 1; i > -1; i--)
		{
			if(DateTime.Compare(listForUnlocking[i].timeOfUnlock,DateTime.Now) < 0)
			{
				Debug.Log("proslo je odredjeno vreme u logic skripti");
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
				listForUnlocking.RemoveAt(i);
			}
		}
	}

	public int GetUnlockNowPriceOfCurrentElement()
	{
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockNowPrice;
	}

	public bool IsCurrentElementUnlockingAtTheMoment()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress)
		{
			return true;
		}else
		{
			return false;
		}
	}

	/// <summary>
	/// When nothing is unlocking it returns now, so a caller computing the remaining time gets
	/// zero.
	/// </summary>
	public DateTime GetUnlockTimeOfCurrentElement()
	{
		if(IsCurrentElementUnlockingAtTheMoment())
		{
			return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock;
		}

		return DateTime.Now;
	}

	/// <summary>
	/// Returns the configured full duration, not the time remaining; TimeSpan normalizes its parts,
	/// e.g. 0 h 90 min 0 s gives 1:30:00.
	/// </summary>
	public TimeSpan GetTotalUnlockTimeOfCurrentElement()
	{
		TimeSpan newTS;

		if(IsCurrentElementUnlockingAtTheMoment())
		{
			newTS = new TimeSpan(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock, 
										catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock, 
										catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);

			return newTS;
		}

		return default(TimeSpan);
	}

	/// <summary>
	/// Only elements with an entry in listForUnlocking are granted; the backward loop removes every
	/// matching entry.
	/// </summary>
	public void ImmediateUnlockOfCurrentElement()
	{
		for(int i = listForUnlocking.Count - 1; i > -1; i--)
		{
			if(getCurrentCategoryIndex() == listForUnlocking[i].categoryIndex && getCurrentElementIndex(getCurrentCategoryIndex()) == listForUnlocking[i].elementIndex)
			{
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
				listForUnlocking.RemoveAt(i);
			}
		}
	}

	/// <summary>
	/// Order matters: GetBoughtElements overwrites bought, so the timer check and the external-game
	/// grants that set bought must run after it.
	/// </summary>
	private void OnEnable()
	{
		GetNotSeenObj();
		GetBoughtElements();
		GetUnlockingElements();
		CheckIfExternalGamesInstalled();
	}

	/// <summary>
	/// Nothing is granted when no object named "Komunikacija" exists; otherwise the first two
	/// entries of Konstante.paketiEksternihIgara decide InstallGame1 and InstallGame2.
	/// </summary>
	private void CheckIfExternalGamesInstalled()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[0]) == true)
			{
				SetItemsUnlocked(Konstante.DayType.InstallGame1);
			}

			if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[1]) == true)
			{
				SetItemsUnlocked(Konstante.DayType.InstallGame2);
			}
		}
	}

	public bool IsCurrentElementForInstallGame()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
		{
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].bought == false)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Writes the seen, bought and unlocking arrays, then flushes them to disk with
	/// PlayerPrefs.Save.
	/// </summary>
	public void SetOnEnd()
	{
		SetNotSeenObj();
		SetBoughtElements();
		SetUnlockingElements();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only category 2 is persisted: its current element is saved, made active through SetElement,
	/// and its color index stored; the other cases do nothing.
	/// </summary>
	public void SetActiveDataForCategory(int categoryIndex)
	{

		switch(categoryIndex)
		{
		case 0: break;
		case 1: break;
		case 2: PlayerPrefs.SetInt("dnevnaActive2",getCurrentElementIndex(2));
			SetElement(categoryIndex, getCurrentElementIndex(2));
			PlayerPrefs.SetInt("colorActiveDnevnaC2E"+getCurrentElementIndex(2).ToString(), getCurrentColorIndex(2,getCurrentElementIndex(2)));
			break;
		case 3: break;
		case 4: break;
		default: break;
		}
	}

	/// <summary>
	/// Restores color indices for categories 1 to 3, falling back to each element's default;
	/// setCurrentColorIndex also writes each value back to PlayerPrefs. Then it applies the saved
	/// wall element, which sets floor and carpet too, and refreshes the badge.
	/// </summary>
	public void GetActiveData()
	{
		int categoryIndex = 1;
		{
			for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
			{
				int defColorIndex = getDefaultColorIndex(categoryIndex,i);
				setCurrentColorIndex(categoryIndex,i,PlayerPrefs.GetInt("colorActiveDnevnaC1E"+i.ToString(),defColorIndex));

				if(catArray[categoryIndex].elements[i].colorable)
					ColorElement(categoryIndex, i, getCurrentColorIndex(categoryIndex, i));	
			}
		}

		categoryIndex = 2;
		{
			for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
			{
				int defColorIndex = getDefaultColorIndex(categoryIndex,i);
				setCurrentColorIndex(categoryIndex,i,PlayerPrefs.GetInt("colorActiveDnevnaC2E"+i.ToString(),defColorIndex));
				
				if(catArray[categoryIndex].elements[i].colorable)
					ColorElement(categoryIndex, i, getCurrentColorIndex(categoryIndex, i));	
			}
		}

		categoryIndex = 3;
		{
			for(int i = 0; i < catArray[categoryIndex].elements.Length; i++)
			{
				int defColorIndex = getDefaultColorIndex(categoryIndex,i);
				setCurrentColorIndex(categoryIndex,i,PlayerPrefs.GetInt("colorActiveDnevnaC3E"+i.ToString(),defColorIndex));
				
				if(catArray[categoryIndex].elements[i].colorable)
					ColorElement(categoryIndex, i, getCurrentColorIndex(categoryIndex, i));	
			}
		}
		SetElement(2,PlayerPrefs.GetInt("dnevnaActive2",getActiveElementIndex(2)));
		SetNewElementsBadgeMainInterface();
	}

	private void OnApplicationPause(bool paused)
	{
	}

	/// <summary>
	/// Both arrays are indexed by each element's localizationIndex, so they must cover every index
	/// used in the catalogue.
	/// </summary>
	public void ChangeLanguage(string[] items, float[] size)
	{
		for(int i = 0; i< catArray.Length; i++)
		{
			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
				catArray[i].elements[j].localizationSize = size[catArray[i].elements[j].localizationIndex];
			}
		}
	}

	public void SetElementNames()
	{
	}

	/// <summary>
	/// 0 maps to KonzoleDnevna, 1 to PodoviDnevna and 2 to ZidoviDnevna; every other value,
	/// including negatives, maps to TepisiDnevna.
	/// </summary>
	public TypeOfDressElement ReturnGlobalType(int category)
	{

		if(category == 0)
		{
			return TypeOfDressElement.KonzoleDnevna;
		}else if(category == 1)
		{
			return	TypeOfDressElement.PodoviDnevna;
		}else if(category == 2)
		{
			return TypeOfDressElement.ZidoviDnevna;
		}else
			return TypeOfDressElement.TepisiDnevna;
	}

	/// <summary>
	/// Only category 2 elements whose unlockAtLvl equals the level are reported, e.g. two walls
	/// gated at level 4 give two entries for level 4.
	/// </summary>
	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement> lista = new List<LevelElement>();

		for (int i = 0; i < catArray.Length; i++)
		{
			for (int j = 0; j < catArray[i].elements.Length; j++)
			{
				if (catArray[i].elements[j].unlockAtLvl == level && i == 2)
				{
					LevelElement novi = new LevelElement();
					novi.level = level;
					novi.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
					novi.sizeOfName = catArray[i].elements[j].localizationSize;
					novi.typeOfElement = ReturnGlobalType(i);

					lista.Add(novi);

				}
			}
		}

		return lista;
	}
}
