/*
 * Sets the renderer's sorting layer and order: Start uses sortingOrder plus one, while RefreshText
 * uses sortingOrder unchanged, so a refresh draws it one step lower.
 */
using UnityEngine;

public class TextLayer1 : MonoBehaviour
{

    public int sortingOrder;
    public string NazivLayera = "Default";

    void Start ()
    {

        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder + 1;

    }

    public void RefreshText()
    {
        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder ;
    }

}
