using UnityEngine;

// Dijalog 14: "ovaj paket sadrzi stikere strane [1]"; KontrolaProtokaKrozEkrane upisuje koja je strana albuma
public class DijalogZaGameStone : MonoBehaviour
{
	public static int pageNum;
}
