/*
 * Snaps a vertical ScrollRect to evenly spaced stops 75 units apart and turns the chosen stop into
 * a year. Start builds the stop table and places the content at stop 21. Dragging cancels any
 * snap. Ending a drag waits for the scroll to slow, then picks the nearest stop, and Update eases
 * the content toward it. The arrow methods move the target by one, first re-finding the nearest
 * stop if the list is still moving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SnapujSlider : MonoBehaviour
{

    float[] pozicijeSlidera;
    public ScrollRect scrollRect;
    bool pomerajSeKaPoziciji;

    public int brojPozicija = 81;
    float velicinaJednog = 75f;

    /// <summary>
    /// Target stop; VratiTrenutnoGodishte returns 2017 minus it, so the starting stop 21 gives
    /// 1996.
    /// </summary>
    int indexNajblizeg = 21; 


	// Use this for initialization
	void Start () {

        if(scrollRect == null)
        {
            scrollRect = GetComponent<ScrollRect>();
        }

        pozicijeSlidera = new float[brojPozicija];
		for(int i = 0; i < brojPozicija; i++)
        {
            pozicijeSlidera[i] = (i * velicinaJednog);
        }

        scrollRect.content.localPosition = new Vector3(0, pozicijeSlidera[21], 0);
    }
	 
	// Update is called once per frame
	void Update () {
		if(pomerajSeKaPoziciji)
        {
            // Covers 20% of the remaining distance each frame and stops once within 0.01 units.
            scrollRect.content.localPosition = Vector3.Lerp(scrollRect.content.localPosition, new Vector3(0, pozicijeSlidera[indexNajblizeg], 0), 0.2f);

            if (Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[indexNajblizeg]) < 0.01f)
            {
                pomerajSeKaPoziciji = false;
            }
        }
	}

    public void PoceoDrag()
    {
        pomerajSeKaPoziciji = false;
        StopCoroutine("ZavrshiAnimaciju");
    }

    public void ZavrshioDrag()
    {
        StartCoroutine("ZavrshiAnimaciju");
    }

    IEnumerator ZavrshiAnimaciju()
    {
        // Checks every two frames until vertical speed is 30 or less, then cancels the remaining
        // velocity.
        while(Mathf.Abs(scrollRect.velocity.y) > 30f)
        {
            yield return null;

            yield return null;
        }

        scrollRect.velocity = Vector2.zero;

        indexNajblizeg = 0;
        float razlikaNajblizeg = 75f;
        // Considers only stops 1 through brojPozicija-2 lying within 75 units; if none qualifies
        // the target falls back to 0. For example, y = 160 is 10 from stop 2 at 150, so the target
        // becomes 2.
        for (int i = 1; i < brojPozicija - 1; i++)
        {
            float trenutnaRazlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);
            if (trenutnaRazlika < razlikaNajblizeg)
            {
                razlikaNajblizeg = trenutnaRazlika;
                indexNajblizeg = i;
            }
        }

        Debug.Log("krece se ka: " + indexNajblizeg);
        pomerajSeKaPoziciji = true;
    }

    public int VratiTrenutnoGodishte()
    {
        return (2017 - indexNajblizeg);
    }

    public void KlikStrelicaGore()
    {
        if (Mathf.Abs(scrollRect.velocity.y) > 0)
        {
            pomerajSeKaPoziciji = false;
            StopCoroutine("ZavrshiAnimaciju");

            indexNajblizeg = 0;
            float razlikaNajblizeg = 75f;
            for (int i = 1; i < brojPozicija - 1; i++)
            {
                float trenutnaRazlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);
                if (trenutnaRazlika < razlikaNajblizeg)
                {
                    razlikaNajblizeg = trenutnaRazlika;
                    indexNajblizeg = i;
                }
            }
        }
            if (indexNajblizeg > 0)
            {
                indexNajblizeg--;
                pomerajSeKaPoziciji = true;
            }

    }

    public void KlikStrelicaDole()
    {
        if (Mathf.Abs(scrollRect.velocity.y) > 0)
        {
            pomerajSeKaPoziciji = false;
            StopCoroutine("ZavrshiAnimaciju");

            indexNajblizeg = 0;
            float razlikaNajblizeg = 75f;
            for (int i = 1; i < brojPozicija - 1; i++)
            {
                float trenutnaRazlika = Mathf.Abs(scrollRect.content.localPosition.y - pozicijeSlidera[i]);
                if (trenutnaRazlika < razlikaNajblizeg)
                {
                    razlikaNajblizeg = trenutnaRazlika;
                    indexNajblizeg = i;
                }
            }
        }
        // Raises the target by one, never past 78.
        if (indexNajblizeg < 77)
        {
            indexNajblizeg++;
            pomerajSeKaPoziciji = true;
        }

    }
}
