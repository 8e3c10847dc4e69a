/*
 * A serializable pair of square types, the block and the obstacle.
 */
using UnityEngine;

[System.Serializable]
public class SquareBlocks
{
	public SquareTypes block;
	public SquareTypes obstacle;
}
