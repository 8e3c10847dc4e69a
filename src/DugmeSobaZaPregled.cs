/*
 * Colours a button background by whether a saved key exists for the current level, and repeats
 * this check every time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class DugmeSobaZaPregled : MonoBehaviour
{
    public Color aktivnoBoja;
    public Color neaktivnoBoja;
    public Image pozadinaDugmeta;
    void OnEnable()
    {
        SetujBojuDugmetaZaPregled();
    }

    public void SetujBojuDugmetaZaPregled()
    {
        if (!PlayerPrefs.HasKey("Ordinacija" + Konstante.level))
        {
            pozadinaDugmeta.color = neaktivnoBoja;
        }
        else
        {
            pozadinaDugmeta.color = aktivnoBoja;
        }
    }
}
