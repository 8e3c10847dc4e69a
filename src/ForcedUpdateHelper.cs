using UnityEngine;

// Na objektu Komunikacija: kad Android javi verziju igre (TrenutnaVerzijaIgre), starija od najnize dozvoljene trazi update
// kao i ProverioUpdate, pa glavna scena na startu pokazuje dijalog za update (SoftwareCheck, dijalog 7)
public class ForcedUpdateHelper : MonoBehaviour
{
	public int minimalnaVerzija;

	public void InitializeUpdateCheck()
	{
		if (Konstante.trenutnaVerzijaIgre < minimalnaVerzija)
		{
			Konstante.imaUpdate = true;
		}
	}
}
