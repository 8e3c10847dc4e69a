/*
 * A Draw Lines grid's size. previousNumberOfRows/Cols are the size the level's pairs were laid out
 * on, which the paths are measured against until the pairs are cleared for the new size.
 */
[System.Serializable]
public class LevelsManager {

	public int numberOfRows = 5;
	public int numberOfCols = 5;
	public int previousNumberOfRows = 5;
	public int previousNumberOfCols = 5;
}
