/*
 * Places the active children of this object in a three-column grid. It also switches on one
 * background variant per child, using listBckg.
 */
using System.Collections.Generic;
using UnityEngine;

public class StickersMultiplesLayout : MonoBehaviour
{
	private bool bckArranged;

	private List<int> listBckg = new List<int>
	{
		0, 1, 2, 1, 2, 0, 2, 0, 1, 1,
		0, 2, 0, 2, 1, 2, 1, 0, 0, 1,
		2, 1, 2, 0, 2, 0, 1, 1, 0, 2,
		0, 2, 1, 2, 1, 0, 0, 1, 2, 1,
		2, 0, 2, 0, 1, 1, 0, 2, 0, 2,
		1, 2, 1, 0, 0, 1, 2, 1, 2, 0,
		2, 0, 1, 1, 0, 2, 0, 2, 1, 2,
		1, 0, 0, 1, 2, 1, 2, 0, 2, 0,
		1, 1, 0, 2, 0, 2, 1, 2, 1, 0,
		0, 1, 2, 1, 2, 0, 2, 0, 1, 1,
		0, 2, 0, 2, 1, 2, 1, 0, 0, 1,
		2, 1, 2, 0, 2, 0, 1, 1, 0, 2,
		0, 2, 1, 2, 1, 0, 0, 1, 2, 1,
		2, 0, 2, 0, 1, 1, 0, 2, 0, 2,
		1, 2, 1, 0, 0, 1, 2, 1, 2, 0,
		2, 0, 1, 1, 0, 2, 0, 2, 1, 2,
		1, 0, 0, 1, 2, 1, 2, 0, 2, 0,
		1, 1, 0, 2, 0, 2, 1, 2, 1, 0,
		0, 1, 2, 1, 2, 0, 2, 0, 1, 1,
		0, 2, 0, 2, 1, 2, 1, 0
	};

	/// <summary>
	/// Replaces the background list with the caller's list and re-runs the layout.
	/// </summary>
	public void SetListBckg(List<int> listt)
	{
		listBckg.Clear();
		listBckg = listt;
		Arrange();
	}

	public void Arrange()
	{
		// Column spacing is 1.675 when the aspect ratio is zero or one of the four listed values,
		// and 2 otherwise.
		float num = 2f;
		if (StickersMain.myAspectRatio != 0)
		{
			if (StickersMain.myAspectRatio == StickersMain.AspecRatio._9_15)
			{
				num = 1.675f;
			}
			else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_16)
			{
				num = 1.675f;
			}
			else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_15)
			{
				num = 1.675f;
			}
			else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._3_4)
			{
				num = 1.675f;
			}
		}
		else
		{
			num = 1.675f;
		}
		float x = -1.675f;
		float num2 = 2.97f;
		float num3 = 2.17f;
		int num4 = 0;
		for (int i = 0; i < base.transform.childCount; i++)
		{
			if (!base.transform.GetChild(i).gameObject.activeInHierarchy)
			{
				continue;
			}
			x = -1.675f;
			num2 = 2.97f;
			// The list is indexed by child index, not by grid position, so it must be at least as
			// long as the child count.
			int num5 = listBckg[i];
			for (int j = 0; j < base.transform.GetChild(i).GetChild(2).childCount; j++)
			{
				if (j == num5)
				{
					// Each child's third child holds the background variants, and only the one at
					// the list value is shown.
					base.transform.GetChild(i).GetChild(2).GetChild(j).gameObject.SetActive(value: true);
				}
				else
				{
					base.transform.GetChild(i).GetChild(2).GetChild(j).gameObject.SetActive(value: false);
				}
			}
			// Active item n goes to column n % 3 and row n / 3. For example, n = 4 lands at x = 0,
			// y = 2.97 - 2.17 = 0.8.
			switch (num4 % 3)
			{
			case 1:
				x += num;
				break;
			case 2:
				x += 2f * num;
				break;
			}
			num2 -= (float)(num4 / 3) * num3;
			base.transform.GetChild(i).localPosition = new Vector3(x, num2, 0f);
			num4++;
		}
	}
}
