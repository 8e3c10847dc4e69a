/*
 * On each enable, sets the RectTransform's anchored x to -400 times width/height and keeps y. For
 * example, a 1920×1080 screen gives about -711.
 */
using UnityEngine;

public class ZalepiKanvas : MonoBehaviour {

	void OnEnable () {
        float odnosEkrana = (float)Screen.width / (float)Screen.height;
        Debug.Log("odnosEkrana: " + odnosEkrana);
        GetComponent<RectTransform>().anchoredPosition = new Vector2(-400 * odnosEkrana, GetComponent<RectTransform>().anchoredPosition.y);
    }
}
