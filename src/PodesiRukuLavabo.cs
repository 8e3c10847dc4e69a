/*
 * On enable, turns on all sink animations and moves the hand to the position paired with the first
 * sink that is active in the hierarchy. On disable, turns the animations off again.
 */
using UnityEngine;

public class PodesiRukuLavabo : MonoBehaviour
{
    public Vector3[] pozicije;
    public GameObject[] lavaboi;
    public GameObject[] lavaboiAnimacije;
    void OnEnable()
    {
        for(int i = 0; i < lavaboiAnimacije.Length; i++)
        {
            lavaboiAnimacije[i].SetActive(true);
        }


        // Pairs positions and sinks by index, so lavaboi needs at least as many entries as
        // pozicije. If no sink is active, the position does not change.
        for (int i = 0; i < pozicije.Length; i++)
        {
            if(lavaboi[i].activeInHierarchy)
            {
                transform.localPosition = pozicije[i];
                break;
            }
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < lavaboiAnimacije.Length; i++)
        {
            // Skips entries that are null or destroyed by the time the object is disabled.
            if(lavaboiAnimacije[i] != null)
            {
                lavaboiAnimacije[i].SetActive(false);
            }
        }
    }
}
