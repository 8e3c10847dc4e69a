/*
 * Hides the optional Ugasi object and sets MedjuScenaLoader's target scene: 10 on the very first
 * run, 2 afterwards. It then loads build index 1 asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;



	public class LoaderUlaz : MonoBehaviour {


		public GameObject Ugasi;

	private AsyncOperation async;

		void OnEnable ()
		{




		
		}

		
	IEnumerator Start ()
	{


			if (Ugasi != null)
			{
				Ugasi.SetActive(false);
			}
		
		if(PlayerPrefs.HasKey("OdgledaoIntroIGodine"))
		{
			MedjuScenaLoader.sceneForLoadMedjuscena = 2;
		}
		else
		{
			// The stored value is never read; only the key's existence marks later runs.
			PlayerPrefs.SetString("OdgledaoIntroIGodine","aaa");
			MedjuScenaLoader.sceneForLoadMedjuscena = 10;

		}


		async = SceneManager.LoadSceneAsync (1);


		yield return async;



		Debug.Log ("Loading complete MedjuScena");
	}
	}
