/*
 * Enables every bathtub animation and places the hand at the position paired with the first active
 * bathtub. Disabling turns those animations off.
 */
using UnityEngine;

public class PodesiRukuZaKadu : MonoBehaviour
{
    public Vector3[] pozicije;
    public GameObject[] kade;
    public GameObject[] kadeAnimacije;


    void OnEnable()
    {
        for (int i = 0; i < kadeAnimacije.Length; i++)
        {
            kadeAnimacije[i].SetActive(true);
        }

        // The first active bathtub wins. If none is active, the hand stays where it was.
        for (int i = 0; i < pozicije.Length; i++)
        {
            if(kade[i].activeInHierarchy)
            {
                transform.localPosition = pozicije[i];
                break;
            }
        }
    }

    void OnDisable()
    {
        // Unlike the sink version, this does not check entries for null.
        for (int i = 0; i < kadeAnimacije.Length; i++)
        {
            kadeAnimacije[i].SetActive(false);
        }
    }
}
