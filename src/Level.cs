/*
 * A Draw Lines level: pairs of same-coloured elements on a grid of cells numbered row by row, each
 * with the path (cell indices from the first element to the second) that solves it, and the line
 * the player drew to join it (empty until joined).
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Level {

	public List<ElementsPair> elementsPairs = new List<ElementsPair>();

	[System.Serializable]
	public class Element {
		public int index;
	}

	[System.Serializable]
	public class ElementsPair {
		public Element firstElement = new Element();
		public Element secondElement = new Element();
		public List<int> helpPath = new List<int>();
		public List<int> drawnPath = new List<int>();
		public Color color;
	}
}
