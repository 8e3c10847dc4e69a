/*
 * Each time the object is enabled, loads saved music and effects volumes (default 1) into Zvuci
 * and onto its audio sources.
 */
using UnityEngine;

public class AudioNovi : MonoBehaviour {
    void OnEnable()
    {
        float velicinaMusic = PlayerPrefs.GetFloat("MusicVolume", 1f);
        Zvuci.MusicVolume = velicinaMusic;
        float velicinaEffects = PlayerPrefs.GetFloat("EffectsVolume", 1f);
        Zvuci.EffectsVolume = velicinaEffects;
        // Sources 0, 2 and 3 get music volume; source 1 gets effects.
        gameObject.GetComponents<AudioSource>()[0].volume = velicinaMusic;
        gameObject.GetComponents<AudioSource>()[2].volume = velicinaMusic;
        gameObject.GetComponents<AudioSource>()[3].volume = velicinaMusic;
        gameObject.GetComponents<AudioSource>()[1].volume = velicinaEffects;
    }
}
