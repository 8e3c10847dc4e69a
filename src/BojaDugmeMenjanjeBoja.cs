/*
 * A single color button for an element with a palette: it shows the element's color, and each tap
 * moves to the next color of the palette (back to the first after the last) and colors the element
 * through the room's interface (ColorStuff).
 */
using UnityEngine;

public class BojaDugmeMenjanjeBoja : MonoBehaviour
{
	public Camera HUDCamera;
	public Renderer dugme;
	/// <summary>The room's Decor...Interfejs object.</summary>
	public GameObject interfejs;

	private Color[] boje;
	private int trenutnaBoja;

	public void Setuj_Vrednosti(Color[] paleta, int trenutna)
	{
		boje = paleta;
		trenutnaBoja = trenutna;
		dugme.material.color = boje[trenutnaBoja];
	}

	void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit hit;
			if (Physics.Raycast(HUDCamera.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform == dugme.transform)
			{
				trenutnaBoja = (trenutnaBoja + 1) % boje.Length;
				dugme.material.color = boje[trenutnaBoja];
				interfejs.SendMessage("ColorStuff", trenutnaBoja);
			}
		}
	}
}
