/*
 * Keeps one of the Ekrani objects active: screen 1 at Start, then whichever index UkljuciEkran
 * receives.
 */
using UnityEngine;

public class GlavnaSve : MonoBehaviour {

    public GameObject[] Ekrani;
	void Start () {
        Ekrani[1].SetActive(true);
	}
    /// <summary>
    /// UkljuciEkran("2") shows Ekrani[2] and hides all the others; an index out of range hides
    /// every screen.
    /// </summary>
    public void UkljuciEkran(string pom)
    {
        int i=int.Parse(pom);
        for (int j = 0; j < Ekrani.Length; j++)
        {
            if(j==i)
                Ekrani[j].SetActive(true);
            else
                Ekrani[j].SetActive(false);
        }
    }
}
