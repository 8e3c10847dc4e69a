/*
 * Holds only an empty Start and changes nothing when attached.
 */
using UnityEngine;

public class SrediTekstureSminkanje : MonoBehaviour {
    
    // Use this for initialization
    void Start () {
    }
}
