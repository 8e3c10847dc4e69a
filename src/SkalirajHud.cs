/*
 * On enable it pins HUD anchors to the left and right screen edges in world space and scales the
 * pause and left-side objects by the screen's aspect ratio. Start runs Podesi, which only waits
 * one second.
 */
using UnityEngine;
using System.Collections;

public class SkalirajHud : MonoBehaviour
{
    public GameObject PauzaSkale;
    public GameObject PointsSkale;
    public GameObject CoinsSkale;
    public Camera GlavnaKamera;
    public GameObject ZalepiLevoCoins;
    public GameObject ZalepiLevoScore;
    public GameObject ZalepiDesno;
    float xPozDesno;
    float xPozLevo;
    float pocPozY;
    void OnEnable()
    {
        // Only x of the right screen edge is used; y and z keep their current values.
        xPozDesno = GlavnaKamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        ZalepiDesno.transform.position = new Vector3(xPozDesno, ZalepiDesno.transform.position.y, ZalepiDesno.transform.position.z);

        xPozLevo = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        ZalepiLevoCoins.transform.position = new Vector3(xPozLevo, ZalepiLevoCoins.transform.position.y, ZalepiLevoCoins.transform.position.z);
        ZalepiLevoScore.transform.position = new Vector3(xPozLevo, ZalepiLevoScore.transform.position.y, ZalepiLevoScore.transform.position.z);

            float aspektRatio = (float)Screen.width / (float)Screen.height;
            // Aspect ratio times 4/3: 16:9 gives 1.778 × 1.333 ≈ 2.37, and 4:3 gives about 1.78. Z
            // scale stays 1.
            float skala = aspektRatio * 1.3333334f;
            PauzaSkale.transform.localScale = new Vector3(skala, skala, 1);
            ZalepiLevoCoins.transform.localScale = new Vector3(skala, skala, 1);
            ZalepiLevoScore.transform.localScale = new Vector3(skala, skala, 1);
        
        
    }

    IEnumerator Podesi()
	{
        yield return new WaitForSeconds(1);
    }
	void Start ()
    {
        StartCoroutine("Podesi");
    }
}
