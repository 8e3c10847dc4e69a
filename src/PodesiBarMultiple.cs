/*
 * Shows progress toward five duplicates as a filled bar with a marker at its right end, or as a
 * completed loader once five is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiBarMultiple : MonoBehaviour
{
    public GameObject loaderAktivan;
    public GameObject loaderIspunjen;
    public Image progressScale;
    public Transform progressDesno;
    public Text numberOfDuplicatesText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// A value of 5 or more switches to the full loader. Values 1 to 4 set the fill to (progress -
    /// 1) × 0.25 and move the marker along, so 3 gives 0.5 at x -10.45. Zero or a negative value
    /// keeps the previous fill and position.
    /// </summary>
    public void PodesiProgress(int progress) {
        if (progress >= 5)
        {
            loaderIspunjen.SetActive(true);
            loaderAktivan.SetActive(false);
        }
        else
        {
            loaderIspunjen.SetActive(false);
            loaderAktivan.SetActive(true);
            if (progress == 1)
            {
                progressDesno.localPosition = new Vector3(-24.606f, -3.5f, 0);
                progressScale.fillAmount = 0f;
            }
            else if (progress == 2)
            {
                progressDesno.localPosition = new Vector3(-17.517f, -3.5f, 0);
                progressScale.fillAmount = 0.25f;
            }
            else if (progress == 3)
            {
                progressDesno.localPosition = new Vector3(-10.45f, -3.5f, 0);
                progressScale.fillAmount = 0.5f;
            }
            else if (progress == 4)
            {
                progressScale.fillAmount = 0.75f;
                progressDesno.localPosition = new Vector3(-3.323f, -3.5f, 0);
            }
        }
        // Written for every value without clamping, so 7 shows "7 / 5".
        numberOfDuplicatesText.text = progress + " / " + "5";
    }
}
