/*
 * Shows UI text in a chosen language by loading an XML text asset from a Resources folder named
 * Localization and copying its strings, font and material into listed Text components. OnEnable
 * applies the language saved in PlayerPrefs, and the J and K keys step forward or back through the
 * languages array. Each texts entry links one Text to one child index of the XML root. Static
 * level and score strings are also set from fixed child indices, where other code can read them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class LocalizationScript : MonoBehaviour
{
    public Font StandardFont;
    public Material StandardFontMat;
    public Font thaiFont;
    public Material ThaiMat;

    public Font CyrilicFont;
    public Material CyrilicMaterial;

    /// <summary>
    /// Order sets the J/K stepping order, and each name is used exactly as written as the resource
    /// file name loaded by ChangeLanguage.
    /// </summary>
    public static string[] languages = {"English", "French", "Russian", "Spanish", "Italian", "Portugese",
        "German", "Turkish", "Chinese", "Japanese", "Korean", "Malay",
         "Norwegian", "Swedish", "Polish", "Dutch", "Serbian", "Croatian",
          "Hungarian", "Romanian", "Viatnamese", "Thai", "Indonesian",
           "Danish", "Czech", "Arabic"};

    /// <summary>
    /// Index into languages for key stepping; it starts at 0 whatever language is saved, so the
    /// first J press always selects index 1.
    /// </summary>
    private int counter = 0;

    [System.Serializable]

    public class Texts
    {
        public Transform textTransform;

        /// <summary>
        /// Zero-based position among the XML root's children; a value past the last child throws.
        /// </summary>
        public int xmlIndex;


        [HideInInspector]
        public string description = string.Empty;
    }

	public List<Texts> texts = new List<Texts>();


    string pathToLocalizationFile = "Localization/";


    public static string levelText = "Level";
    public static string scoreText = "Score";
    public static string bestScoreText = "Best Score";

    /// <summary>
    /// Copies each text object's name into its hidden description; a null textTransform throws.
    /// </summary>
    public void SetFiledDescription()
    {

        for (int i = 0; i < texts.Count; i++)
        {
            texts[i].description = texts[i].textTransform.gameObject.name;
        }

    }

    void OnEnable()
    {
        RefreshLanguage();
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.J))
        {
			counter++;

			// Wraps from the last index (25) back to 0.
			if (counter > languages.Length - 1)
			{
				counter = 0;
			}

            Debug.Log(languages[counter]);
            ChangeLanguage(languages[counter]);
        }

        if (Input.GetKeyUp(KeyCode.K))
        {
            counter--;

            // Wraps from 0 back to the last index, 25.
            if (counter < 0)
            {
                counter = languages.Length - 1;
            }

            Debug.Log(languages[counter]);
            ChangeLanguage(languages[counter]);
        }

    }


    public void RefreshLanguage()
    {
        // Falls back to English when no language has been saved.
        ChangeLanguage(PlayerPrefs.GetString("language", "English"));
    }

    public void ChangeLanguage(string language)
    {
        // Saved before loading, so RefreshLanguage later uses this name whatever happens below.
        PlayerPrefs.SetString("language", language);

        Debug.Log("Jezik je : " + language);

        TextAsset al =  (TextAsset)Resources.Load(pathToLocalizationFile+language);
        XmlDocument doc = new XmlDocument();

        if (al == null)
        {
            Debug.Log("NULL ASET");
            return;
        }

        // The document's first node is treated as the string list, so the file must begin with
        // that element.
        doc.LoadXml(al.ToString());

        XmlNode node = doc.FirstChild;

        string[] arrayOfText = new string[doc.FirstChild.ChildNodes.Count];
        float[] arrayOfFloat = new float[doc.FirstChild.ChildNodes.Count];


        for (int i = 0; i < arrayOfText.Length; i++)
        {
            arrayOfText[i] = node.ChildNodes[i].InnerText;
            // Reads each child's first attribute with the invariant culture, so "1.5" parses the
            // same on any device locale.
            arrayOfFloat[i] = float.Parse(node.ChildNodes[i].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
        }


        for (int i = 0; i < texts.Count; i++)
        {

            // Thai gets its own font, these five languages share CyrilicFont, all others use
            // StandardFont; font and material are always set together.
            if (language == "Thai")
            {
                texts[i].textTransform.GetComponent<UnityEngine.UI.Text>().font = thaiFont;
                texts[i].textTransform.GetComponent<UnityEngine.UI.Text>().material = ThaiMat;
            }
            else if (language == "Russian" || language == "Croatian" || language == "Serbian" || language == "Turkish" || language == "Polish")
            {
                texts[i].textTransform.GetComponent<UnityEngine.UI.Text>().font = CyrilicFont;
                texts[i].textTransform.GetComponent<UnityEngine.UI.Text>().material = CyrilicMaterial;
            }
            else
            {
                texts[i].textTransform.GetComponent<UnityEngine.UI.Text>().font = StandardFont;
                texts[i].textTransform.GetComponent<UnityEngine.UI.Text>().material = StandardFontMat;
            }

            if (language == "Arabic")
            {
                // ArabicFixer.Fix converts the letters into joined display forms, because Text
                // does not shape Arabic itself.
                texts[i].textTransform.GetComponent<UnityEngine.UI.Text>().text = ArabicSupport.ArabicFixer.Fix(arrayOfText[texts[i].xmlIndex]);

                // Fixed indices 24, 29 and 30 require at least 31 children; these statics change
                // only when texts is not empty.
                levelText = ArabicSupport.ArabicFixer.Fix(arrayOfText[24]);
                scoreText = ArabicSupport.ArabicFixer.Fix(arrayOfText[29]);
                bestScoreText = ArabicSupport.ArabicFixer.Fix(arrayOfText[30]);
            }
            else
            {
                texts[i].textTransform.GetComponent<UnityEngine.UI.Text>().text = arrayOfText[texts[i].xmlIndex];

                levelText = arrayOfText[24];
                scoreText = arrayOfText[29];
                bestScoreText = arrayOfText[30];

            }

        }




    }
}
