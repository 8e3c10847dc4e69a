/*
 * The dialog about the reward of the album page shown; pageInfoNumber is the index of the page the
 * album shows (0-9).
 */
using UnityEngine;

public class PageInfoDialog : MonoBehaviour
{
	public static int pageInfoNumber;
}
