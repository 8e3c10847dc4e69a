// Redni brojevi zvukova u KontrolaZvuka.sviZvuci za PustiZvuk
public static class SoundNames
{
	// Skupljanje novcica (isti zvuk pusta tocak srece kad se pokupi nagrada)
	public const int coinGet = 44;
}
