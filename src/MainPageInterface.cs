/*
 * Chooses which of two buttons flashes through the Animator bool "treperiDugme". The sticker-pack
 * button flashes when nemaStikere is set and unopened packs remain, the shop button when
 * nemaStikere is set and none remain, and neither otherwise. OnEnable and ProveriDugmice apply the
 * same rule.
 */
using UnityEngine;

	public class MainPageInterface : MonoBehaviour {

		/// <summary>
		/// Static, so every instance shares it and it keeps its value across scene loads.
		/// </summary>
		public static bool nemaStikere = false;	

		public Animator otvoriKesicu;
		public Animator otvoriShop;

		void OnEnable()
		{

		
		// A missing key counts as one unopened pack.
		int proveriStikere = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);

		if (proveriStikere > 0 && nemaStikere == true)
		{
			Debug.Log("Ima kesice");

			otvoriKesicu.SetBool("treperiDugme",true);
			otvoriShop.SetBool("treperiDugme",false);
		}
		else if (nemaStikere == true)
		{
			Debug.Log("nema kesice");
			otvoriKesicu.SetBool("treperiDugme",false);
			otvoriShop.SetBool("treperiDugme",true);
		}
		else
		{
			otvoriKesicu.SetBool("treperiDugme",false);
			otvoriShop.SetBool("treperiDugme",false);
		}

	
		}


		public void ProveriDugmice() {

			
			int proveriStikere = PlayerPrefs.GetInt("NeotvoreniStikeri", 1);
			
			if (proveriStikere > 0 && nemaStikere == true)
			{
				
				Debug.Log("Ima kesice");
				
				otvoriKesicu.SetBool("treperiDugme",true);
				otvoriShop.SetBool("treperiDugme",false);
			}
			else if (nemaStikere == true)
			{
				
				Debug.Log("nema kesice");
				otvoriKesicu.SetBool("treperiDugme",false);
				otvoriShop.SetBool("treperiDugme",true);
			}
			else
			{
				otvoriKesicu.SetBool("treperiDugme",false);
				otvoriShop.SetBool("treperiDugme",false);
			}
			
			
		}



	
	}
