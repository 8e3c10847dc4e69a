/*
 * Holds an empty enable handler, so enabling the object does nothing.
 */
using UnityEngine;

public class FreeShopDugme : MonoBehaviour
{
    void OnEnable()
    {

    }
}
