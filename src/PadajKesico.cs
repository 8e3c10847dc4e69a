/*
 * Moves its object along a randomly shaped quadratic Bezier arc, from where it stands at Start to
 * a random point near y = -4, then destroys it. Start picks the end point and calls Setuj_Bezijera
 * to build the curve. Update advances along the curve each frame until the object arrives.
 */
using UnityEngine;

public class PadajKesico : MonoBehaviour
{

    float BezierTime;
    float ControllX;
    float ControllY;

    float CurveX;
    float CurveY;
    float StartX;
    float StartY;
    float EndX;
    float EndY;

    Vector3 Pocetna;

    float zPozicija;
    float zoffset;

    private bool skace;

    Transform tTrans;

    Vector3 krajnja_pozicija;

    float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;

    void Start()
    {
        tTrans = transform;
        Pocetna = transform.position;

        // End x falls in [1, 3) and end y lies between -3.94 and -3.85, so every target sits above
        // the y < -4 cutoff used in Update.
        krajnja_pozicija = new Vector3(Random.Range(1f,3f), -4f + Random.Range(0.06f, 0.15f), 0f);
       
        Setuj_Bezijera();
    }

    void Setuj_Bezijera()
    {
        BezierTime = 0f;
        StartX = tTrans.position.x;
        StartY = tTrans.position.y;

        EndX = krajnja_pozicija.x;
        EndY = krajnja_pozicija.y;

        // The divisor is negative, so the control point moves toward the end; with StartX 0, EndX
        // 2 and divisor -1.5 it lands at 1.33.
        ControllX = StartX + (StartX - EndX) / Random.Range(-1.3f,-1.7f);
        // With StartY 2 and EndY -3.9 this gives 5.93, above the start, so the path rises before
        // it falls.
        ControllY = StartY + (StartY - EndY) / 1.5f;


        // Speed depends on the exact clone name, and any other name keeps 1; the trip takes about
        // 1/factor seconds, so 0.5 s for Kesica3.
        if (tTrans.name == "Kesica1(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
        }
        else if(tTrans.name == "Kesica2(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
        }
        else if(tTrans.name == "Kesica3(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
        }

        skace = true;
    }

    void Update()
    {
        if (skace == true)
        {
            BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;
            // This is the nested (de Casteljau) form of the quadratic Bezier through start,
            // control and end at time BezierTime.
            CurveX = ((1 - BezierTime) * ((1 - BezierTime) * StartX + BezierTime * ControllX) + BezierTime * ((1 - BezierTime) * ControllX + BezierTime * EndX));
            CurveY = ((1 - BezierTime) * ((1 - BezierTime) * StartY + BezierTime * ControllY) + BezierTime * ((1 - BezierTime) * ControllY + BezierTime * EndY));
            tTrans.position = new Vector3(CurveX, CurveY, zPozicija);

            // BezierTime is never clamped, so if a frame steps over the 0.15 window the curve
            // continues past t = 1 and the y < -4 test ends the fall.
            if ((Mathf.Abs(transform.position.x - krajnja_pozicija.x)<0.15f && Mathf.Abs(transform.position.y - krajnja_pozicija.y) < 0.15f) || transform.position.y < -4f)
            {
                skace = false;
                transform.position = krajnja_pozicija;

                gameObject.SetActive(false);
                Destroy(gameObject);
            }
        }
    }
}
