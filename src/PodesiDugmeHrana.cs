/*
 * Configures a food purchase button. A locked button shows only the lock icon with the level that
 * unlocks it. An unlocked button shows the icon for the purchase type and a price, except for
 * video, where the price is hidden. The icons array is used by index: 0 for free, 1 for diamonds,
 * 2 for video and 3 for the lock.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiDugmeHrana : MonoBehaviour
{
    public GameObject[] icons;
    public Text cena;

    public void PodesiDugme(FrizideriSvi.TipKupovineHrane tip, int coins, bool zakljucano, int nivoOtkljucano) {
        if (zakljucano)
        {
            icons[0].SetActive(false);
            icons[1].SetActive(false);
            icons[2].SetActive(false);
            icons[3].SetActive(true);
            cena.transform.parent.gameObject.SetActive(false);
            // Follows the lock icon's first child, then that child's last child, then its first
            // child, which holds the Text for the unlock level.
            icons[3].transform.GetChild(0).GetChild(icons[3].transform.GetChild(0).transform.childCount - 1).GetChild(0).GetComponent<Text>().text = nivoOtkljucano.ToString();
        }
        else
        {
            // A type other than the three checked below keeps index 0 and shows the free icon.
            int indexIkonice = 0;
            if (tip == FrizideriSvi.TipKupovineHrane.Besplatan)
            {
                indexIkonice = 0;
            }
            else if (tip == FrizideriSvi.TipKupovineHrane.Dijamanti)
            {
                indexIkonice = 1;
            }
            else if (tip == FrizideriSvi.TipKupovineHrane.Video)
            {
                indexIkonice = 2;
            }
            // Walks the whole array so that the lock icon at index 3 is also turned off when the
            // button is unlocked.
            for (int i = 0; i < icons.Length; i++)
            {
                if (i == indexIkonice)
                {
                    icons[i].SetActive(true);
                }
                else
                {
                    icons[i].SetActive(false);
                }
            }
            // A video purchase has no coin price, so the price's parent panel is hidden.
            if (indexIkonice == 2)
            {
                cena.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                cena.transform.parent.gameObject.SetActive(true);
                cena.text = coins.ToString();
            }
        }
    }
}
