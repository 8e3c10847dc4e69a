/*
 * Entering a friend's chest code: the OK button sends the typed code to Komunikacija, which checks
 * it against the codes in Firebase (SifreKovceg). A valid code opens the premium chest in the shop;
 * an invalid or empty one shows the incorrect-code message (IncorrectCode).
 */
using UnityEngine;
using UnityEngine.UI;

public class CodeShareIngEnterCode : MonoBehaviour
{
	public InputField unosKoda;
	public GameObject porukaNeispravanKod;

	void OnEnable()
	{
		unosKoda.text = string.Empty;
		porukaNeispravanKod.SetActive(false);
	}

	public void PotvrdiKod()
	{
		porukaNeispravanKod.SetActive(false);
		string kod = unosKoda.text.Trim();
		if (kod == string.Empty)
		{
			IncorrectCode(kod);
		}
		else if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("CheckCode", kod);
		}
	}

	public void IncorrectCode(string s)
	{
		porukaNeispravanKod.SetActive(true);
	}
}
