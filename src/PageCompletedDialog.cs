/*
 * The dialog shown when the last sticker of an album page is placed; pageCompleted is the index of
 * that page (0-9).
 */
using UnityEngine;

public class PageCompletedDialog : MonoBehaviour
{
	public static int pageCompleted;
}
