/*
 * The player's own chest code: each time it shows, Komunikacija is asked for a new code, which
 * Firebase stores under SifreKovceg and sends back (CodeFromFirebase); the share button hands it to
 * the device's share through Komunikacija.
 */
using UnityEngine;
using UnityEngine.UI;

public class CodeShareIngCMyCode : MonoBehaviour
{
	public Text mojKod;

	private string kod = string.Empty;

	void OnEnable()
	{
		kod = string.Empty;
		mojKod.text = string.Empty;
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("GetMyCode");
		}
	}

	public void CodeFromFirebase(string s)
	{
		kod = s;
		mojKod.text = s;
	}

	public void PodeliKod()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ShareCode", kod);
		}
	}
}
