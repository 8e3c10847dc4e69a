/*
 * When enabled, moves this object horizontally to the world x of the screen's left edge under
 * GlavnaKamera, keeping y and z. It then stores cetkica's position in a static field shared by all
 * instances.
 */
using UnityEngine;

public class zalepiLevoCasa : MonoBehaviour {

    public Camera GlavnaKamera;
    float xPoz;
    public static Vector3 pocPozCetkice;

    public Transform cetkica;
    void OnEnable()
    {
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0.0f, 0.0f, this.transform.position.z)).x;
        Debug.Log("***********************************");
        Debug.Log("xPoz je " + xPoz + " za objekat : "+gameObject.name);
        this.transform.position = new Vector3(xPoz, this.transform.position.y, this.transform.position.z);
        // Read after the move, so it records cetkica's position at this point.
        pocPozCetkice = cetkica.position;
    }
}
