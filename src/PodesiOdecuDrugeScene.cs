/*
 * Shows the saved outfit or costume in another scene. All objects are hidden first. Then a nonzero
 * "characterActive2" activates that costume; otherwise "characterActive3" picks an outfit. The two
 * int tables map an object index to the texture file name loaded into that renderer's material.
 */
using UnityEngine;

	public class PodesiOdecuDrugeScene : MonoBehaviour {

		public GameObject[] outfitObjekti;
		public GameObject[] costumesObjekti;


		private     string pathToResourcesOutFits = "Avatar/Outfiti/";
		private     string pathToResourcesCostumes = "Avatar/Kostimi/";


		/// <summary>
		/// E.g. outfit index 0 loads "Avatar/Outfiti/20" and index 1 loads "Avatar/Outfiti/2".
		/// </summary>
		int[] materialIDOutfits = new int[]{20,  2, 16,  1, 15, 14, 12, 3,  9, 19,  8, 10,  5,  7, 11, 13,  6,  4,  0, 18, 17, 21, 22};
		/// <summary>
		/// -1 marks costumes whose material is left as it is; e.g. index 1 loads
		/// "Avatar/Kostimi/6".
		/// </summary>
		int[] materialIDCostumes = new int[]{-1,  6, -1, -1, 2, 4, -1, -1, 0, -1,  1,  5, -1, -1, 3, -1};


		// Use this for initialization
		void Start () {


			UgasiSveOutfitObjekte ();
			UgasiSveCostumesObjekte ();




			if (PlayerPrefs.GetInt("characterActive2", 0) != 0)
			{

				AktivirajCostume (PlayerPrefs.GetInt("characterActive2", 0));

			}
			else
			{

				AktivirajOutfit( PlayerPrefs.GetInt ("characterActive3", 0) );

			}


		}





		void AktivirajOutfit (int index)
		{

			outfitObjekti [index].SetActive (true);
			outfitObjekti [index].GetComponent<Renderer> ().material.mainTexture = Resources.Load (pathToResourcesOutFits + materialIDOutfits [index]) as Texture2D;
		}


		void AktivirajCostume(int index)
		{


			costumesObjekti [index].SetActive (true);

			if (materialIDCostumes [index] != -1) {
				costumesObjekti [index].GetComponent<Renderer> ().material.mainTexture = Resources.Load (pathToResourcesCostumes + materialIDCostumes [index]) as Texture2D;
			}

		}


		void UgasiSveOutfitObjekte ()
		{
			for (int i = 0; i < outfitObjekti.Length; i++)
			{
				outfitObjekti [i].SetActive (false);
			}
			
		}


		void UgasiSveCostumesObjekte ()
		{
			for (int i = 0; i < costumesObjekti.Length; i++)
			{
				costumesObjekti [i].SetActive (false);
			}
			
		}

	}
