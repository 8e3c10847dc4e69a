// Redni brojevi zvukova interfejsa u KontrolaZvuka.sviZvuci za PustiZvukInterface, kako ih pustaju dekor sobe i dijalozi
public static class KonstanteSo
{
	public enum ZvukoviInterface
	{
		Dugme = 0,
		Izlazak = 0,		// X dugmici pustaju isti zvuk kao ostala dugmad
		Strelica = 3,
		Neaktivan = 4,		// zakljucan element
		AktivirajDijament = 8	// uspesna kupovina
	}
}
