/*
 * Switches a button between three looks by turning on one of its child objects.
 */
using UnityEngine;

public class DugmeZadatak : MonoBehaviour {

	public DugmeZadatak()
	{
	}

	/// <summary>
	/// State 1 shows child 3, state 2 shows child 0 and state 3 shows child 1, hiding the other
	/// two; child 2 is never touched and any other value changes nothing.
	/// </summary>
	public void SetujAktivnoStanje(int stanje)
	{
		if(stanje == 1)
		{
			this.transform.GetChild(3).gameObject.SetActive(true);
			this.transform.GetChild(0).gameObject.SetActive(false);
			this.transform.GetChild(1).gameObject.SetActive(false);
		}
		else
		if(stanje == 2)
		{
			this.transform.GetChild(3).gameObject.SetActive(false);
			this.transform.GetChild(0).gameObject.SetActive(true);
			this.transform.GetChild(1).gameObject.SetActive(false);
		}
		else
		if(stanje == 3)
		{
			this.transform.GetChild(3).gameObject.SetActive(false);
			this.transform.GetChild(0).gameObject.SetActive(false);
			this.transform.GetChild(1).gameObject.SetActive(true);
		}
	}
}
