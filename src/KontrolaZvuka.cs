/*
 * Keeps a table of sound entries, each an AudioSource with flags, and plays, stops, delays or
 * fades them by index through a static instance set by Awake or InicijalizujZvuke. Playing an
 * entry first stops either every entry or one named entry, as its flags say, then calls Play on
 * its source. A delayed play runs as a coroutine held in cor1. A fade-out runs as a coroutine held
 * in cor2, together with the index it fades, so PustiLoop can cancel that fade and restore full
 * volume when the same index is looped again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class KontrolaZvuka : MonoBehaviour
{
    /// <summary>
    /// Static handle other scripts use; when preskociInicijalizaciju is set, Awake leaves it alone
    /// and it is assigned only once InicijalizujZvuke is called.
    /// </summary>
    public static KontrolaZvuka kontrolaZvuka;
    public bool preskociInicijalizaciju;

    private Coroutine cor1;
    private Coroutine cor2;

    /// <summary>
    /// Index last passed to FadeOutZvuk; -1 until then, which matches no array index.
    /// </summary>
    private int zadnjiZvukZaFadeOut = -1;

    public Zvuci[] sviZvuci;

    /// <summary>
    /// One sound entry: the source to play, and whether playing it first stops all entries or only
    /// the entry at kojiZvukZaustaviti; zaustaviOstaleZvuke wins when both flags are set.
    /// </summary>
    [Serializable]
    public class Zvuci
    {
        public string ime_animacije;
        public AudioSource clip;
        public bool zaustaviOstaleZvuke;
        public bool zaustaviJedanZvuk;
        public int kojiZvukZaustaviti;
        public bool zvukZaAnimaciju;
    }

    public void OdMutirajZvuk(int zvuk)
    {
        
    }

    public void MutirajZvuk(int zvuk)
    {
        
    }
    
    public void InicijalizujZvuke()
    {
        kontrolaZvuka = this;
    }

    void Awake()
    {
        if (!preskociInicijalizaciju)
        {
            kontrolaZvuka = this;
        }
    }

    /// <summary>
    /// Same as PustiZvuk, except that a null slot in the array is skipped; an index outside the
    /// array still throws.
    /// </summary>
    public void PustiZvukInterface(int zvuk)
    {
        if (sviZvuci[zvuk] != null)
        {
            if (sviZvuci[zvuk].zaustaviOstaleZvuke)
            {
                ZaustaviSveZvuke();
            }
            else if (sviZvuci[zvuk].zaustaviJedanZvuk)
            {
                ZaustaviJedanZvuk(sviZvuci[zvuk].kojiZvukZaustaviti);
            }

            if (sviZvuci[zvuk].clip != null)
            {
                sviZvuci[zvuk].clip.Play();
            }
        }
    }

    public void PustiZvuk(int zvuk)
    {
        // Stopping happens before Play, so an entry that stops all sounds also stops its own
        // source and then restarts it from the beginning.
        if (sviZvuci[zvuk].zaustaviOstaleZvuke)
        {
            ZaustaviSveZvuke();
        }
        else if (sviZvuci[zvuk].zaustaviJedanZvuk)
        {
            ZaustaviJedanZvuk(sviZvuci[zvuk].kojiZvukZaustaviti);
        }

        if (sviZvuci[zvuk].clip != null)
        {
            sviZvuci[zvuk].clip.Play();
        }
    }

    /// <summary>
    /// Starts the source only when it is not already playing, so repeated calls keep one continuous
    /// playback. If a fade on this same index may be running, it is stopped first and the volume is
    /// forced back to 1; a fade cut short never restores the volume itself, and left running it
    /// would keep lowering the volume and then stop the source.
    /// </summary>
    public void PustiLoop(int zvuk)
    {
        if (zvuk == zadnjiZvukZaFadeOut)
        {
            if (cor2 != null)
            {
                StopCoroutine(cor2);
            }
            sviZvuci[zvuk].clip.volume = 1;
        }

        if (!sviZvuci[zvuk].clip.isPlaying)
        {
            sviZvuci[zvuk].clip.Play();
        }
        
    }

    public void ZaustaviJedanZvuk(int zvuk)
    {
        if (sviZvuci[zvuk].clip != null)
        {
            sviZvuci[zvuk].clip.Stop();
        }
        else
        {
            Debug.Log("!!!!!!!!!!!!! Nije dodat zvuk:  " + zvuk);
        }
    }

    public void ZaustaviSveZvuke()
    {
        // Index 140 is skipped and keeps playing; every other entry that has a source is stopped.
        for (int i = 0; i < sviZvuci.Length; i++)
        {
            if (i == 140)
            {
                continue;
            }
            if (sviZvuci[i].clip != null)
            {
                sviZvuci[i].clip.Stop();
            }
        }
    }

    public void StopirajKorutinu()
    {
        if (cor1 != null)
        {
            StopCoroutine(cor1);
        }
    }
    #region PustiZvukSaKasnjenjem

    /// <summary>
    /// Only the latest delayed play is kept in cor1, so StopirajKorutinu cancels just that one;
    /// earlier pending plays still fire.
    /// </summary>
    public void PustiZvukSaKasnjenjemFunkcija(int zvuk, float kasnjenje)
    {
        cor1 = StartCoroutine(PustiZvukSaKasnjenjem(zvuk, kasnjenje));
    }

    IEnumerator PustiZvukSaKasnjenjem(int zvuk, float kasnjenje)
    {
        yield return new WaitForSeconds(kasnjenje);
        PustiZvuk(zvuk);
    }
    #endregion
    #region FadeOutZvuka

    public void FadeOutZvuk(int zvuk)
    {
        if (sviZvuci[zvuk].clip == null)
        {
            return;
        }
        zadnjiZvukZaFadeOut = zvuk;
        // Fade time is a third of the clip length, e.g. a 6 s clip fades over 2 s; loop false
        // makes the fade stop the source at the end.
        cor2 = StartCoroutine(FadeOut(sviZvuci[zvuk].clip, sviZvuci[zvuk].clip.clip.length / 3, false));
    }

    /// <summary>
    /// Each frame lowers the volume by startVolume times deltaTime divided by FadeTime, so it
    /// reaches zero after about FadeTime seconds whatever the start level, e.g. 0.8 over 2 s falls
    /// by 0.4 per second. Afterwards the source is stopped unless loop is true, and its volume is
    /// set back to the start value so the next play is heard at the old level.
    /// </summary>
    public static IEnumerator FadeOut(AudioSource audioSource, float FadeTime, bool loop)
    {
        float startVolume = audioSource.volume;

        while (audioSource.volume > 0)
        {
            audioSource.volume -= startVolume * Time.deltaTime / FadeTime;

            yield return null;
        }

        if (!loop)
        {
            audioSource.Stop();
        }

        audioSource.volume = startVolume;
    }
    #endregion

    #region ZaustavljanjeZvuka

    public void ZaustaviZvukeZaAnimacije()
    {
    }
    #endregion
}
