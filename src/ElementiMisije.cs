/// <summary>
/// Podaci jedne misije za ekran misija (MisijeGlavnaKontrola.VratiElementeMisije3).
/// </summary>
public class ElementiMisije
{
	public string ime_zadatka;
	public int xmlBroj;
	public int brojMisijaKojeTrebaIzvrsiti;
	public int brojZavrsenihMisija;
	public int brojNovcica;
	public MisijeGlavnaKontrola.tipNagradeZaMisije tipNagrade;
}
