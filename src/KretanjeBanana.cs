/*
 * A shot that, after KreciSe gives it an angle in degrees, moves in that direction every physics
 * step. On its first trigger contact it stops and reports to the kontrolaMajmuni found on
 * "GamePlay". A "Granica" border hit counts as a miss; a "MajmunGore" or "MajmunDole" hit moves
 * missions and the hit streak forward. Both cases ask for the next shot and destroy the object.
 */
using UnityEngine;

public class KretanjeBanana : MonoBehaviour {
    bool kreni;
    float ugao;
    kontrolaEkrana upaliEkran;
    kontrolaMajmuni glavnaKontrola;
    float Speed = 10f;
    /// <summary>
    /// Static, so it is shared by every shot: the current hit streak, reset by a border miss when
    /// no bomb is active.
    /// </summary>
    static int brojPogodjenih;
	void Start () {
        if (GameObject.Find("EkraniMajmuni") != null)
        {
            upaliEkran = GameObject.Find("EkraniMajmuni").GetComponent<kontrolaEkrana>();
        }

        if (GameObject.Find("GamePlay") != null)
        {
            glavnaKontrola = GameObject.Find("GamePlay").GetComponent<kontrolaMajmuni>();
        }

        // Replaces the initial 10, so shots always move at 8 units per second.
        Speed = 8f;
	}
    public void KreciSe(float arg)
    {
        ugao = arg;
        kreni = true;
    }
    void FixedUpdate()
    {
        if (kreni)
        {
            // Converts degrees to radians. For ugao 90, cos is about 0 and sin is 1, so the shot
            // moves up at 8 units per second in its local axes.
            transform.Translate(Vector3.right * Speed * Mathf.Cos(0.017453292f * ugao) * Time.deltaTime);
            transform.Translate(Vector3.up * Speed * Mathf.Sin(0.017453292f * ugao) * Time.deltaTime);
        }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        // Cleared on any trigger, so a contact with an unmatched name leaves the shot stopped but
        // not destroyed.
        kreni = false;
        if (collider.gameObject.name.Contains("Granica"))
        {
            // With a bomb active, a border hit calls PogodjenaGranicaBombom instead of resetting
            // the streak and switching screens.
            if (kontrolaMajmuni.aktivnaBomba == false)
            {
                PromasenMajmun();
                UpaliEkran(1);
            }
            else
            {
                glavnaKontrola.PogodjenaGranicaBombom();
            }
            glavnaKontrola.ProveriKojiJeSledeciMetak();
            Destroy(gameObject);
        }
        else if (collider.gameObject.name.Contains("MajmunGore") || collider.gameObject.name.Contains("MajmunDole"))
        {



            /*Kada se skupi 50 banana u Catch the cake igri-misija*/
            if (MisijeGlavnaKontrola.kontrolaMisija != null)
            {
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission17_Catch_50_cakes_in_Catch_the_Cake_game, 1, 0);
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission49_Catch_100_cakes_in_a_row_in_Catch_the_Cake_game, 1, 0);
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission60_Catch_150_cakes_in_a_row_in_Catch_the_Cake_game, 1, 0);
            }
            /*Kada se skupi 30 banana u Catch the cake igri-misija*/
            brojPogodjenih++;
            // Equality means the 30-hit mission reports once per streak; hits 31 and up don't
            // report again until a miss resets the count.
            if (brojPogodjenih == 30)
            {
                if (MisijeGlavnaKontrola.kontrolaMisija != null)
                {
                    MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(MisijeGlavnaKontrola.imeZadatka.Mission7_Catch_30_cakes_in_a_row_in_Catch_the_Cake_game, 1, 0);
                }
            }

           
            // Bomb takes priority over shrinking: a bomb hit scores and opens screen 1, shrinking
            // calls SmanjiMajmuna, and otherwise it is a plain hit.
            if (kontrolaMajmuni.aktivnaBomba)
            {
                PogodjenMajmun(collider.gameObject.name.ToString());
                UpaliEkran(1);
            }
            else if (kontrolaMajmuni.aktivnoSmanjivanje)
            {
                SmanjiMajmuna(collider.gameObject.name.ToString());
            }
            else
            {
                PogodjenMajmun(collider.gameObject.name.ToString());
            }
            glavnaKontrola.ProveriKojiJeSledeciMetak();
            Destroy(gameObject);
        }
    }
    void SmanjiMajmuna(string arg)
    {
        glavnaKontrola.SmanjiMajmuna(arg);
    }
    void PogodjenMajmun(string arg)
    {
        glavnaKontrola.PogodjenMajmun(arg);
    }
    void PromasenMajmun()
    {
        brojPogodjenih = 0;
    }
    void UpaliEkran(int arg)
    {
        upaliEkran.UpaliNoviEkran(arg);
    }
}
