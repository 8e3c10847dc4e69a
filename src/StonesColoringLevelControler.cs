/*
 * Holds inspector-edited categories of unlockable elements and reports what unlocks at a given
 * level. ReturnElementsOnLevel scans every category's elements for an exact unlockAtLvl match. For
 * each match it copies the localization index and size plus the category's type into a
 * LevelElement.
 */
using UnityEngine;
using System.Collections.Generic;
using Malee;

public class StonesColoringLevelControler : MonoBehaviour 
{
	[Space(10)]
	public Category[] catArray;


	public List<LevelElement> ReturnElementsOnLevel( int level )
	{
		List<LevelElement> elementsUnderLevel = new List<LevelElement>();

		for(int i = 0; i < catArray.Length; i++ )
		{
			for(int j = 0; j < catArray[i].elements.Length; j++ )
			{
				if(catArray[i].elements[j].unlockAtLvl == level)
				{
					LevelElement singleElement = new LevelElement();
					singleElement.level = level;
					singleElement.nameOfElementIndex = catArray[i].elements[j].localizationIndex;
					singleElement.sizeOfName = catArray[i].elements[j].localizationSize;
					singleElement.typeOfElement = catArray[i].tipOtklj;
					elementsUnderLevel.Add(singleElement);
				}
			}
		}

		// A GameStones entry is appended for every level, so the returned list is never empty,
		// even when no element matches.
		LevelElement levelElement = new LevelElement();
		levelElement.level = level;
		levelElement.nameOfElementIndex = 128;
		levelElement.sizeOfName = 1;
		levelElement.typeOfElement = TypeOfDressElement.GameStones;
		elementsUnderLevel.Add(levelElement);

		return elementsUnderLevel;
	}
	
	[System.Serializable]
    public class ElementList : ReorderableArray<Element> {}
    
    [System.Serializable] 
    public class Element
    {
    	public string elementName;
    	public int unlockAtLvl;
		public int localizationIndex;
		/// <summary>
		/// localizationSize defaults to 1, and a category's type defaults to ColoringBooks unless
		/// changed in the inspector.
		/// </summary>
		public float localizationSize = 1;
    }

	[System.Serializable]
	public class Category
	{
		public string categoryName;
		[Reorderable]
        public ElementList elements;
		public TypeOfDressElement tipOtklj = TypeOfDressElement.ColoringBooks;
	}
	

}
