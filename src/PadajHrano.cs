/*
 * Moves a spawned food object along a quadratic Bezier arc from where it starts to a randomised
 * point near y = -4, then destroys it. Start records the position and picks the target, and
 * Setuj_Bezijera sets the control point and a speed factor from the clone's name. Update advances
 * the curve parameter each frame until the object lands or falls below -4.
 */
using UnityEngine;

public class PadajHrano : MonoBehaviour {

	private float BezierTime;
	private float ControllX, ControllY;
    private float CurveX, CurveY;
    private float StartX, StartY, EndX, EndY;
    private Vector3 Pocetna;
    private float zPozicija, zoffset;

    private bool skace;
    private Transform tTrans;

    private Vector3 krajnja_pozicija;

    private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1f;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start () {
		tTrans = transform;
		Pocetna = transform.position;

        // Target x is 100 plus or minus 1, and target y lies between -3.94 and -3.85.
        krajnja_pozicija = new Vector3(100f + Random.Range(-1f, 1f), (-4f + Random.Range(0.06f, 0.15f)),0);

        Setuj_Bezijera();
    }

	private void Setuj_Bezijera() {
		BezierTime = 0;
		StartX = tTrans.position.x;
		StartY = tTrans.position.y;

        EndX = krajnja_pozicija.x;
        EndY = krajnja_pozicija.y;

        // The divisor is negative, so the control x lies between start and end, about 59 to 77
        // percent of the way toward the end.
        ControllX = 
		 StartX + (StartX - EndX)/Random.Range(-1.3f,-1.7f);
        // The control y sits above the start by two thirds of the drop, which makes the arc rise
        // first. Start y 2 and end y -3.9 give control y 5.93.
        ControllY = 
         StartY +(StartY - EndY)/1.5f;

        // A higher factor makes the arc finish sooner: 1.4 reaches t = 1 in about 0.71 s, 2.0 in
        // 0.5 s, and unmatched names keep 1 for 1 s.
        if (tTrans.name == "Hrana0(Clone)" || tTrans.name == "Hrana1(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
        }
        else if (tTrans.name == "Hrana2(Clone)" || tTrans.name == "Hrana3(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
        }
        else if (tTrans.name == "Hrana4(Clone)" || tTrans.name == "Hrana5(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
        }
        else if (tTrans.name == "Hrana6(Clone)" || tTrans.name == "Hrana7(Clone)")
        {
            normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2.0f;
        }

        skace = true;
    }


	// Update is called once per frame
	void Update () {
		
		
		if (skace)  {
			
			BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime;
			// Standard quadratic Bezier: (1-t)²·start + 2t(1-t)·control + t²·end. It is not
			// clamped, so past t = 1 the object keeps moving beyond the end point.
			CurveX = (1-BezierTime) * (1-BezierTime)* StartX + 
					 2*BezierTime * (1-BezierTime)*ControllX + 
						BezierTime * BezierTime *EndX;
			
			CurveY = (1-BezierTime) * (1-BezierTime)* StartY + 
					 2*BezierTime * (1-BezierTime)*ControllY + 
					 BezierTime * BezierTime *EndY;
			
			// z is fixed to zPozicija, which is never assigned here and so stays 0.
			tTrans.position = new Vector3(CurveX, CurveY, zPozicija);
		
            //ako je pao u px u koji treba ili pao van px koja je random najnizi ili u medjuvremenu isao ispod -4 to je moralo da se odradi jel hrana nemoze ispasti ispod px , bez ovog bi trajalo 4 sekunde
            if ((Mathf.Abs(transform.position.x - krajnja_pozicija.x) < 0.15f) && (Mathf.Abs(transform.position.y - krajnja_pozicija.y) < 0.15f) || (transform.position.y<-4) )
            {
					
				skace = false;
				transform.position = krajnja_pozicija;
                gameObject.SetActive(false);
                Destroy(gameObject);
            } 
		}
	}
}
