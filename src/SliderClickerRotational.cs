/*
 * The decor rooms' color picker: a ring of color buttons that turns. Setuj_Vrednosti fills the ring
 * with the current element's colors and turns it so the element's color is in front; a tap on a
 * color turns the ring to it and colors the element through the room's interface (ColorStuff).
 */
using UnityEngine;

public class SliderClickerRotational : MonoBehaviour
{
	public Camera HUDCamera;
	/// <summary>The ring's color buttons, each with a Renderer; those past the element's colors are hidden.</summary>
	public Transform[] dugmiciBoja;
	/// <summary>The room's Decor...Interfejs object.</summary>
	public GameObject interfejs;
	public float ugaoIzmedjuBoja = 30f;

	private int brojBoja;

	public void Setuj_Vrednosti(Color[] boje, int trenutnaBoja)
	{
		brojBoja = boje.Length;
		for (int i = 0; i < dugmiciBoja.Length; i++)
		{
			dugmiciBoja[i].gameObject.SetActive(i < brojBoja);
			if (i < brojBoja)
			{
				dugmiciBoja[i].GetComponent<Renderer>().material.color = boje[i];
			}
		}
		Okreni(trenutnaBoja);
	}

	void Okreni(int boja)
	{
		transform.localEulerAngles = new Vector3(0f, 0f, boja * ugaoIzmedjuBoja);
	}

	void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			if (Physics.Raycast(HUDCamera.ScreenPointToRay(Input.mousePosition), out hit))
			{
				for (int i = 0; i < brojBoja; i++)
				{
					if (hit.transform == dugmiciBoja[i])
					{
						Okreni(i);
						interfejs.SendMessage("ColorStuff", i);
					}
				}
			}
		}
	}
}
