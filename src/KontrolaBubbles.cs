/*
 * Shows one bubble at a time from two inspector-assigned arrays: each show call hides every bubble
 * in both arrays, plays interface sound 6 and activates the indexed one, unless LevelUp is active
 * in the hierarchy.
 */
using UnityEngine;
public class KontrolaBubbles : MonoBehaviour
{
    public GameObject[] bubbles;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka kontrolaZvuka;
    public GameObject LevelUp;
    public GameObject[] bubblesZaSpavacu;
    public void UpaliBubble(int arg)
    { if (LevelUp.activeInHierarchy || Konstante.uSobuZaMuzikuJe || Konstante.aktivanDailyReward) return;
        Debug.Log("UpaliBubble: " + arg);
        UgasiSveBubbles();
        UgasiSveBubblesZaSpavacu();
        animacije.UgasiSlushanje();
        for (int i = 0; i < bubbles.Length; i++)
            bubbles[i].SetActive(false);
        kontrolaZvuka.PustiZvukInterface(6);
        // arg is not range-checked, so an out-of-range index throws after everything is already
        // hidden.
        bubbles[arg].SetActive(true);
    }

    public void UgasiSveBubbles() {
        for (int i = 0; i < bubbles.Length; i++)
            bubbles[i].SetActive(false);
    }

    public void UpaliBubbleZaSpavacu(int arg)
    { if (LevelUp.activeInHierarchy) return;
        UgasiSveBubbles();
        UgasiSveBubblesZaSpavacu();
        // Null slots are allowed in this array and simply show nothing.
        if (bubblesZaSpavacu[arg] != null)
            bubblesZaSpavacu[arg].SetActive(true);
        // Sound goes through the static KontrolaZvuka instance, not the kontrolaZvuka field.
        KontrolaZvuka.kontrolaZvuka.PustiZvukInterface(6);
    }

    public void UgasiSveBubblesZaSpavacu()
    {
        for (int i = 0; i < bubblesZaSpavacu.Length; i++)
            if(bubblesZaSpavacu[i] != null)
            bubblesZaSpavacu[i].SetActive(false);
    }
}
