/*
 * Drives the decoration catalogue for one room. catArray holds categories of elements, and
 * ViewElement applies an element to the scene by swapping textures and tints on shared materials
 * and toggling per-element objects, while the current and active flags record what is previewed
 * and what is selected. The navigation methods choose which index to show next from level,
 * purchase, seen and timed-unlock state, and the many IsCurrent* queries read the element that
 * ViewElement last marked current, in the category stored in currentCategoryIndex. OnEnable loads
 * the seen, bought and timed-unlock flags from PlayerPrefs, Update completes timed unlocks as they
 * fall due, and SetOnEnd writes the flags back. Colour indices and the chosen element of category
 * 2 are saved separately through GetActiveData and SetActiveDataForCategory.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Malee;

public class DecorSpavaca : MonoBehaviour
{
	bool start=true;
	public bool ExecuteInThisScene=true;

	/// <summary>
	/// ViewElement and ChangeMaterialForCategory write textures, tiling and colours straight onto
	/// these assigned materials, so every renderer that shares one of them changes at the same
	/// moment.
	/// </summary>
	[Space(5)]public Material PosteljinaSenkaMat;
	public Material PosteljinaSenkaMat2;
	[Space(5)]public Material ZidoviMat;
	[Space(5)]public Material PosteljinaMat;
	public Material PosteljinaMat2;
	
	/// <summary>
	/// Texture paths are built from a prefix plus a numeric ID written as a decimal string, so a
	/// materialID of 7 loads "MenjanjeSoba/PaterniZidSpavaca/7".
	/// </summary>
	string pathToResourcesZidovi = "MenjanjeSoba/PaterniZidSpavaca/";
	string pathToResourcesPosteljine = "MenjanjeSoba/PaterniPosteljine/";
	/// <summary>
	/// This is the Time.time after which Update may next check pending timers. It starts at 0, so
	/// the first check runs on the first frame that has a pending entry.
	/// </summary>
	float t;

	//sheetShadow senka = pretposlednji elemenat u kategoriji 3
	public Color[] sheetShadowColor = new Color[6] 
	{
		new Color(136f/255f,249f/255f, 249f/255f, 187f/255f), //1
		new Color(1.0f, 224f/255f, 1.0f, 154f/255f),//2
		new Color(1.0f, 138f/255f, 90f/255f, 195f/255f),//3
		new Color(190f/255f, 1.0f, 246f/255f, 222f/255f),//4
		new Color(1.0f, 215f/255f, 227f/255f, 225f/255f),//5
		new Color(1.0f, 88f/255f, 57f/255f, 198f/255f),//6
	}; 

	/// <summary>
	/// Holds the pending timed unlocks. SetCurrentElementUnlockingInProgress and
	/// GetUnlockingElements add to it, and CheckIfTimePassed and ImmediateUnlockOfCurrentElement
	/// remove entries once they are bought.
	/// </summary>
	public List<structForUnlocking> listForUnlocking = new List<structForUnlocking>();

	/*
	 K R E V E T I 		-> 0
	 L A M P E 			-> 1
	 Z I D 				-> 2
	 P O S T E L J I N A -> 3
	 SLIKE-> 4
	 */

	public int VratiTipKovcega()
	{
		// Reads the element last marked current. Chest1 gives 1, Chest2 gives 2, and every other
		// tipOtklj gives 3, including elements that are not chests at all.
		int trenutnaKategorija = getCurrentCategoryIndex();
		int trenutniIndeksUkategoriji = getCurrentElementIndex(trenutnaKategorija);
		if(catArray[trenutnaKategorija].elements[trenutniIndeksUkategoriji].tipOtklj==Konstante.DayType.Chest1)
			return 1;
		else if (catArray[trenutnaKategorija].elements[trenutniIndeksUkategoriji].tipOtklj==Konstante.DayType.Chest2)
			return 2;
		else 
			return 3;
	}


	/// <summary>
	/// Only ViewElement sets this field. Every current-element query indexes catArray with it, so
	/// it is 0 until something has been viewed.
	/// </summary>
	int currentCategoryIndex;
	
	/// <summary>
	/// Holds one catalogue entry. After ViewElement, current marks the single element being
	/// previewed in its category, and active marks the element chosen through SetActiveProp. The
	/// availability checks in this class read bought, seen, unlockAtLvl, price and
	/// unlockInProgress. Within this class, unlocked is written only by UnlockElement.
	/// </summary>
	[System.Serializable]public class Element
	{
		public float localizationSize=1;
		public string elementName;
		public bool unlocked;
		public bool bought;
		public bool seen;
		public bool boolNew;
		public bool active;
		public bool current;
		public bool premium;
		public Konstante.DayType tipOtklj;
		/// <summary>
		/// Sets the level gate. A value of 0 is handled apart from the others: such an element
		/// counts as new only once it is bought, and the navigation code does not treat it as
		/// reached by level.
		/// </summary>
		public int unlockAtLvl;
		public int price;
		public bool materialChange;
		public Material mat;
		public int materialID;
		public MaterialProps materialElements;
		public bool simpleObjects;
		public GameObject Object1;
		public GameObject Object2;
		public bool colorable;
		public int currentColorIndex;
		public int defaultColorIndex;
		public int localizationIndex;
		public bool unlockInProgress;
		public int unlockNowPrice;
		/// <summary>
		/// These three values give the duration that is added to DateTime.Now when a timed unlock
		/// starts. For example, 2, 30 and 0 set the unlock 2 h 30 min later, and
		/// GetTotalUnlockTimeOfCurrentElement reports them as a TimeSpan.
		/// </summary>
		public int hoursUntilUnlock;
		public int minutesUntilUnlock;
		public int secondsUntilUnlock;
		/// <summary>
		/// Holds the due time of a running timed unlock. GetUnlockingElements restores it from the
		/// PlayerPrefs string saved at start.
		/// </summary>
		public DateTime timeOfUnlock;

		/// <summary>
		/// Only the Zid branch of ViewElement reads these fields. Choosing a wall also loads the
		/// bed linen texture from Posteljina_Mat_ID, with Dusek tiling on PosteljinaMat and Jastuk
		/// tiling on PosteljinaMat2.
		/// </summary>
		public int Posteljina_Mat_ID;
		public MaterialProps Posteljina_Jastuk_Tiling;
		public MaterialProps Posteljina_Jorgan_Tiling;
		public MaterialProps Posteljina_Dusek_Tiling;

		/// <summary>
		/// The Zid branch of ViewElement calls SetActive on these three objects for every element
		/// of the Zid category, with no null check. Each Zid element therefore needs all three
		/// assigned.
		/// </summary>
		public GameObject Lampa;
		public GameObject Kreveti;
		public GameObject Slike;

	}
	/// <summary>
	/// The list can be reordered in the inspector, but position is identity. Navigation, the
	/// PlayerPrefs keys and the saved bool arrays all go by index, so reordering makes saved flags
	/// land on different elements.
	/// </summary>
	[System.Serializable]public class ElementList : ReorderableArray<Element> { }
	[System.Serializable]public class Category
	{
		public string categoryName;
		/// <summary>
		/// The category's Type chooses the branch that ViewElement takes. It is independent of the
		/// category's position in catArray, although the persistence code hard-codes index 2.
		/// </summary>
		public enum Type
		{
			Kreveti=0,
			Lampe=1,
			Zid=2,
			Posteljina=3,
			Slike=4
		}
		public Type categoryType;
		[Reorderable] public ElementList elements;
		public bool colorableSimple;
		public int paletteIndex;
	}

	[Space(10)]public Category[] catArray;

	[System.Serializable]public class MaterialProps
	{
		public float xTiling;
		public float yTiling;
		public string pathToResource;
	}

	[System.Serializable]public class ColoringPalette
	{
		public string name;
		public Color[] list;
	}

	/// <summary>
	/// There is one palette shared by all elements. Every palette-length getter returns its length
	/// whatever argument it is given.
	/// </summary>
	public ColoringPalette palette;

	public GameObject MainDressUpBadge;
	public TextMesh newElementsCountBadge;

	public DressUpLocalization dressLocalization;

	/// <summary>
	/// Adds up the per-category counts of unseen, available elements. For example, per-category
	/// counts of [0,2,1,0,0] give 3.
	/// </summary>
	public int CountNewElements()
	{
		List<int> vratiOtkljucaneElemente = GetCategoryIndecesAndElementsNumberForUnseenElements();

		int countMil = 0;

		for (int i = 0; i < vratiOtkljucaneElemente.Count; i++) {
			countMil += vratiOtkljucaneElemente [i];
		}

		return countMil;

	}

	public void SetNewElementsBadgeMainInterface()
	{
		List<int> vratiOtkljucaneElemente = GetCategoryIndecesAndElementsNumberForUnseenElements ();

		int countMil = 0;

		for (int i = 0; i < vratiOtkljucaneElemente.Count; i++) {
			countMil += vratiOtkljucaneElemente [i];
		}

		// The badge is hidden when nothing is new, but its text is still set, to "0" in that case.
		if (countMil == 0)
			MainDressUpBadge.SetActive (false);
		else
			MainDressUpBadge.SetActive (true);

		newElementsCountBadge.text = countMil.ToString ();
	}

	/// <summary>
	/// Builds a list with one count per category, in catArray order.
	/// </summary>
	public List<int> GetCategoryIndecesAndElementsNumberForUnseenElements()
	{
		List<int> otkljucaneKategorije = new List<int> ();
		for (int i = 0; i < catArray.Length; i++) {
			otkljucaneKategorije.Add (0);
		}

		for (int i = 0; i < catArray.Length; i++)
		{
			// U jednoj kategoriji
			int count = 0;
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				// An element counts if it is unseen and the player's level has reached its
				// unlockAtLvl, provided that gate is above 1. Elements gated at level 0 count only
				// once bought. For example, at level 4, an unseen element gated at 3 counts, one
				// gated at 1 does not, and an unseen bought element gated at 0 counts.
				if (!catArray [i].elements [j].seen && Konstante.level >= catArray [i].elements [j].unlockAtLvl && catArray [i].elements [j].unlockAtLvl > 1) {
					count++;
				} else if (catArray [i].elements [j].unlockAtLvl == 0 && !catArray [i].elements [j].seen && catArray [i].elements [j].bought) {
						count++;
				}
			}
			otkljucaneKategorije [i] = count;
		}

		return otkljucaneKategorije;

	}

	public int BrojAktvnihElemenata(int kategorija)
	{
		int brCounter = 0;

		for (int i = 0; i < catArray [kategorija].elements.Length; i++) {
			// Unlike the unseen lists, this test accepts unlockAtLvl of 1. So an unseen level-1
			// element counts here, and so does any seen element (see the last branch), whatever
			// its level.
			if ((!catArray [kategorija].elements[i].seen && Konstante.level >= catArray [kategorija].elements [i].unlockAtLvl) && catArray[kategorija].elements[i].unlockAtLvl>=1) {
				brCounter++;
			}
			else if(catArray [kategorija].elements[i].unlockAtLvl == 0 && !catArray [kategorija].elements[i].seen && catArray [kategorija].elements[i].bought){
				brCounter++;
			}
			else if(catArray[kategorija].elements[i].seen){
				brCounter++;
			}
		}

		return brCounter;
	}

	/// <summary>
	/// Returns the indices whose boolNew flag is set, in ascending order. The flag is cleared only
	/// by ViewNextNewElement.
	/// </summary>
	public List<int> getNewElements(int categoryIndex)
	{
		List<int> newElements = new List<int>();
		for(int i = 0;i<catArray[categoryIndex].elements.Length;i++)
		{
			
			if(catArray[categoryIndex].elements[i].boolNew)
			{
				
				newElements.Add(i);
			}
		}
		return newElements;
	}
	
	public List<int> getUnseenElements(int categoryIndex)
	{
		List<int> myList = new List<int>();
		for(int i = 0;i<catArray[categoryIndex].elements.Length;i++)
		{
			
			// Uses the same rule as GetCategoryIndecesAndElementsNumberForUnseenElements, so the
			// length of this list equals that category's badge count.
			if(!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl>1)
				myList.Add (i);

			else if(catArray[categoryIndex].elements[i].unlockAtLvl==0 && !catArray[categoryIndex].elements[i].seen && catArray[categoryIndex].elements[i].bought==true)
				myList.Add (i);
		}
		return myList;
	}
	
	public int getElementPrice(int categoryIndex, int elementIndex)
	{
		return catArray[categoryIndex].elements[elementIndex].price;
	}
	
	public void UnlockElement(int categoryIndex, int elementIndex)
	{
		// Only the unlocked flag changes. The bought, seen and saved PlayerPrefs state stay as
		// they were.
		catArray[categoryIndex].elements[elementIndex].unlocked = true;
	}
	
	public void SetElement(int categoryIndex, int elementIndex)
	{
		// Previews the element, which moves current to it, and then makes it the category's single
		// active selection.
		ViewElement(categoryIndex, elementIndex);
		SetActiveProp(categoryIndex, elementIndex);
	}
	
	public void SetActiveProp(int categoryIndex, int elementIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length;i++)
		{
			// Every flag is cleared before one is set, so exactly one element per category is
			// active afterwards.
			catArray[categoryIndex].elements[i].active = false;
			
		}
		
		catArray[categoryIndex].elements[elementIndex].active = true;
	}
	
	/// <summary>
	/// Re-applies the active element of every category, undoing any preview. As a side effect,
	/// current moves to active in those categories, and currentCategoryIndex ends on the last
	/// category that has an active element.
	/// </summary>
	public void ResetElements()
	{
		for(int i = 0;i<catArray.Length;i++)
		{
			for(int j = 0; j < catArray[i].elements.Length;j++)
			{
				if(catArray[i].elements[j].active)
				{
					ViewElement(i,j);
				}
			}
		}
	}
	
	/// <summary>
	/// Works like ResetElements but leaves one category alone, so a preview in that category
	/// survives while the others return to their selections.
	/// </summary>
	public void ResetOtherElements(int exceptThisCat)
	{
		for(int i = 0;i<catArray.Length;i++)
		{
			if(i!=exceptThisCat)
			{
				for(int j = 0; j < catArray[i].elements.Length;j++)
				{
					if(catArray[i].elements[j].active)
					{
						ViewElement(i,j);
					}
				}
			}
		}
	}

	/// <summary>
	/// Applies one element to the scene according to its category Type, updates seen, and moves the
	/// current flag to it. Only the pass where i equals elementIndex does the work. The other
	/// passes just clear current.
	/// </summary>
	public void ViewElement(int categoryIndex, int elementIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length;i++)
		{
			if(i == elementIndex)
			{
				// A Zid element carries a whole room setup: the wall texture and tint, which
				// per-element bed, lamp and picture objects are shown, and the bed linen texture
				// and shadow colour.
				if(catArray[categoryIndex].categoryType == Category.Type.Zid)
				{
					
					// menjanje zidova
					ChangeMaterialForCategory(categoryIndex, elementIndex);
					if(catArray[categoryIndex].elements[elementIndex].colorable)
					{
						ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
					}
					else
					{
						ColorElementToWhite(categoryIndex, elementIndex);
					}
					
					

					//gasi lampe

					for(int j = 0; j < catArray[categoryIndex].elements.Length;j++)
					{
						// Hides the objects of every Zid element first, so that only the chosen
						// element's set is visible afterwards.
						catArray[categoryIndex].elements[j].Lampa.SetActive (false);
						catArray[categoryIndex].elements[j].Slike.SetActive (false);
						catArray[categoryIndex].elements[j].Kreveti.SetActive (false);
					}

					catArray[categoryIndex].elements[elementIndex].Lampa.SetActive (true);
					catArray[categoryIndex].elements[elementIndex].Slike.SetActive (true);
					catArray[categoryIndex].elements[elementIndex].Kreveti.SetActive (true);

					///MATERIJAL ZA POSTELJINU STO UZIVO MENJA ONAKO IZ OCA 
					PosteljinaMat.mainTexture = Resources.Load(pathToResourcesPosteljine + catArray[categoryIndex].elements[elementIndex].Posteljina_Mat_ID.ToString()) as Texture2D;
					// The mattress and pillow materials get the same texture, loaded from
					// Posteljina_Mat_ID, with each material's own tiling.
					PosteljinaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Posteljina_Dusek_Tiling.xTiling , catArray[categoryIndex].elements[elementIndex].Posteljina_Dusek_Tiling.yTiling );
					
					PosteljinaMat2.mainTexture = Resources.Load(pathToResourcesPosteljine + catArray[categoryIndex].elements[elementIndex].Posteljina_Mat_ID.ToString()) as Texture2D;
					PosteljinaMat2.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].Posteljina_Jastuk_Tiling.xTiling , catArray[categoryIndex].elements[elementIndex].Posteljina_Jastuk_Tiling.yTiling );
						///SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA SENKA ///
					if(elementIndex < sheetShadowColor.Length)
					{
						// sheetShadowColor has six entries, so only elements 0 to 5 recolour the
						// shadow. Higher indices leave the previous shadow colour in place.
						PosteljinaSenkaMat.color = sheetShadowColor[elementIndex];
						PosteljinaSenkaMat2.color = sheetShadowColor [elementIndex];
					}
				}

				// Zid is not in this test, so a Zid element also runs the else branch below. That
				// branch reloads the wall texture and applies its colour a second time.
				if(catArray[categoryIndex].categoryType == Category.Type.Lampe || catArray[categoryIndex].categoryType == Category.Type.Kreveti || catArray[categoryIndex].categoryType == Category.Type.Slike)
				{
					
					for(int j = 0; j < catArray[categoryIndex].elements.Length;j++)
					{
						// Object1 is required on every element of these categories, while Object2
						// is optional and is skipped when null.
						catArray[categoryIndex].elements[j].Object1.SetActive(false);
						if(catArray[categoryIndex].elements[j].Object2!=null)
						{
							catArray[categoryIndex].elements[j].Object2.SetActive(false);
						}
					}
					catArray[categoryIndex].elements[elementIndex].Object1.SetActive(true);
					if(catArray[categoryIndex].elements[elementIndex].Object2!=null)
					{
						catArray[categoryIndex].elements[elementIndex].Object2.SetActive(true);
					}
					
					
					// Of the three object categories, only Kreveti elements get a palette colour
					// applied.
					if(catArray[categoryIndex].categoryType == Category.Type.Kreveti)
						if(catArray[categoryIndex].elements[elementIndex].colorable)
					{
						ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
					}
				}
				else
				{
					// menjanje materijala ili materijala i boje
					ChangeMaterialForCategory(categoryIndex, elementIndex);
					
					// For Posteljina, ChangeMaterialForCategory has just loaded the linen texture
					// with materialElements tiling on both materials. This step then colours the
					// linen or resets it to white. For Lampe, Kreveti and Slike this branch is not
					// reached.
					if(catArray[categoryIndex].elements[elementIndex].colorable)
					{
						ColorElement(categoryIndex, elementIndex, getCurrentColorIndex(categoryIndex, elementIndex));
					}
					else
					{
						ColorElementToWhite(categoryIndex, elementIndex);
					}
					
				}
				
				// Recorded so that the IsCurrent* queries and the price queries know which
				// category to read.
				currentCategoryIndex = categoryIndex;
				// An element is marked seen only once the player's level has reached its gate.
				// Brown elements become seen just by being viewed. Any other element stays unseen,
				// and keeps counting toward the badge, until it is bought.
				if(!catArray[categoryIndex].elements[i].seen && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl)
				{
					if(catArray[categoryIndex].elements[i].tipOtklj == Konstante.DayType.Brown)
					{
						catArray[categoryIndex].elements[i].seen = true;
					}
					else
					{
						if(catArray[categoryIndex].elements[i].bought == true)
						{
							catArray[categoryIndex].elements[i].seen = true;

						}
					}
				}
				
			}
			// Runs for every index, including the chosen one, so after the loop the only current
			// element in the category is elementIndex.
			catArray[categoryIndex].elements[i].current = false;
		}
		catArray[categoryIndex].elements[elementIndex].current = true;

		// Runs on every view, so that textures replaced on the shared materials can be released.
		Resources.UnloadUnusedAssets ();
		
	}
	
	public void ColorElement(int categoryIndex, int elementIndex, int palletteColorIndex)
	{
	}
	
	public bool ReturnIsColorableElement()
	{
		return false;
	}
	
	/// <summary>
	/// Only Zid and Posteljina have a tint to reset. For other category types nothing happens.
	/// </summary>
	public void ColorElementToWhite(int categoryIndex, int elementIndex)
	{
		if (catArray [categoryIndex].categoryType == Category.Type.Zid) 
		{
			ZidoviMat.color= Color.white;

		} 
		else if(catArray [categoryIndex].categoryType == Category.Type.Posteljina)
		{
			PosteljinaMat.color = Color.white;
			PosteljinaMat2.color = Color.white;
		}
	}
	
	/// <summary>
	/// Loads the element's texture by materialID and applies its materialElements tiling. For Zid
	/// this targets ZidoviMat; for Posteljina it targets both linen materials, the shadow colour
	/// then follows the six-entry rule, and other types are untouched.
	/// </summary>
	void ChangeMaterialForCategory(int categoryIndex, int elementIndex)
	{
		if(catArray[categoryIndex].categoryType == Category.Type.Zid)
		{
			// Resources.Load returns null for a missing path, and the material is then left
			// without a main texture.
			ZidoviMat.mainTexture = Resources.Load(pathToResourcesZidovi + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
			ZidoviMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling, catArray[categoryIndex].elements[elementIndex].materialElements.yTiling);
		} 
		else if(catArray[categoryIndex].categoryType == Category.Type.Posteljina)
		{
			PosteljinaMat.mainTexture = Resources.Load(pathToResourcesPosteljine + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;

			PosteljinaMat.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling , catArray[categoryIndex].elements[elementIndex].materialElements.yTiling );

			PosteljinaMat2.mainTexture = Resources.Load(pathToResourcesPosteljine + catArray[categoryIndex].elements[elementIndex].materialID.ToString()) as Texture2D;
			PosteljinaMat2.mainTextureScale = new Vector2(catArray[categoryIndex].elements[elementIndex].materialElements.xTiling , catArray[categoryIndex].elements[elementIndex].materialElements.yTiling );

			if(elementIndex<sheetShadowColor.Length)
			{
				PosteljinaSenkaMat.color = sheetShadowColor[elementIndex];
				PosteljinaSenkaMat2.color = sheetShadowColor [elementIndex];
			}
		}
	}
	
	public int getCurrentCategoryIndex()
	{
		return currentCategoryIndex;
	}
	
	public int getDefaultColorIndex(int categoryIndex, int elementIndex) { return catArray [categoryIndex].elements [elementIndex].defaultColorIndex; }
	public int getCurrentColorIndex(int categoryIndex, int elementIndex) { return catArray [categoryIndex].elements [elementIndex].currentColorIndex; }

	public void setCurrentColorIndex(int categoryIndex, int elementIndex, int colorIndex)
	{
		catArray [categoryIndex].elements [elementIndex].currentColorIndex = colorIndex;
		// Saves immediately under a key such as "colorActiveSpavacaC2E5", without calling
		// PlayerPrefs.Save. The value is written to disk by the next Save call.
		PlayerPrefs.SetInt ("colorActiveSpavacaC" + categoryIndex.ToString () + "E" + elementIndex.ToString (), colorIndex);
	}
	
	// getColorPaletteLengthForCurrentElement(categoryIndex)	--> trenutna
	public int getColorPaletteLengthForCurrentElement(int elementIndex) { return palette.list.Length; }
	
	// getColorPaletteLengthForNextElement(categoryIndex)		--> sledeca
	public int getColorPaletteLengthForNextElement(int categoryIndex) { return palette.list.Length; }
	
	// getColorPaletteLengthForPreviousElement(categoryIndex)	--> prethodna
	public int getColorPaletteLengthForPreviousElement(int categoryIndex) { return palette.list.Length; }
	

	/// <summary>
	/// Returns true for the chest, sticker-collection, install-game and DayN unlock types.
	/// ViewNextElement and ViewPrevElement use it to let such elements be reached even when they
	/// are neither level-unlocked nor owned.
	/// </summary>
	bool IsElementGetNotOnLevel(int cat, int index)
	{
		if(catArray[cat].elements[index].tipOtklj==Konstante.DayType.Chest1
			|| catArray[cat].elements[index].tipOtklj==Konstante.DayType.Chest2
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.Chest3
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.StickerCollection1
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.StickerCollection2
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.StickerCollection3
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.StickerCollection4
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.StickerCollection5
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.InstallGame1
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.InstallGame2
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.Day5
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.Day10
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.Day15
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.Day20
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.Day25
		   || catArray[cat].elements[index].tipOtklj==Konstante.DayType.Day30)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public int getNextElementIndex(int categoryIndex)
	{
		// Wraps at both ends. With 5 elements and current index 4, the result is 0. When nothing
		// is current, the 1000 sentinel plus 1 is past the end, which also gives 0.
		int nextIndex = getCurrentElementIndex (categoryIndex) + 1;
		if (nextIndex > catArray [categoryIndex].elements.Length - 1)
			nextIndex = 0;
		if (nextIndex < 0)
			nextIndex = catArray [categoryIndex].elements.Length - 1;
		return nextIndex; 
	}

	public int getPreviousElementIndex(int categoryIndex)
	{
		// With current index 0, the result is the last index. The 1000 sentinel minus 1 is past
		// the end and becomes 0.
		int nextIndex = getCurrentElementIndex (categoryIndex) -1;
		if (nextIndex < 0)
			nextIndex = catArray [categoryIndex].elements.Length - 1;
		if (nextIndex > catArray [categoryIndex].elements.Length - 1)
			nextIndex = 0;
		return nextIndex; 
	}

	public Color[] getColorsForElement(int categoryIndex, int elementIndex)
	{
		// Copies the whole shared palette. Both indices are ignored, so every element offers the
		// same colours.
		Color[] list = new Color[getColorPaletteLengthForCurrentElement(elementIndex)];
		for (int i = 0; i<getColorPaletteLengthForCurrentElement(elementIndex); i++){ list [i] = palette.list [i]; }
		return list;
	}
	
	/// <summary>
	/// Handles one new element per call. It clears boolNew on the lowest-indexed new element and
	/// views it, so repeated calls step through the new elements in order.
	/// </summary>
	public void ViewNextNewElement(int categoryIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length;i++)
		{
			if(catArray[categoryIndex].elements[i].boolNew)
			{
				catArray[categoryIndex].elements[i].boolNew = false;
				ViewElement(categoryIndex, i);
				return;
			}
		}
	}
	
	/// <summary>
	/// Views the first element that meets the unseen-and-available rule of getUnseenElements.
	/// ViewElement may then mark it seen, so the next call moves on to the following one.
	/// </summary>
	public void ViewNextUnseenElement(int categoryIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length;i++)
		{
			
			
			if(catArray[categoryIndex].elements[i].seen==false && Konstante.level >= catArray[categoryIndex].elements[i].unlockAtLvl && catArray[categoryIndex].elements[i].unlockAtLvl>1)
			{
				ViewElement(categoryIndex, i);
				return;
			}
			else if(catArray[categoryIndex].elements[i].unlockAtLvl == 0 && catArray[categoryIndex].elements[i].seen == false && catArray[categoryIndex].elements[i].bought==true)
			{
				
				ViewElement(categoryIndex, i);
				return;
			}
		}
	}

	public void ViewNextElement(int categoryIndex)
		{
		// Picks the element to show after the current one. If the wrapped next element is
		// level-locked while the current one is not, that first locked element is shown as a
		// teaser. Otherwise an element that is available is shown. Failing both, the method scans
		// forward for an owned element and then for any element reachable some other way.
		int prvobitniIndeks = getCurrentElementIndex(categoryIndex);
		int nextIndex = getCurrentElementIndex (categoryIndex) + 1;
		if (nextIndex > catArray [categoryIndex].elements.Length-1) 
			nextIndex = 0;
		if (nextIndex < 0) 
			nextIndex = catArray [categoryIndex].elements.Length - 1;
			
		//ako je podesen na manji level od nivoa jedan 
		if (catArray [categoryIndex].elements [nextIndex].unlockAtLvl > Konstante.level && catArray [categoryIndex].elements [getCurrentElementIndex (categoryIndex)].unlockAtLvl <= Konstante.level) {
			
			ViewElement (categoryIndex, nextIndex);
					return;
		} else if ((catArray [categoryIndex].elements [nextIndex].unlockAtLvl != 0 && catArray [categoryIndex].elements [nextIndex].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements [nextIndex].seen || catArray [categoryIndex].elements [nextIndex].bought || catArray [categoryIndex].elements [nextIndex].unlockInProgress == true) {
			// An element is treated as available when it is level-gated above 0 and reached, seen,
			// bought, or has a timed unlock running.
			prvobitniIndeks = nextIndex;
		} else {
						bool findSeen = false;
						int seenIndeks = 0;
						// The scan runs only up to the end of the list and does not wrap.
						for (int i = nextIndex; i < catArray [categoryIndex].elements.Length; i++) {
								if (catArray [categoryIndex].elements [i].bought || catArray [categoryIndex].elements [i].seen) {
										seenIndeks = i;
										findSeen = true;
										break;
								}
						}
			
						if (!findSeen) {
								int startingIndex = 0;
								for (int i = nextIndex; i < catArray [categoryIndex].elements.Length; i++) {
										// This second scan also accepts chest, sticker,
										// install-game and DayN elements. If nothing matches,
										// startingIndex stays 0 and the view jumps back to the
										// first element. For example, with gates [1,1,5,0,0],
										// level 3, and elements 3 and 4 unbought, unseen and of
										// another unlock type, moving on from element 2 lands on
										// element 0.
										if ((catArray [categoryIndex].elements [i].unlockAtLvl != 0 && catArray [categoryIndex].elements [i].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements [i].seen || catArray [categoryIndex].elements [i].bought || catArray [categoryIndex].elements [i].unlockInProgress == true || IsElementGetNotOnLevel (categoryIndex, i)) {
												startingIndex = i;
												break;
										}
								}
								
								nextIndex = startingIndex;
								prvobitniIndeks = nextIndex;
			} else {
								nextIndex = seenIndeks;
								prvobitniIndeks = nextIndex;
						}
				}

				ViewElement (categoryIndex, prvobitniIndeks);
	}
	
	/// <summary>
	/// Mirrors ViewNextElement in reverse. preIndex is the candidate, and preIndexPrvi is the
	/// element before it. A candidate whose gate is reached is shown at once. Otherwise the method
	/// looks backward for a locked element sitting just after a reached one, which is the boundary
	/// teaser, before falling back to owned or otherwise reachable elements.
	/// </summary>
	public void ViewPrevElement(int categoryIndex)
	{
		int prvobitniIndeks = getCurrentElementIndex(categoryIndex);
		int preIndex = getCurrentElementIndex (categoryIndex) - 1;
		if (preIndex < 0)
			preIndex = catArray [categoryIndex].elements.Length -1;
		
		if (preIndex > catArray [categoryIndex].elements.Length-1)
			preIndex = 0;

		// Both indices wrap at 0, so with current index 1 the candidate is 0 and preIndexPrvi is
		// the last index.
		int preIndexPrvi = preIndex-1;

		if (preIndexPrvi < 0)
			preIndexPrvi = catArray [categoryIndex].elements.Length -1;
		if (preIndexPrvi > catArray [categoryIndex].elements.Length -1)
			preIndexPrvi = 0;

		//ako je podesen na level 1
		if (catArray [categoryIndex].elements [preIndex].unlockAtLvl <= Konstante.level) {
						ViewElement (categoryIndex, preIndex);
						return;
				}

		int stopa = 0;//mali posao da izbrojimo da se nalazi u listi

		//ako je bas prvi otkljucan posle ovog zakljucanog
		if (catArray [categoryIndex].elements [preIndex].unlockAtLvl > Konstante.level && catArray [categoryIndex].elements [preIndexPrvi].unlockAtLvl <= Konstante.level) 
		{
			ViewElement (categoryIndex, preIndex);
			return;
		} 
		else 
		{
			// Steps both indices back together up to length-1 times, wrapping at 0. It stops at
			// the first pair where the candidate is level-locked and the element before it is
			// reached.
			while(stopa< catArray [categoryIndex].elements.Length-1)
			{
				stopa++;
				preIndex--;
				if(preIndex<0)
					preIndex = catArray [categoryIndex].elements.Length-1;
				preIndexPrvi--;
				if(preIndexPrvi<0)
					preIndexPrvi = catArray [categoryIndex].elements.Length-1;

				//ako je bas prvi otkljucan posle ovog zakljucanog
				if (catArray [categoryIndex].elements [preIndex].unlockAtLvl > Konstante.level && catArray [categoryIndex].elements [preIndexPrvi].unlockAtLvl <= Konstante.level) 
				{
					ViewElement (categoryIndex, preIndex);
							return;
				}
			}
		}



		// The loop leaves both indices one full step short of a complete lap, and this same
		// boundary test is repeated on that final pair before the fallbacks.
		if (catArray [categoryIndex].elements [preIndex].unlockAtLvl > Konstante.level && catArray [categoryIndex].elements [preIndexPrvi].unlockAtLvl <= Konstante.level) 
				{
						ViewElement (categoryIndex, preIndex);
			return;
				} else if ((catArray [categoryIndex].elements [preIndex].unlockAtLvl != 0 && catArray [categoryIndex].elements [preIndex].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements[preIndex].seen || catArray [categoryIndex].elements[preIndex].bought || catArray [categoryIndex].elements [preIndex].unlockInProgress==true) {
						prvobitniIndeks = preIndex;
				} else {
						bool findSeen = false;
						int seenIndeks = 0;
						// Scans down to index 1 only, while the next scan also checks index 0.
						for (int i = preIndex; i >0; i--) {
								if (catArray [categoryIndex].elements [i].bought || catArray [categoryIndex].elements [i].seen) {
										seenIndeks = i;
										findSeen = true;
										break;
								}
						}

						if (!findSeen) {
								int startingIndex = 0;
								for (int i = preIndex; i >= 0; i--) {
										// Uses the same acceptance rule as the forward fallback.
										// With no match, startingIndex stays 0.
										if ((catArray [categoryIndex].elements [i].unlockAtLvl != 0 && catArray [categoryIndex].elements [i].unlockAtLvl <= Konstante.level) || catArray [categoryIndex].elements [i].seen || catArray [categoryIndex].elements [i].bought || catArray [categoryIndex].elements [i].unlockInProgress == true || IsElementGetNotOnLevel (categoryIndex, i)) {
												startingIndex = i;
												break;
										}
								}

								preIndex = startingIndex;
								prvobitniIndeks = preIndex;
						} else {
								preIndex = seenIndeks;
								prvobitniIndeks = preIndex;
						}
				}

		ViewElement (categoryIndex, prvobitniIndeks);
	}

	/// <summary>
	/// Marks every element of the given unlock type as bought, across all categories, and writes
	/// the bought arrays through SetBoughtElements. It does not call PlayerPrefs.Save, and calling
	/// it twice for the same type has no further effect.
	/// </summary>
	public void SetItemsUnlocked(Konstante.DayType kojiDan)
	{
		for (int i = 0; i < catArray.Length; i++) 
		{
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				if (catArray [i].elements [j].tipOtklj == kojiDan) {
					catArray [i].elements [j].bought = true;
				}
			}
		}
		SetBoughtElements ();
	}

	/// <summary>
	/// Sets bought only in memory. It is persisted only when SetBoughtElements runs, through
	/// SetItemsUnlocked or SetOnEnd.
	/// </summary>
	public void UnlockAllElementsForTesting()
	{
		for (int i = 0; i < catArray.Length; i++) 
		{
			for (int j = 0; j < catArray [i].elements.Length; j++) {
				catArray [i].elements [j].bought = true;
			}
		}
	}

	/// <summary>
	/// Returns the first index whose current flag is set, or 1000 when none is set. Callers that
	/// index catArray with the result rely on ViewElement having run for that category.
	/// </summary>
	public int getCurrentElementIndex(int categoryIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length;i++)
		{
			if(catArray[categoryIndex].elements[i].current)
			{
				return i;
			}
		}
		return 1000;
	}
	
	/// <summary>
	/// Returns the first index whose active flag is set, or 1000 when none is set. GetActiveData
	/// uses it as the fallback when no saved choice exists.
	/// </summary>
	public int getActiveElementIndex(int categoryIndex)
	{
		for(int i = 0; i < catArray[categoryIndex].elements.Length;i++)
		{
			if(catArray[categoryIndex].elements[i].active)
			{
				return i;
			}
		}
		return 1000;
	}
	
	public string GetElementName(int categoryIndex, int elementIndex)
	{
		return dressLocalization.VratiMiTekstBezEntera(catArray [categoryIndex].elements [elementIndex].localizationIndex);
	}
	
	public string GetCurrentElementName()
	{
		// Gives the same result as GetElementName for the element last marked current.
		return dressLocalization.VratiMiTekstBezEntera(catArray[getCurrentCategoryIndex ()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].localizationIndex);
	}

	public bool IsCurrentElementSelected()
	{
		// Returns true when the previewed element is also the active selection in its category.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].active)
			return true;
		else
			return false;
	}

	public bool IsCurrentElementLocked()
	{
		// Checks in order. A reached level gate means not locked. A premium element that is not
		// bought also counts as not locked. Otherwise any non-negative price without a purchase
		// means locked. For example, at level 2, an unbought element gated at 5 with price 300
		// returns true.
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
			return false;		

		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].premium && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].bought)
		{
			return false;
		}

		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].price>=0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].bought)
		{
			return true;		
		}

		return false;
	}

	public bool IsCurrentElementSelect()
	{
		// A reached, non-zero level gate allows selection unless the element is premium outside
		// the full game or has a positive price and is not bought. A gate of 0, or one not yet
		// reached, allows selection only when the element is bought.
		if (catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].unlockAtLvl!=0)
		{
			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].premium && !Konstante.fullGame)
			{
				return false;
			}

			if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].price>0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].bought)
			{
				return false;		
			}

			return true;
		}

		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].bought)
		{
			return true;
		}

		return false;
	}

	public bool IsCurrentElementPremium()
	{
		// In practice this reports an unbought chest element, since only the three chest types
		// pass this test.
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest1 || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest2
		   || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Chest3)
		{
			if(!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].bought)
				return true;
		}

		return false;
	}

	public bool IsCurrentElementForDialyBonus()
	{
		// Returns true only for the six DayN unlock types while the element is still unbought.
		// Once bought, it returns false.
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day5 
		   || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day10
		   || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day15
		   || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day20
		   || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day25
		   || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.Day30)
		{
			if(!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].bought)
				return true;
		}
		
		return false;
	}

	public bool IsCurrentElementForStones()
	{
		// Returns true only for an unbought element whose unlock type is ColecctStones.
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.ColecctStones && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].bought)
		{
			return true;
		}

		return false;
	}

	public bool IsCurrentElementBuyable()
	{
		// To be offered for sale, an element needs a positive price, no purchase yet, and a
		// non-zero level gate that has been reached.
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].price > 0 && !catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].bought && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].unlockAtLvl != 0 && catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].unlockAtLvl <= Konstante.level)
		{
			return true;
		}
		
		return false;
	}

	public void SetCurrentElementUnlockingInProgress()
	{
		// Due time = now + configured duration. For example, with hours 1, minutes 30 and seconds
		// 0 at 10:00, the element unlocks at 11:30 local time.
		DateTime odredjenoVreme = DateTime.Now.AddHours(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock).AddMinutes(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock).AddSeconds(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);
		
		// Stores the due time as the DateTime.ToBinary value written as a string, under a key such
		// as "unlockingSpavacaTimeC2E4". GetUnlockingElements reads this key back. The
		// unlockInProgress flags themselves are saved only by SetOnEnd.
		PlayerPrefs.SetString("unlockingSpavacaTimeC" + getCurrentCategoryIndex().ToString() + "E" + getCurrentElementIndex( getCurrentCategoryIndex()).ToString(), odredjenoVreme.ToBinary().ToString());
		
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress = true;
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock = odredjenoVreme;
		// Calling this twice for the same element adds a second entry. Both entries then complete
		// independently.
		listForUnlocking.Add (new structForUnlocking(getCurrentCategoryIndex(),getCurrentElementIndex( getCurrentCategoryIndex()), odredjenoVreme));

	}
	
	public void SetCurrentElementBought()
	{
		catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].bought = true;
	}

	public int getCurrentElementPrice()
	{
		// Once the level gate is reached, the plain price applies. Before that, each missing level
		// adds 500, capped at 5000.
		if (catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl <= Konstante.level) {
			return catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
		}
		else
		{
			int startingPrice = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].price;
			int lvlUnlock = catArray [getCurrentCategoryIndex ()].elements [getCurrentElementIndex (getCurrentCategoryIndex ())].unlockAtLvl;
			int diffLvl = lvlUnlock - Konstante.level;

			// For example, with price 300, a gate of 8 and level 5, the price is 3*500+300 = 1800.
			// With a gate of 20, the price would be 7800 and is capped to 5000.
			int finalPrice = diffLvl*500 + startingPrice;

			if(finalPrice>5000)
				finalPrice = 5000;
			return finalPrice;
		}

	}

	public int getCurrentElementUnlockLvl()
	{
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].unlockAtLvl;
	}
	
	void SetActiveData()
	{
		
		
			
			// This loop runs only for j = 2. It saves the current element index as
			// "spavacaActive2", then every element's colour index, and then flushes PlayerPrefs.
			for(int j = 2; j< 3; j++)
			{
				PlayerPrefs.SetInt("spavacaActive" + j.ToString(), getCurrentElementIndex(j));
				for(int k=0;k<catArray[j].elements.Length;k++)
				{
					PlayerPrefs.SetInt ("colorActiveSpavacaC"+j.ToString()+"E"+k.ToString(), getCurrentColorIndex(j, k));
				}
			}
			
			
			PlayerPrefs.Save();
		
	}
	
	public void GetNotSeenObj()
	{
		for(int i = 0; i<catArray.Length; i++)
		{
			// Loads the seen flags of each category as a bool array sized to the current element
			// count, with false as the default. The array is matched to elements by position.
			bool[] niz = PlayerPrefsX.GetBoolArray("SpavacaSeen"+i.ToString(), false, catArray[i].elements.Length);
			for(int j = 0; j<catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].seen = niz[j];
			}
		}
		
	}
	
	/// <summary>
	/// Writes the seen flags of each category as one bool array under "SpavacaSeen" plus the
	/// category index. This key is the same one GetNotSeenObj reads.
	/// </summary>
	public void SetNotSeenObj()
	{
		for(int i = 0; i<catArray.Length; i++)
		{
			bool[] bArray = new bool[catArray[i].elements.Length];
			
			for(int j = 0; j<catArray[i].elements.Length; j++)
			{
				bArray[j] = catArray[i].elements[j].seen;
				
			}
			PlayerPrefsX.SetBoolArray("SpavacaSeen"+i.ToString(), bArray);
		}
	}
	
	
	void SetBoughtElements()
	{
		for(int i = 0; i<catArray.Length; i++)
		{
			bool[] bArray = new bool[catArray[i].elements.Length];
			
			for(int j = 0; j<catArray[i].elements.Length; j++)
			{
				bArray[j] = catArray[i].elements[j].bought;
				
			}
			// The key has no ToString call, but string concatenation gives the same text, for
			// example "boughtSpavaca3".
			PlayerPrefsX.SetBoolArray("boughtSpavaca"+i, bArray);
		}
	}
	
	void GetBoughtElements()
	{
		for(int i = 0; i<catArray.Length; i++)
		{
			bool[] niz = PlayerPrefsX.GetBoolArray("boughtSpavaca"+i, false, catArray[i].elements.Length);
			for(int j = 0; j<catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].bought = niz[j];
			}
		}
	}

	void SetUnlockingElements()
	{
		for(int i = 0; i<catArray.Length; i++)
		{
			bool[] bArray = new bool[catArray[i].elements.Length];
			
			for(int j = 0; j<catArray[i].elements.Length; j++)
			{
				bArray[j] = catArray[i].elements[j].unlockInProgress;
				
			}
			PlayerPrefsX.SetBoolArray("unlockingSpavacaBoolArrayByCat"+i.ToString(), bArray);
		}
	}
	
	void GetUnlockingElements()
	{
		// The list is rebuilt from scratch, so enabling the component again does not duplicate
		// pending entries.
		listForUnlocking.Clear();
		for(int i = 0; i<catArray.Length; i++)
		{
			bool[] niz = PlayerPrefsX.GetBoolArray("unlockingSpavacaBoolArrayByCat"+i.ToString(), false, catArray[i].elements.Length);
			for(int j = 0; j<catArray[i].elements.Length; j++)
			{
				catArray[i].elements[j].unlockInProgress = niz[j];

				if(catArray[i].elements[j].unlockInProgress)
				{
					// If the due-time string is missing, the current time is used as the default.
					// A stored value is read with Convert.ToInt64 and DateTime.FromBinary, which
					// reverses what SetCurrentElementUnlockingInProgress wrote.
					long temp = Convert.ToInt64(PlayerPrefs.GetString("unlockingSpavacaTimeC"+i.ToString()+"E"+j.ToString(), DateTime.Now.ToBinary().ToString()));
					DateTime odredjenoVreme = DateTime.FromBinary(temp);
					catArray[i].elements[j].timeOfUnlock = odredjenoVreme;

					// A due time already in the past completes the unlock right away, as a
					// purchase. A future due time goes back into listForUnlocking for Update to
					// watch.
					if(DateTime.Compare(odredjenoVreme,DateTime.Now)<0)
					{
						//proslo je za trenutak
						catArray[i].elements[j].bought = true;
						catArray[i].elements[j].unlockInProgress = false;
					}
					else
					{
						//nije proslo
						listForUnlocking.Add(new structForUnlocking(i,j,odredjenoVreme));
					}
				}
			}
		}
	}


	
	void PrintBoolArray(bool[] array)
	{
		string ispis = string.Empty;
		for(int i = 0; i < array.Length;i++)
		{
			ispis = ispis +" "+array[i].ToString();
		}
		// Writes the array to the console as a single line for debugging, with each value preceded
		// by a space.
		Debug.Log("array je : "+ispis);
	}

	void Update()
	{
		// Throttles the check to about once per second of game time, and only while some timed
		// unlock is pending.
		if(listForUnlocking.Count>0 && t<Time.time)
		{
			t = Time.time + 1.0f;
			CheckIfTimePassed();
		}
	}
	
	/// <summary>
	/// Despite its name, this is a class, not a struct. Each instance pairs a category index and an
	/// element index with the due time of that element's timed unlock.
	/// </summary>
	public class structForUnlocking
	{
		public int categoryIndex;
		public int elementIndex;
		public DateTime timeOfUnlock;
		
		public structForUnlocking(int catIndex, int elIndex, DateTime toUnlock)
		{
			categoryIndex = catIndex;
			elementIndex = elIndex;
			timeOfUnlock = toUnlock;
		}
	}
	
	void CheckIfTimePassed()
	{

		// Iterates backward so that RemoveAt does not shift an unvisited entry into the slot just
		// checked.
		for(int i = listForUnlocking.Count-1; i > -1; i--)
		{
			if(DateTime.Compare(listForUnlocking[i].timeOfUnlock,DateTime.Now)<0)
			{
				Debug.Log("proslo je odredjeno vreme u logic skripti");
				// A finished timer marks the element bought in memory. The change is persisted
				// only when SetOnEnd or SetBoughtElements next runs.
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
				listForUnlocking.RemoveAt(i);
			}
		}
	}

	public int GetUnlockNowPriceOfCurrentElement()
	{
		// Returns the configured unlockNowPrice of the current element, a fixed value that does
		// not shrink as the timer runs.
		return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockNowPrice;
	}

	public bool IsCurrentElementUnlockingAtTheMoment()
	{
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].unlockInProgress)
			return true;
		else return false;
	}

	public DateTime GetUnlockTimeOfCurrentElement()
	{
		if(IsCurrentElementUnlockingAtTheMoment())
		{
			return catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].timeOfUnlock;
		}
		// When no timer is running, the current time is returned, so the remaining time computed
		// from it is zero.
		return DateTime.Now;
	}

	public TimeSpan GetTotalUnlockTimeOfCurrentElement()
	{
		if(IsCurrentElementUnlockingAtTheMoment())
		{
			// Rebuilds the full configured duration rather than the time left. For example, 1, 30
			// and 0 give 01:30:00. When no unlock is running, the result is a zero span.
			TimeSpan razlika = new TimeSpan(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].hoursUntilUnlock, catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].minutesUntilUnlock, catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].secondsUntilUnlock);
			return razlika;
		}
		return new TimeSpan();
	}
	
	public void ImmediateUnlockOfCurrentElement()
	{
		// Completes only the entries that match the current element. If the element has no pending
		// entry, nothing changes and it stays unbought.
		for(int i =  listForUnlocking.Count-1; i > -1; i--)
		{
			if(getCurrentCategoryIndex()==listForUnlocking[i].categoryIndex && getCurrentElementIndex(getCurrentCategoryIndex())==listForUnlocking[i].elementIndex)
			{
				Debug.Log("kupljen unlock");
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].bought = true;
				catArray[listForUnlocking[i].categoryIndex].elements[listForUnlocking[i].elementIndex].unlockInProgress = false;
				listForUnlocking.RemoveAt(i);
			}
		}
	}

	void OnEnable()
	{
		GetNotSeenObj();
		// The order matters. GetUnlockingElements may set bought for timers that expired while the
		// game was closed, so it must run after GetBoughtElements, or the loaded arrays would
		// overwrite those purchases.
		GetBoughtElements();
		GetUnlockingElements();
		// Runs last, and persists its purchases at once through SetItemsUnlocked.
		CheckIfExternalGamesInstalled();
	}

	void CheckIfExternalGamesInstalled()
	{
		// When no object named "Komunikacija" is in the scene, the check is skipped and
		// install-game elements keep their loaded state.
		if(GameObject.Find("Komunikacija")!=null)
		{
			// The first entry of Konstante.paketiEksternihIgara unlocks InstallGame1 elements, and
			// the second unlocks InstallGame2 elements.
			if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[0]))
				SetItemsUnlocked(Konstante.DayType.InstallGame1);
			if(GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled(Konstante.paketiEksternihIgara[1]))
				SetItemsUnlocked(Konstante.DayType.InstallGame2);
		}
		else
		{

		}
	}

	public bool IsCurrentElementForInstallGame()
	{
		// Returns true only for an unbought element whose unlock type is InstallGame1 or
		// InstallGame2.
		if(catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex(getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame1 
		   || catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].tipOtklj == Konstante.DayType.InstallGame2)
		{
			if(!catArray[getCurrentCategoryIndex()].elements[getCurrentElementIndex( getCurrentCategoryIndex())].bought)
				return true;
		}
		
		return false;
	}

	public void SetOnEnd()
	{
		// Saves the seen, bought and timed-unlock flags, then flushes PlayerPrefs. It is the
		// write-side counterpart of OnEnable.
		SetNotSeenObj();
		SetBoughtElements();
		SetUnlockingElements();
		PlayerPrefs.Save();
	}

	public void SetActiveDataForCategory(int categoryIndex)
	{
		switch(categoryIndex)
		{
		case 0:			
			
			break;
		case 1:	
			
				
															
			break;

		case 2:	

			// Only category 2 is saved. Its current element becomes the saved choice and is also
			// made active through SetElement, and its colour index is stored. The other category
			// indices do nothing.
			PlayerPrefs.SetInt ("spavacaActive" + 2.ToString (), getCurrentElementIndex (2));
			SetElement (categoryIndex, getCurrentElementIndex (2));
			PlayerPrefs.SetInt ("colorActiveSpavacaC"+2.ToString()+"E"+getCurrentElementIndex (2).ToString (), getCurrentColorIndex(2,getCurrentElementIndex (2)));
			break;
		case 3:	

			
			break;

		case 4:	



			break;
		}
	}

	public void GetActiveData()
	{
		// Walks only the elements of category 2. Each colour index is loaded with the element's
		// defaultColorIndex as the fallback. setCurrentColorIndex also writes that value back to
		// PlayerPrefs.
		for(int j = 2, k=0; k<catArray[j].elements.Length; k++)
		{
			int defaultColorIndex = getDefaultColorIndex(j, k);
			setCurrentColorIndex (j, k, PlayerPrefs.GetInt("colorActiveSpavacaC"+j.ToString()+"E"+k.ToString(), defaultColorIndex));
			
			if(catArray[j].elements[k].colorable)
			{
				ColorElement(j, k, getCurrentColorIndex(j, k));
			}
		}
			
		
		// Re-applies the saved choice for category 2, or the active element when nothing is saved,
		// and then refreshes the main badge. Every element in category 2 must have its Zid objects
		// assigned.
		SetElement(2, PlayerPrefs.GetInt("spavacaActive2",getActiveElementIndex(2)));
		SetNewElementsBadgeMainInterface ();
	}

	void OnApplicationPause(bool paused)
	{
	}
	
	public void ChangeLanguage(string[] items, float[] size)
	{
		for(int i = 0; i < catArray.Length; i++)
		{
			for(int j = 0; j < catArray[i].elements.Length; j++)
			{
				// Both arrays are indexed by localizationIndex, so they must be long enough to
				// cover every index used by any element.
				catArray[i].elements[j].elementName = items[catArray[i].elements[j].localizationIndex];
				catArray [i].elements [j].localizationSize = size [catArray [i].elements [j].localizationIndex];
			}
		}
		
		
	}

	public void SetElementNames()
	{
		
	}


	public TypeOfDressElement ReturnGlobalType(int category)
	{
		// Category 0 maps to Lampe, 1 to Kreveti, 2 to ZidoviSpavaca and 3 to Posteljine. Any
		// other value, including negative ones, maps to SlikeSpavaca.
		if (category == 0)
			return TypeOfDressElement.Lampe;
		else if (category == 1)
			return TypeOfDressElement.Kreveti;
		else if (category == 2)
			return TypeOfDressElement.ZidoviSpavaca;
		else if (category == 3)
			return TypeOfDressElement.Posteljine;
		else
			return TypeOfDressElement.SlikeSpavaca;

	}

	public List<LevelElement> ReturnElementsOnLevel(int level)
	{
		List<LevelElement> lista = new List<LevelElement> ();

		for(int categoryIndex = 0;categoryIndex<catArray.Length;categoryIndex++)
		{
		
			for(int elementIndex = 0; elementIndex < catArray[categoryIndex].elements.Length;elementIndex++)
			{
				// Only category 2 is reported, and only elements whose gate equals the level
				// exactly. For example, level 6 lists the category-2 elements with unlockAtLvl 6.
				if(catArray[categoryIndex].elements[elementIndex].unlockAtLvl == level && categoryIndex==2)
				{
					LevelElement temp = new LevelElement();
					temp.level = level;
					temp.nameOfElementIndex = catArray[categoryIndex].elements[elementIndex].localizationIndex;
					temp.sizeOfName = catArray[categoryIndex].elements[elementIndex].localizationSize;
					temp.typeOfElement = ReturnGlobalType(categoryIndex);

					lista.Add(temp);
				}
			}
		}

		return lista;
	}
}
