/*
 * On enable, asks the component of the room selected by the flags for its chest type and shows the
 * interface text for types 1 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProveriPremiumKovceg : MonoBehaviour
{
    public Text textPremium;
    public Transform skripta;
    public bool dnevna;
    public bool kuhinja;
    public bool kupatilo;
    public bool spavaca;
    public bool dressUp;
    public xmlParserKojiVracaTekst xmlParser;
    void OnEnable()
    {
        // Stays 0 if no flag is set, which leaves the text unchanged. When several flags are set,
        // the last checked one wins.
        int brojKovceg = 0;
        if(dnevna == true)
        {
            brojKovceg = skripta.GetComponent<DecorDnevna>().VratiTipKovcega();
        }

        if (kuhinja == true)
        {
            brojKovceg = skripta.GetComponent<DecorKuhinja>().VratiTipKovcega();
        }

        if (kupatilo == true)
        {
            brojKovceg = skripta.GetComponent<DecorKupatilo>().VratiTipKovcega();
        }

        if(spavaca == true)
        {
            brojKovceg = skripta.GetComponent<DecorSpavaca>().VratiTipKovcega();
        }

        if(dressUp == true)
        {
            brojKovceg = skripta.GetComponent<DressCharacter>().VratiTipKovcega();
        }

        // Types 1, 2 and 3 map to interface texts 289, 290 and 291. Any other type keeps the
        // current text.
        if (brojKovceg == 1)
        {
            textPremium.text = this.xmlParser.VratiMiTekstInterfejsBezEntera(289);
        }
        else if (brojKovceg == 2)
        {
            textPremium.text = this.xmlParser.VratiMiTekstInterfejsBezEntera(290);
        }
        else if (brojKovceg == 3)
        {
            textPremium.text = this.xmlParser.VratiMiTekstInterfejsBezEntera(291);
        }
    }
}
