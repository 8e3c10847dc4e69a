/*
 * Fills a level grid with random element pairs until every cell is covered. It clears existing
 * pairs, adds random paths up to a chosen count or until none fits, then repeatedly moves pair
 * elements into empty cells that can be reached by a path. If the grid is still not full after a
 * bounded number of passes, generation starts over from the beginning.
 */
using UnityEngine;

public class RandomLevelGenerator
{

    public static void Generate(Level level, LevelsManager attrib)
    {
        

        int numberOfCells = attrib.numberOfRows * attrib.numberOfCols;
        // Integer Range excludes its maximum: for 25 cells, 25 / 3 gives 8 and floor(12.5 + 1)
        // gives 13, so 8 to 12 pairs.
        int numberOfPairs = UnityEngine.Random.Range(Mathf.FloorToInt(numberOfCells / 3), Mathf.FloorToInt(numberOfCells / 2f + 1));

        

        LevelsManagerUtil.RemoveLevelPairs(level, attrib);

        Level.ElementsPair elementsPair = null;

        for (int i = 0; i < numberOfPairs; i++)
        {
            GridUtil.RandomPath rp = GridUtil.GetRandomPath(level, attrib, numberOfCells);
            if (rp.path.Count > 0)
            {
                elementsPair = LevelsManagerUtil.CreateNewPair(attrib, level, true);

                elementsPair.firstElement.index = rp.firstIndex;
                elementsPair.secondElement.index = rp.secondIndex;

                elementsPair.helpPath = rp.path;
            }
            else
            {
                break;
            }
        }

        bool full = false;
        bool restart = false;

        int counter = 0;



        while (!full)
        {
            counter++;

            // Allows at most numberOfCells passes; one more sets restart and leaves the loop.
            if (counter > numberOfCells)
            {
                restart = true;
                break;
            }

            for (int cellIndex = 0; cellIndex < numberOfCells; cellIndex++)
            {
                if (!GridUtil.GridCellUsed(level.elementsPairs, cellIndex))
                {
                    GridUtil.ClosePair cp = GridUtil.GetClosePairElement(cellIndex, attrib, level.elementsPairs);

                    if (GridUtil.GetGridPath(GridUtil.FindPath(level.elementsPairs,
                        cp.element.index, cellIndex, numberOfCells, attrib.previousNumberOfRows, attrib.previousNumberOfCols), cp.element.index, cellIndex).Count > 0)
                    {
                        
                        GridUtil.ShiftToGridCell(cp, cellIndex, attrib);
                    }

                }
            }


            full = true;

            for (int i = 0; i < numberOfCells; i++)
            {
                if (!GridUtil.GridCellUsed(level.elementsPairs, i))
                {
                    full = false;
                    break;
                }
            }
        }


        if (restart)
        {
            // Starts over from clearing pairs, recursing until a single run fills the grid.
            Generate(level, attrib);
        }


    }

}
