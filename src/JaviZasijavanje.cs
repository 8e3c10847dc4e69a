using UnityEngine;

public class JaviZasijavanje : MonoBehaviour {

	public Transform objekatKojiZasijava;

	public void PocniZasijavanje()//javlja se iz animacije list lash poceo i tu se upali glitter
	{
		objekatKojiZasijava.GetComponent<ZasijavanjeElemenata>().Zasijaj();
	}
	public void ZavrsiZasijavanje()
	{
		objekatKojiZasijava.GetComponent<ZasijavanjeElemenata>().ZavrsiZasijavanje();
	}
}
