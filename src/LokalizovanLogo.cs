/*
 * On enable, shows the saved language's own logo for "Indonezanski", "Kineski", "Portugalski" or
 * "Ruski", and the "Engleski" logo for any other language.
 */
using UnityEngine;



	public class LokalizovanLogo : MonoBehaviour {
		

		void OnEnable ()
		{

			string tipLogoa = PlayerPrefs.GetString("jezik", "Engleski");

			if (tipLogoa != "Indonezanski" && tipLogoa != "Kineski" && tipLogoa != "Portugalski" && tipLogoa !="Ruski")
			{
				gameObject.transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("zLogoi/Engleski");
			}
			else
			{
				gameObject.transform.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("zLogoi/" + tipLogoa);
			}




		}

	}
