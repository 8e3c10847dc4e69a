/*
 * Holds an empty enable handler, so enabling the object does nothing.
 */
using UnityEngine;

public class FidgetDugme : MonoBehaviour
{
    void OnEnable()
    {

    }
}
