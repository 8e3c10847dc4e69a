/*
 * Plays interface sound number zvuk through the shared sound controller whenever
 * PustiZvukAnimacija is called.
 */
using UnityEngine;

public class PustiZvukAnim : MonoBehaviour
{
    public int zvuk;
    public void PustiZvukAnimacija() {
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(zvuk);
    }
}
