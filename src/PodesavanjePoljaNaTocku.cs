/*
 * Sets up one reward field on a wheel to show either coins (child 0) or diamonds (child 1). It
 * displays "+amount" on the matching label and remembers the type and amount so callers can read
 * them back.
 */
using UnityEngine;

public class PodesavanjePoljaNaTocku : MonoBehaviour {
    public enum TipPoljaNagrade { Dijamanti, Koini };

    public TextMesh nagradeKoini;
    public TextMesh nagradeDijamanti;

    private int dobitak;
    /// <summary>
    /// Stays Koini until PodesiStanjePolja is first called.
    /// </summary>
    private TipPoljaNagrade trenutniTip = TipPoljaNagrade.Koini;

    public void PodesiStanjePolja(TipPoljaNagrade tip, int kolicina) {
        if (tip == TipPoljaNagrade.Koini) {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
            nagradeKoini.text = "+" + kolicina;
            trenutniTip = TipPoljaNagrade.Koini;
        } else if (tip == TipPoljaNagrade.Dijamanti) {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
            nagradeDijamanti.text = "+" + kolicina;
            trenutniTip = TipPoljaNagrade.Dijamanti;
        }
        // Stored for either type: (Dijamanti, 5) shows "+5" on the diamond label, and
        // VratiKolicinuNagrade then returns 5.
        dobitak = kolicina;
    }

    public int VratiKolicinuNagrade() {
        return dobitak;
    }

    public TipPoljaNagrade VratiTipNagrade() {
        return trenutniTip;
    }
}
