/*
 * Unless firstLoader is still set, picks splash 1 or 2 at random, stores it in
 * MedjuScenaLoader.numberForSplash and shows it on child "splash 1".
 */
using UnityEngine;

	public class LoaderSaveLoad : MonoBehaviour {
		

		// Use this for initialization
		void Start () {
		
			if (MedjuScenaLoader.firstLoader == false)
			{
				int broj = Random.Range (1, 3);
				MedjuScenaLoader.numberForSplash = broj;


				transform.Find("splash 1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + broj.ToString());
			}

	
		}

	}
