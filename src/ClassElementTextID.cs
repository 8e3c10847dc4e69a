// Redni brojevi tekstova u Lokalizacija/Interfejs (VratiMiTekstInterfejs); posle poslednjeg koji kod trazi brojem (358)
public static class ClassElementTextID
{
	public const int GamestoneThisPackInclude = 359;
	public const int ColoringBook = 360;
	public const int ColorHer = 361;
	public const int GetAppForFreeNow = 362;
}
