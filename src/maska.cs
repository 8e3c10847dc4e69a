/*
 * On start, puts this object's renderer on the sorting layer and order set in the inspector.
 */
using UnityEngine;

public class maska : MonoBehaviour
{
    public string imeLayera;
    public int no_sortingLayer;
    // Use this for initialization
    void Start()
    {

        GetComponent<Renderer>().sortingLayerName = imeLayera;
        GetComponent<Renderer>().sortingOrder = no_sortingLayer;

    }

}
