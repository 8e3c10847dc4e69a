/*
 * Shows exactly one child of this object at Start: a random one when randomizer is set, otherwise
 * the child at activeNumber.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickersMultiplesBckgrounds : MonoBehaviour
{
	public int activeNumber;

	public static int bckVarCounter;

	public static int bckVarPrev = -1;

	public bool randomizer = true;

	private List<int> listt = new List<int> { 0, 1, 2 };

	private void Start()
	{
		if (randomizer)
		{
			// The integer Random.Range excludes its upper bound, so any child can be chosen.
			int index = Random.Range(0, base.transform.childCount);
			for (int i = 0; i < base.transform.childCount; i++)
			{
				if (i == index)
				{
					base.transform.GetChild(i).gameObject.SetActive(value: true);
				}
				else
				{
					base.transform.GetChild(i).gameObject.SetActive(value: false);
				}
			}
			return;
		}
		// If activeNumber matches no child index, all children end up hidden.
		int index2 = activeNumber;
		for (int j = 0; j < base.transform.childCount; j++)
		{
			if (j == index2)
			{
				base.transform.GetChild(j).gameObject.SetActive(value: true);
			}
			else
			{
				base.transform.GetChild(j).gameObject.SetActive(value: false);
			}
		}
	}
}
