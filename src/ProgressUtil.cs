/*
 * Progress-bar calls that do nothing; the cancel check always returns false, so callers never see
 * a cancel.
 */
using UnityEngine;

public class ProgressUtil {

	public static void DisplayProgressBar(float progress, string title, string info)
    {
    }
    public static bool DisplayCancableProgressBar(float progress, string title, string info)
    {
        return false;
    }
    public static void HideProgressBar()
    {
    }
}
