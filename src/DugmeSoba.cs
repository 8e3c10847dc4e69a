/*
 * Shows a button's active highlight and a progress display. PodesiProgress takes a value on a
 * 0–100 scale and uses it to color and fill the progress image from the gradient. When both wave
 * images are assigned, it also moves them and triggers the wave animation, but only when the value
 * rose since the last call.
 */
using UnityEngine;
using UnityEngine.UI;

public class DugmeSoba : MonoBehaviour
{
	public GameObject AktivnoDugme;
	public Gradient gradColor;

	public Transform progressGame;
	public Transform imageTalas;
	public Transform imageIcoIspredTalas;
	private float prethodniProgres;

	public void PodesiStanjeDugmeta(bool arg)
	{
		if(arg == true)
		{
			AktivnoDugme.SetActive(true);
		}
		else
		{
			AktivnoDugme.SetActive(false);
		}
	}
	
	public void PodesiProgress(float prog)
	{
		int progint = Mathf.RoundToInt(prog);
		progressGame.GetComponent<Image>().color = gradColor.Evaluate(prog/100);
		progressGame.GetComponent<Image>().fillAmount = progint * 0.01f;

		if(imageTalas == null || imageIcoIspredTalas == null)
		{
			return;
		}

		
		// Worked example: prog 50 gives 1.71 * 50 + 5 = 90.5 for the wave's y, and the icon in
		// front goes to 77.37107 - 90.5 = -13.13, so the two move in opposite directions.
		float pozCeneznacka = (1.71f * prog) + 5;
		imageTalas.GetComponent<Image>().color = gradColor.Evaluate(prog/100);
		imageTalas.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0.0001878738f, pozCeneznacka, 0);
		imageIcoIspredTalas.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0.2403909f, (77.37107f - pozCeneznacka), 0);
		
		if(prog > prethodniProgres)
		{
			imageTalas.GetComponent<Animator>().SetTrigger("talasaj");
		}

		prethodniProgres = prog;
	}
}
