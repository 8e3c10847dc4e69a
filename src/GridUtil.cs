/*
 * Grid work for Draw Lines levels. Cells are numbered row by row; a path moves between cells that
 * share a side and only over cells no pair uses.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridUtil {

	public class RandomPath {
		public List<int> path = new List<int>();
		public int firstIndex, secondIndex;
	}

	/// <summary>The pair element an empty cell is to be joined to, and the pairs around it.</summary>
	public class ClosePair {
		public Level.ElementsPair pair;
		public Level.Element element;
		public List<Level.ElementsPair> pairs;
	}

	public static bool GridCellUsed(List<Level.ElementsPair> pairs, int cell){
		foreach(Level.ElementsPair p in pairs){
			if(p.firstElement.index == cell || p.secondElement.index == cell || p.helpPath.Contains(cell)){
				return true;
			}
		}
		return false;
	}

	/// <summary>Whether a pair's element or drawn line is on the cell.</summary>
	public static bool CellDrawn(List<Level.ElementsPair> pairs, int cell){
		foreach(Level.ElementsPair p in pairs){
			if(p.firstElement.index == cell || p.secondElement.index == cell || p.drawnPath.Contains(cell)){
				return true;
			}
		}
		return false;
	}

	public static bool Neighbours(int a, int b, int rows, int cols){
		return Susedi(a, rows, cols).Contains(b);
	}

	static List<int> Susedi(int cell, int rows, int cols){
		List<int> s = new List<int>();
		if(cell / cols > 0) s.Add(cell - cols);
		if(cell / cols < rows - 1) s.Add(cell + cols);
		if(cell % cols > 0) s.Add(cell - 1);
		if(cell % cols < cols - 1) s.Add(cell + 1);
		return s;
	}

	/// <summary>
	/// A random walk of at least 3 empty cells from a random empty cell; an empty path when no
	/// empty cell has room for one.
	/// </summary>
	public static RandomPath GetRandomPath(Level level, LevelsManager attrib, int numberOfCells){
		RandomPath rp = new RandomPath();
		List<int> slobodne = new List<int>();
		for(int i = 0; i < numberOfCells; i++){
			if(!GridCellUsed(level.elementsPairs, i)) slobodne.Add(i);
		}
		int duzina = Random.Range(3, Mathf.Max(4, numberOfCells / 3));
		while(slobodne.Count > 0){
			List<int> put = new List<int> { slobodne[Random.Range(0, slobodne.Count)] };
			slobodne.Remove(put[0]);
			while(put.Count < duzina){
				List<int> dalje = Susedi(put[put.Count - 1], attrib.previousNumberOfRows, attrib.previousNumberOfCols).FindAll(s => !put.Contains(s) && !GridCellUsed(level.elementsPairs, s));
				if(dalje.Count == 0) break;
				put.Add(dalje[Random.Range(0, dalje.Count)]);
			}
			if(put.Count >= 3){
				rp.path = put;
				rp.firstIndex = put[0];
				rp.secondIndex = put[put.Count - 1];
				break;
			}
		}
		return rp;
	}

	/// <summary>Breadth-first search from cell from over empty cells: each reached cell's previous cell, -1 where not reached.</summary>
	public static int[] FindPath(List<Level.ElementsPair> pairs, int from, int to, int numberOfCells, int rows, int cols){
		int[] prethodna = new int[numberOfCells];
		for(int i = 0; i < numberOfCells; i++) prethodna[i] = -1;
		prethodna[from] = from;
		Queue<int> red = new Queue<int>();
		red.Enqueue(from);
		while(red.Count > 0 && prethodna[to] == -1){
			int c = red.Dequeue();
			foreach(int s in Susedi(c, rows, cols)){
				if(prethodna[s] == -1 && !GridCellUsed(pairs, s)){
					prethodna[s] = c;
					red.Enqueue(s);
				}
			}
		}
		return prethodna;
	}

	/// <summary>The cells from from to to that FindPath found, both included; empty when to was not reached.</summary>
	public static List<int> GetGridPath(int[] prethodna, int from, int to){
		List<int> put = new List<int>();
		if(prethodna[to] == -1) return put;
		for(int c = to; c != from; c = prethodna[c]) put.Insert(0, c);
		put.Insert(0, from);
		return put;
	}

	/// <summary>
	/// The pair element nearest to the empty cell among those that can reach it, or the nearest of
	/// all when none can.
	/// </summary>
	public static ClosePair GetClosePairElement(int cellIndex, LevelsManager attrib, List<Level.ElementsPair> pairs){
		int rows = attrib.previousNumberOfRows, cols = attrib.previousNumberOfCols;
		ClosePair naj = null;
		int najDaljina = int.MaxValue;
		bool najDostupan = false;
		foreach(Level.ElementsPair p in pairs){
			foreach(Level.Element e in new[] { p.firstElement, p.secondElement }){
				int daljina = Mathf.Abs(e.index / cols - cellIndex / cols) + Mathf.Abs(e.index % cols - cellIndex % cols);
				bool dostupan = FindPath(pairs, e.index, cellIndex, rows * cols, rows, cols)[cellIndex] != -1;
				if((dostupan && !najDostupan) || (dostupan == najDostupan && daljina < najDaljina)){
					naj = new ClosePair { pair = p, element = e, pairs = pairs };
					najDaljina = daljina;
					najDostupan = dostupan;
				}
			}
		}
		return naj;
	}

	/// <summary>Moves the element to the cell, its pair's path growing over the cells between.</summary>
	public static void ShiftToGridCell(ClosePair cp, int cellIndex, LevelsManager attrib){
		int rows = attrib.previousNumberOfRows, cols = attrib.previousNumberOfCols;
		List<int> put = GetGridPath(FindPath(cp.pairs, cp.element.index, cellIndex, rows * cols, rows, cols), cp.element.index, cellIndex);
		put.RemoveAt(0);
		if(cp.element == cp.pair.secondElement){
			cp.pair.helpPath.AddRange(put);
		}
		else {
			put.Reverse();
			cp.pair.helpPath.InsertRange(0, put);
		}
		cp.element.index = cellIndex;
	}
}
