/*
 * Once, in Start, moves the object's x to the world x of the screen's right edge as seen by
 * GlavnaKameran, keeping y and z.
 */
using UnityEngine;

public class zalepiDesno : MonoBehaviour
{
    public Camera GlavnaKameran;
    float xPoz;

    void Start()
    {
        xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }
}
