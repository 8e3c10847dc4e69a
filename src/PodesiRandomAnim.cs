/*
 * On each enable, picks one of four animations at random, passes it to the Animator, and plays the
 * matching sound after that animation's own delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PodesiRandomAnim : MonoBehaviour {

    public AudioSource[] zvuciAnim;
    /// <summary>
    /// Holds the delays by animation number. It must have four entries to match the random range
    /// below.
    /// </summary>
    float[] cekanja = {0.2f, 0.2f, 0.1f, 0.2f};

    void OnEnable()
    {
        // The upper bound is exclusive, so the result is 0 to 3. For example, 2 waits 0.1 s and
        // then plays zvuciAnim[2].
        int brojka = Random.Range(0, 4);
        GetComponent<Animator>().SetInteger("brojkaAnimacija",brojka);
        StartCoroutine(PustiZvukAnim(brojka, cekanja[brojka]));
    }

    IEnumerator PustiZvukAnim(int anim, float cekanje) {
        yield return new WaitForSeconds(cekanje);
        zvuciAnim[anim].Play();
    }
}
