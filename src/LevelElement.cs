/*
 * One item that unlocks at a level: the rooms, the dress-up, the fridge and the coloring stones list
 * theirs through ReturnElementsOnLevel, and ItemsControllScript shows them in the level-up drop.
 */
public class LevelElement
{
	public int level;
	/// <summary>Index of the item's name in the localization file (ImenaItema).</summary>
	public int nameOfElementIndex;
	/// <summary>Character size for that name.</summary>
	public float sizeOfName;
	public TypeOfDressElement typeOfElement;
}
