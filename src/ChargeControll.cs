using UnityEngine;
using UnityEngine.UI;

public class ChargeControll : MonoBehaviour {

	public Image chargeImage;
	public GameObject pointsHolder;
	public Text pointsText;

	// progress od 0 do 1 (LevelKontroler dozvoljava do 1.03 pre provere levela)
	public void SetProgress(float progress)
	{
		chargeImage.fillAmount = Mathf.Clamp01(progress);
	}

	// Na kratko pokazuje koliko je poena dodato
	public void PointsAdded(int points)
	{
		pointsText.text = "+" + points.ToString();
		pointsHolder.SetActive(true);
		CancelInvoke("HidePoints");
		Invoke("HidePoints", 1.5f);
	}

	void HidePoints()
	{
		pointsHolder.SetActive(false);
	}
}
