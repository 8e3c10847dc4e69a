/*
 * Adds and clears a level's pairs.
 */
using UnityEngine;

public class LevelsManagerUtil {

	/// <summary>Clears the pairs; the grid now has the current size.</summary>
	public static void RemoveLevelPairs(Level level, LevelsManager attrib){
		level.elementsPairs.Clear();
		attrib.previousNumberOfRows = attrib.numberOfRows;
		attrib.previousNumberOfCols = attrib.numberOfCols;
	}

	/// <summary>A new pair added to the level, in a random colour or white.</summary>
	public static Level.ElementsPair CreateNewPair(LevelsManager attrib, Level level, bool randomColor){
		Level.ElementsPair pair = new Level.ElementsPair();
		pair.color = randomColor ? new Color(Random.value, Random.value, Random.value) : Color.white;
		level.elementsPairs.Add(pair);
		return pair;
	}
}
