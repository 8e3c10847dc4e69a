/*
 * Runs an intermediate loading screen. Start shows the splash chosen earlier, clears firstLoader
 * and loads sceneForLoadMedjuscena asynchronously. Update drives two bars, one from the real load
 * progress and one that fills over one second regardless. The static fields carry choices from
 * LoaderUlaz and LoaderSaveLoad between scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

	public class MedjuScenaLoader : MonoBehaviour {

		public static int sceneForLoadMedjuscena = 2;
		public Transform loader_bar;
		public Transform loader_bar_lazni;

		private AsyncOperation async;

		public static bool firstLoader = true;
		public static int numberForSplash = 1;
		public Image loaderBar;
		public Image loaderBarLazni;

		float procenat;
		float procenat_lazni;

		int i_test = 1;


		float levo = 360f;

		float koef = 264f;




		void OnEnable ()
		{




		
		}

		
	IEnumerator Start ()
	{

			
			Debug.Log ("Medju Scena : "+ numberForSplash);
			transform.Find("splash 1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + numberForSplash.ToString());
			Resources.UnloadUnusedAssets ();



			firstLoader = false;





		async = SceneManager.LoadSceneAsync (sceneForLoadMedjuscena);

			yield return async;

			Debug.Log ("Loading complete");
	}

		void Update ()
		{
			procenat_lazni += Time.deltaTime;
			procenat_lazni = Mathf.Clamp (procenat_lazni, 0f, 1f);

			if (procenat_lazni <= 1f)
			{
				// The bar's right edge moves from -levo to -levo+koef, e.g. halfway gives -360 +
				// 0.5*264 = -228.
				loaderBarLazni.rectTransform.offsetMax = new Vector2 (-levo + procenat_lazni * koef, loaderBar.rectTransform.offsetMax.y);
			}

			if (async.progress <= 1f)
			{
				loaderBar.rectTransform.offsetMax = new Vector2 (-levo + async.progress * koef , loaderBar.rectTransform.offsetMax.y);
			}





		}

	}
