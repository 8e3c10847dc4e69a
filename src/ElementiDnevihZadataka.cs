using UnityEngine;

/// <summary>
/// Jedna karta dnevne nagrade. tipKarte: 0 novcici, 1 dijamanti, 2 item, 3 hrana, 4 igracka.
/// </summary>
public class ElementiDnevihZadataka
{
	public int tipKarte;
	public int dobitak;
	public Sprite ikonicaItema;
	public Sprite ikonicaHrana;
}
