/*
 * Shows the saved hat or hair object in another scene. A nonzero "characterActive2" picks from
 * kapeKoseKostimi by that value; otherwise "characterActive5" picks from kapeKoseRegular. A few
 * indexes also get a hair texture from Avatar/Kose/ on the renderer's own material instance, and
 * the rest are only activated. Saved values must fall inside the arrays.
 */
using UnityEngine;



	public class PodesiKapeKoseDrugeScene : MonoBehaviour {


	public		GameObject[] 			kapeKoseKostimi;
	public		GameObject[] 			kapeKoseRegular;


	private     string pathToResourcesHair = "Avatar/Kose/";
		


	// Use this for initialization
	void Start () {


		// Because zero goes to the else branch, kapeKoseKostimi[0] is never activated here.
		if (PlayerPrefs.GetInt("characterActive2", 0) != 0)
		{
			int indexUsed = PlayerPrefs.GetInt("characterActive2", 0);

			kapeKoseKostimi[indexUsed].SetActive(true);


			// Costume index to texture name: 15→"3", 11→"7", 5→"5", 4→"1", 8→"11"; e.g. index 8
			// loads "Avatar/Kose/11".
			if(indexUsed == 15)
			{
				//Flower tiara
				kapeKoseKostimi[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "3") as Texture2D;
			}
			else if (indexUsed == 11)
			{
				//Heart bow
				kapeKoseKostimi[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "7") as Texture2D;
			}
			else if (indexUsed == 5)
			{
				//Flower bow
				kapeKoseKostimi[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "5") as Texture2D;
			}
			else if (indexUsed == 4)
			{
				//UnicornHorn
				kapeKoseKostimi[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "1") as Texture2D;
			}
			else if (indexUsed == 8)
			{
				//Crown
				kapeKoseKostimi[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "11") as Texture2D;
			}

		}
		else
		{

			// Defaults to 0, so with no saved value kapeKoseRegular[0] is shown.
			int indexUsed = PlayerPrefs.GetInt("characterActive5", 0);

			kapeKoseRegular[indexUsed].SetActive(true);

			// Regular index to texture name: 6→"0", 7→"2", 8→"4", 9→"6", 11→"10".
			if(indexUsed == 6)
			{
				//Elves
				kapeKoseRegular[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "0") as Texture2D;
			}
			else if (indexUsed == 7)
			{
				//Clipz
				kapeKoseRegular[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "2") as Texture2D;
			}
			else if (indexUsed == 8)
			{
				//Beanie
				kapeKoseRegular[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "4") as Texture2D;
			}
			else if (indexUsed == 9)
			{
				//Bunny
				kapeKoseRegular[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "6") as Texture2D;
			}
			else if (indexUsed == 11)
			{
				//Backwards Hat
				kapeKoseRegular[indexUsed].transform.GetComponent<Renderer>().material.mainTexture = Resources.Load(pathToResourcesHair + "10") as Texture2D;
			}
		}

	
	}
	




}
