/*
 * Configures one picture tile. Unlocked tiles hide the price, the level requirement and the
 * background overlay. Locked tiles show either the level needed or the price. The main image comes
 * from a saved progress PNG when one exists, and otherwise from the bundled small image with the
 * same number.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class PodesiPaintBox : MonoBehaviour
{
    public GameObject pozadinaObjekat;
    public GameObject cenaObjekat;
    public Text cenaText;
    public Text levelText;
    public GameObject levelObjekat;
    public RawImage glavnaSlika;

    /// <summary>
    /// When locked, exactly one of the price and level objects is shown, chosen by level. Both
    /// texts are filled in either way.
    /// </summary>
    public void PodesiSliku(bool level, int cena, bool unlocked, string levelstr) {
        if(unlocked)
        {
            cenaObjekat.SetActive(false);
            levelObjekat.SetActive(false);
            pozadinaObjekat.SetActive(false);
        }
        else
        {
            cenaObjekat.SetActive(!level);
            levelObjekat.SetActive(level);
            cenaText.text = cena.ToString();
            levelText.text = levelstr;
        }
        
    }

    /// <summary>
    /// With library false, the method prefers the saved file Photo{j}.png under persistent data.
    /// With library true, or when that file is missing, it loads resource j.
    /// </summary>
    public void PodesiGlavnuSliku(bool library, int j)
    {
        if (library == false)
        {
            // LoadImage takes the size and format from the PNG data, so the starting 512×512
            // setting does not limit the result.
            Texture2D tekstura = new Texture2D(512, 512, TextureFormat.ETC_RGB4, false);
            byte[] rawData;
            string imgPath = Application.persistentDataPath + "/ProgressSticker/Photo" + j + ".png";
            if (File.Exists(imgPath))
            {
                rawData = File.ReadAllBytes(imgPath);
                tekstura.LoadImage(rawData);
                glavnaSlika.texture = tekstura;

            }
            else
            {
                // The as-cast gives null if the resource is missing or is not a Texture2D, which
                // leaves the image empty.
                glavnaSlika.texture = Resources.Load("ResourcesColoring/SmallImages/" + j) as Texture2D;
            }
        }
        else
        {
            glavnaSlika.texture = Resources.Load("ResourcesColoring/SmallImages/" + j) as Texture2D;
        }
    }
}
