/*
 * Public hooks that ask the shared KontrolaZvuka.kontrolaZvuka to play one interface sound for a
 * coin and another when it is collected; both indexes are 9 unless changed in the Inspector.
 */
using UnityEngine;

public class zvukZaNovcice : MonoBehaviour {

    public int kojiZvuk = 9;
    public int kojiZvukPokupljen = 9;

    public void ZvukZaNovcic() 
    {
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(kojiZvuk);
    }

    public void ZvukZaNovcicPokupljen()
    {

        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(kojiZvukPokupljen);
    }
}
