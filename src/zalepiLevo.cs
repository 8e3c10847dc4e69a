/*
 * Once, in Start, moves the object's x to the world x of the screen's left edge as seen by
 * GlavnaKamera, keeping y and z.
 */
using UnityEngine;

public class zalepiLevo : MonoBehaviour
{
    public Camera GlavnaKamera;
    float xPoz;

    void Start()
    {
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }
}
