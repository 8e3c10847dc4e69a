using UnityEngine;

// Tocak sa godinama: PozicijaGodine javlja svakog frejma dok je njena godina na sredini; klik se cuje kad nova godina stigne na sredinu
public class SliderZvuk : MonoBehaviour
{
	public AudioSource zvuk;
	int zadnjiFrejm = -10;

	public void ProveriSlider()
	{
		if (Time.frameCount - zadnjiFrejm > 1)
		{
			zvuk.Play();
		}
		zadnjiFrejm = Time.frameCount;
	}
}
