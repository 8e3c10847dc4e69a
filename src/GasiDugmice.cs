/*
 * Hides the linked button group while this object is active and shows it again when the object is
 * disabled.
 */
using UnityEngine;

public class GasiDugmice : MonoBehaviour
{
    public GameObject dugmici;
    void OnEnable()
    {
        dugmici.SetActive(false);
    }

    void OnDisable()
    {
        dugmici.SetActive(true);
    }
}
