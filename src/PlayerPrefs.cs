/*
 * Wraps Unity's key-value store and records in a shared static list each key written through it,
 * together with a type code. The setters add a key to the list once and then write the value to
 * the engine store. The getters, HasKey and the delete methods go straight to the store and leave
 * the list as it is. SacuvajCeluListu saves the list as numbered "LISTA" entries, and UcitajListu
 * rebuilds the list from them. Code that names PlayerPrefs without a namespace reaches this class,
 * so the engine store has to be written out in full as UnityEngine.PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

/// <summary>
/// One tracked key and the type code it was first written with.
/// </summary>
[System.Serializable]
public class PrefsPodatak
{
    public string key;
    /// <summary>
    /// Set by the setters as 1 for float, 2 for int and 3 for string.
    /// </summary>
    public int tip;
}

public class PlayerPrefs : MonoBehaviour
{
    /// <summary>
    /// Static, so every caller shares a single list.
    /// </summary>
    public static List<PrefsPodatak> listaItemaPrefs = new List<PrefsPodatak>();

    public static void UcitajListu()
    {
        // Empties the list first so that calling this again does not add the same entries twice.
        listaItemaPrefs.RemoveRange(0, listaItemaPrefs.Count);
        int brojacNiti = 0;
        // Reads indexes one after another and stops at the first gap: with LISTA0 and LISTA1
        // present but LISTA2 missing, only two entries load, even if LISTA3 exists.
        while (HasKey("LISTA" + brojacNiti))
        {
            string nitPregledanja = UnityEngine.PlayerPrefs.GetString("LISTA" + brojacNiti);
            // For example, "score###2" splits into "score" and "2". An entry without "###" gives
            // only one part, and then the read at index 1 throws.
            string[] novi = nitPregledanja.Split(new[] { "###" }, System.StringSplitOptions.None);

            PrefsPodatak pod = new PrefsPodatak();
            pod.tip = int.Parse(novi[1]);
            pod.key = novi[0];
            listaItemaPrefs.Add(pod);

            brojacNiti++;
        }
    }
    public static void SacuvajCeluListu()
    {
        // Writes each item at its own list position and overwrites whatever that index held
        // before.
        for (int i = 0; i < listaItemaPrefs.Count; i++)
        {
            // For example, key "score" with tip 2 is stored as "score###2". Nothing reaches disk
            // until Save is called.
            UnityEngine.PlayerPrefs.SetString("LISTA" + i, listaItemaPrefs[i].key + "###" + listaItemaPrefs[i].tip);
        }
    }

    /// <summary>
    /// Flushes only the engine store. Call SacuvajCeluListu before this so the list is written too.
    /// </summary>
    public static void Save()
    {
        UnityEngine.PlayerPrefs.Save();
    }

    /// <summary>
    /// Scans the whole list and does not stop at the first match. An empty list returns false.
    /// </summary>
    public static bool ProveriKljuc(string kljuc)
    {
        bool vrati = false;

        for (int i = 0; i < listaItemaPrefs.Count; i++)
        {
            if (listaItemaPrefs[i].key == kljuc)
            {
                vrati = true;
            }
        }

        return vrati;
    }

    /// <summary>
    /// If the key is already listed, its first recorded type stays. A key first set with SetInt
    /// remains tip 2 after a later SetFloat.
    /// </summary>
    public static void SetFloat(string key, float value)
    {
        PrefsPodatak pod = new PrefsPodatak();
        pod.tip = 1;
        pod.key = key;

        if (ProveriKljuc(key) == false)
        {
            listaItemaPrefs.Add(pod);
        }

        UnityEngine.PlayerPrefs.SetFloat(key, value);
    }

    public static void SetInt(string key, int value)
    {
        PrefsPodatak pod = new PrefsPodatak();
        pod.tip = 2;
        pod.key = key;

        if (ProveriKljuc(key) == false)
        {
            listaItemaPrefs.Add(pod);
        }

        UnityEngine.PlayerPrefs.SetInt(key, value);
    }

    public static void SetString(string key, string value)
    {
        PrefsPodatak pod = new PrefsPodatak();
        pod.tip = 3;
        pod.key = key;

        if (ProveriKljuc(key) == false)
        {
            listaItemaPrefs.Add(pod);
        }

        UnityEngine.PlayerPrefs.SetString(key, value);
    }

    public static void StampajListu()
    {
        Debug.LogWarning("PocetakListe");
        for (int i = 0; i < listaItemaPrefs.Count; i++)
        {
            Debug.LogWarning("Lista: " + listaItemaPrefs[i].key + " ---- " + listaItemaPrefs[i].tip);
        }
        Debug.LogWarning("KrajListe");
    }

    /// <summary>
    /// Without a fallback, a missing key returns the engine's default value.
    /// </summary>
    public static float GetFloat(string key)
    {
        float velicina = UnityEngine.PlayerPrefs.GetFloat(key);
        return velicina;
    }

    public static int GetInt(string key)
    {
        int velicina = UnityEngine.PlayerPrefs.GetInt(key);
        return velicina;
    }

    public static string GetString(string key)
    {
        string velicina = UnityEngine.PlayerPrefs.GetString(key);

        return velicina;
    }



    /// <summary>
    /// Returns value when the key is not present in the store.
    /// </summary>
    public static float GetFloat(string key, float value)
    {
        return UnityEngine.PlayerPrefs.GetFloat(key, value);
    }

    public static int GetInt(string key, int value)
    {
        return UnityEngine.PlayerPrefs.GetInt(key, value);
    }

    public static string GetString(string key, string value)
    {
        return UnityEngine.PlayerPrefs.GetString(key, value);
    }

    /// <summary>
    /// Checks the engine store, not the list. UcitajListu uses this to find where the numbered
    /// entries end.
    /// </summary>
    public static bool HasKey(string key)
    {
        return UnityEngine.PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// Removes the key from the store only. The list still contains it, so ProveriKljuc keeps
    /// returning true for it.
    /// </summary>
    public static void DeleteKey(string key)
    {
        UnityEngine.PlayerPrefs.DeleteKey(key);
    }

    /// <summary>
    /// Clears the store, including the saved LISTA entries, but leaves the in-memory list
    /// unchanged.
    /// </summary>
    public static void DeleteAll()
    {
        UnityEngine.PlayerPrefs.DeleteAll();
    }
}
