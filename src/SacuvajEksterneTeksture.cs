/*
 * Keeps four editable textures in PNG files under persistent data. On the first run, marked by the
 * missing "SacuvaoOriginale" key, Start saves their starting contents as "Original" files. On
 * later runs it loads each texture from its current file, or from the original file if there is no
 * current one. OnDisable writes the current files, so edits last between sessions.
 * SkiniSminkuSkroz restores the two makeup textures from the originals and saves them.
 */
using UnityEngine;
using System.IO;


public class SacuvajEksterneTeksture : MonoBehaviour
{
    /// <summary>
    /// Loading calls LoadImage on these texture objects, replacing their contents rather than
    /// assigning new textures.
    /// </summary>
    public Texture2D teksturaZaSminku;
    public Texture2D teksturaZaSminkuGlitter;
    public Texture2D tekturaZaNokti;
    public Texture2D tekturaMaskaZaGlitter;
 
    void Start()
    {
        UcitajSlikeIzMemorije();
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
        // Edits are saved only here, when the component is disabled.
        SacuvajTrenutneSlike();
    }

    void UcitajSlikeIzMemorije()
    {
        // Both folders are created before anything is written, because writing into a missing
        // folder throws.
        if (!Directory.Exists(Application.persistentDataPath + "/OriginalSlikeSminka"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/OriginalSlikeSminka");
        }

        if (!Directory.Exists(Application.persistentDataPath + "/OriginalSlikeManikir"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/OriginalSlikeManikir");
        }

        // This flag is set only when the mask texture is assigned. If it is not assigned, the
        // originals are written again on every start.
        if (PlayerPrefs.HasKey("SacuvaoOriginale") == false)
        {
            // On the first run nothing is loaded, and the textures keep the contents they started
            // with.
            SacuvajOriginalSliku();
        }
        else
        {
            //ucitaj trenutne slike

            UcitajTrenutneSlike();
        }
    }

    void UcitajTrenutneSlike()
    {
        byte[] teksSminka;
        string sacuvanaTeksuraZaSminku = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminku.png";
        string sacuvanaTeksuraZaSminkuOriginal = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuOriginal.png";

        string imgPathSminka = string.Empty;

        // Prefers the current file, then the original. If neither exists, the path stays empty and
        // the texture is left as it is.
        if (File.Exists(sacuvanaTeksuraZaSminku))
            imgPathSminka = sacuvanaTeksuraZaSminku;
        else if (File.Exists(sacuvanaTeksuraZaSminkuOriginal))
            imgPathSminka = sacuvanaTeksuraZaSminkuOriginal;
        else
        {
        }

        // An empty path gives null here, and the check below then skips loading.
        teksSminka = imgPathSminka != string.Empty ? File.ReadAllBytes(imgPathSminka) : null;

        if (teksturaZaSminku != null && teksSminka != null)
        {
            teksturaZaSminku.LoadImage(teksSminka);
        }

        byte[] teksSminkaGlitter;
        string sacuvanaTeksuraZaSminkuGlitter = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitter.png";
        string sacuvanaTeksuraZaSminkuGlitterOriginal = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitterOriginal.png";

        string imgPathSminkaGlitter = string.Empty;

        if (File.Exists(sacuvanaTeksuraZaSminkuGlitter))
            imgPathSminkaGlitter = sacuvanaTeksuraZaSminkuGlitter;
        else if (File.Exists(sacuvanaTeksuraZaSminkuGlitterOriginal))
            imgPathSminkaGlitter = sacuvanaTeksuraZaSminkuGlitterOriginal;
        else
        {
        }

        teksSminkaGlitter = imgPathSminkaGlitter != string.Empty ? File.ReadAllBytes(imgPathSminkaGlitter) : null;

        if (teksturaZaSminkuGlitter != null && teksSminkaGlitter != null)
        {
            teksturaZaSminkuGlitter.LoadImage(teksSminkaGlitter);
        }

        byte[] teksuraZaNokti;
        // Nail file names are spelled "tektura…". Save methods must use the same names, or the
        // files will not be found here.
        string sacuvanaTeksuraZaNokti = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNokti.png";
        string sacuvanaTeksuraZaNoktiOriginal = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNoktiOriginal.png";

        string imgPathManikir = string.Empty;

        if (File.Exists(sacuvanaTeksuraZaNokti))
            imgPathManikir = sacuvanaTeksuraZaNokti;
        else if (File.Exists(sacuvanaTeksuraZaNoktiOriginal))
            imgPathManikir = sacuvanaTeksuraZaNoktiOriginal;
        else
        {
        }

        teksuraZaNokti = imgPathManikir != string.Empty ? File.ReadAllBytes(imgPathManikir) : null;

        if (tekturaZaNokti != null && teksuraZaNokti != null)
        {
            tekturaZaNokti.LoadImage(teksuraZaNokti);
        }


        byte[] teksMaskaGlitter;
        string sacuvanaTeksMaskaGlitter = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitter.png";
        string sacuvanaTeksMaskaGlitterOriginal = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitterOriginal.png";

        string imgPathMaska = string.Empty;

        if (File.Exists(sacuvanaTeksMaskaGlitter))
            imgPathMaska = sacuvanaTeksMaskaGlitter;
        else if (File.Exists(sacuvanaTeksMaskaGlitterOriginal))
            imgPathMaska = sacuvanaTeksMaskaGlitterOriginal;
        else
        {
        }

        teksMaskaGlitter = imgPathMaska != string.Empty ? File.ReadAllBytes(imgPathMaska) : null;

        if (tekturaMaskaZaGlitter != null && teksMaskaGlitter != null)
        {
            tekturaMaskaZaGlitter.LoadImage(teksMaskaGlitter);
        }
    }

    /// <summary>
    /// Captures the textures' starting contents once. EncodeToPNG needs each texture to be
    /// readable.
    /// </summary>
    void SacuvajOriginalSliku()
    {
        if (teksturaZaSminku != null)
        {
            byte[] bytes = (byte[])(teksturaZaSminku.EncodeToPNG());
            string imgPath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuOriginal.png";
            File.WriteAllBytes(imgPath, bytes);
        }

        if (teksturaZaSminkuGlitter != null)
        {
            byte[] bytes = (byte[])(teksturaZaSminkuGlitter.EncodeToPNG());
            string imgPath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitterOriginal.png";
            File.WriteAllBytes(imgPath, bytes);
        }

        if (tekturaZaNokti != null)
        {
            byte[] bytes = (byte[])(tekturaZaNokti.EncodeToPNG());
            string imgPath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNoktiOriginal.png";
            File.WriteAllBytes(imgPath, bytes);
        }

        if (tekturaMaskaZaGlitter != null)
        {
            byte[] bytes = (byte[])(tekturaMaskaZaGlitter.EncodeToPNG());
            string imgPath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitterOriginal.png";
            File.WriteAllBytes(imgPath, bytes);
            // The flag is written inside the mask branch only, after the last original has been
            // saved.
            PlayerPrefs.SetString("SacuvaoOriginale", "sss");
        }
    }

    /// <summary>
    /// Overwrites the current files only. The originals stay as they were first saved, so a reset
    /// can still use them.
    /// </summary>
    void SacuvajTrenutneSlike()
    {
        if (teksturaZaSminku != null)
        {
            byte[] bytes = (byte[])(teksturaZaSminku.EncodeToPNG());
            string imgPath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminku.png";
            File.WriteAllBytes(imgPath, bytes);
        }

        if (teksturaZaSminkuGlitter != null)
        {
            byte[] bytes = (byte[])(teksturaZaSminkuGlitter.EncodeToPNG());
            string imgPath = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitter.png";
            File.WriteAllBytes(imgPath, bytes);
        }

        if (tekturaZaNokti != null)
        {
            byte[] bytes = (byte[])(tekturaZaNokti.EncodeToPNG());
            string imgPath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaZaNokti.png";
            File.WriteAllBytes(imgPath, bytes);
        }

        if (tekturaMaskaZaGlitter != null)
        {
            byte[] bytes = (byte[])(tekturaMaskaZaGlitter.EncodeToPNG());
            string imgPath = Application.persistentDataPath + "/OriginalSlikeManikir/tekturaMaskaZaGlitter.png";
            File.WriteAllBytes(imgPath, bytes);
        }
    }


    /// <summary>
    /// Restores only the two makeup textures; the nail and mask textures are left alone. A missing
    /// original leaves its texture unchanged.
    /// </summary>
    public void SkiniSminkuSkroz()
    {
        byte[] teksSminka;
        string sacuvanaTeksuraZaSminkuOriginal = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuOriginal.png";

        if (File.Exists(sacuvanaTeksuraZaSminkuOriginal))
        {
            teksSminka = File.ReadAllBytes(sacuvanaTeksuraZaSminkuOriginal);
            teksturaZaSminku.LoadImage(teksSminka);
        }


        byte[] teksSminkaGlitter;
        string sacuvanaTeksuraZaSminkuGlitterOriginal = Application.persistentDataPath + "/OriginalSlikeSminka/teksturaZaSminkuGlitterOriginal.png";

        if (File.Exists(sacuvanaTeksuraZaSminkuGlitterOriginal))
        {
            teksSminkaGlitter = File.ReadAllBytes(sacuvanaTeksuraZaSminkuGlitterOriginal);
            teksturaZaSminkuGlitter.LoadImage(teksSminkaGlitter);
        }

        // Saves the restored textures right away, so the reset also holds after a restart.
        SacuvajTrenutneSlike();
    }

    /// <summary>
    /// The body is empty, so calling it changes nothing.
    /// </summary>
    public void SkiniKarmin() {
    }

    /// <summary>
    /// Brightens the nail texture by adding 0.1 to each colour channel on every call. For example,
    /// 0.5 becomes 0.6. Alpha is set to 1 because the three-argument Color constructor uses that.
    /// </summary>
    public void ZajebiNokti() {
        Color[] pikseli = tekturaZaNokti.GetPixels();

        for (int i = 0; i < pikseli.Length; i++)
        {
            pikseli[i] = new Color(pikseli[i].r + 0.1f, pikseli[i].g + 0.1f, pikseli[i].b + 0.1f);
        }

        tekturaZaNokti.SetPixels(pikseli);
        // Apply sends the pixels to the GPU. The change reaches a file only on the next
        // SacuvajTrenutneSlike.
        tekturaZaNokti.Apply();
    }
}
