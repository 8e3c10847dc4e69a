/*
 * Both public methods play the same assigned AudioSource, restarting it if it is already playing.
 */
using UnityEngine;


public class zvukZaNovciceFidget : MonoBehaviour
{
    public AudioSource zvuk;

    public void ZvukZaNovcic() 
    {
        zvuk.Play();
    }

    public void ZvukZaNovcicPokupljen()
    {
        zvuk.Play();
    }
}
