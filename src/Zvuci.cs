/*
 * Plays button clips as one-shots on the fourth AudioSource of the object named AudioSources, and
 * mutes or unmutes its third source: pausing mutes it and every level load unmutes it. Each call
 * finds that object by name, so it must exist with at least four AudioSource components in a fixed
 * order.
 */
using UnityEngine;

public class Zvuci : MonoBehaviour
{

    public AudioClip zvuk1;
    public AudioClip zvuk2;

    public AudioClip playButtonSound;
    public AudioClip backButtonSound;
    public AudioClip buttonSound;
    public AudioClip switchButtonSound;
    public AudioClip pauseButtonSound;
    public AudioClip playLevelButtonSound;

    /// <summary>
    /// Static defaults of half volume that any code can read or change.
    /// </summary>
    public static float MusicVolume = 0.5f;
    public static float EffectsVolume = 0.5f;

    public void PustiZvuk2()
    {

        Debug.Log("Pusti Zvuk 2 *********");

        GameObject.Find("AudioSources").GetComponents<AudioSource>()[3].PlayOneShot(zvuk2);
    }

    public void PustiPlayZvuk()
    {
        GameObject.Find("AudioSources").GetComponents<AudioSource>()[3].PlayOneShot(playButtonSound);
    }

    /// <summary>
    /// Unity calls this after a scene loads.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {

        GameObject.Find("AudioSources").GetComponents<AudioSource>()[2].mute = false;

    }

    public void PustiBackZvuk()
    {
        GameObject.Find("AudioSources").GetComponents<AudioSource>()[3].PlayOneShot(backButtonSound);
    }


    public void PustiZvukButton()
    {
        GameObject.Find("AudioSources").GetComponents<AudioSource>()[3].PlayOneShot(buttonSound);
    }


    public void PustiSwitchZvuk()
    {
        GameObject.Find("AudioSources").GetComponents<AudioSource>()[3].PlayOneShot(switchButtonSound);
    }


    public void PustiPauseZvuk()
    {

        GameObject.Find("AudioSources").GetComponents<AudioSource>()[2].mute = true;

        GameObject.Find("AudioSources").GetComponents<AudioSource>()[3].PlayOneShot(pauseButtonSound);
    }


    /// <summary>
    /// Plays playButtonSound, the same clip as PustiPlayZvuk.
    /// </summary>
    public void PustiPlayLevelZvuk()
    {
        GameObject.Find("AudioSources").GetComponents<AudioSource>()[3].PlayOneShot(playButtonSound);
    }

}
