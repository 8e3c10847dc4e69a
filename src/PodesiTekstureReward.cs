/*
 * Shows only the icon at index ikonica each time the object is enabled. An index outside the array
 * hides every icon.
 */
using UnityEngine;

public class PodesiTekstureReward : MonoBehaviour
{

    public Material mat11;
    public GameObject[] ikonice;
    public int ikonica;


    void OnEnable()
    {
        for (int i = 0; i < ikonice.Length; i++)
        {
            if (i == ikonica)
            {
                ikonice[i].SetActive(true);
            }
            else
            {
                ikonice[i].SetActive(false);
            }
        }

    }
}
