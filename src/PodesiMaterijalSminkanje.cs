/*
 * Builds alpha-test masks for makeup materials at start. Each mask is a 1024×1024 texture that is
 * white everywhere except where a cropped texture is pasted at a pixel offset. Start copies the
 * main material's texture onto the makeup head material, then PodesiRupe assigns the masks. Each
 * glitter variant reuses its base mask's texture object.
 */
using UnityEngine;



	public class PodesiMaterijalSminkanje : MonoBehaviour {

		public Material materialSminkanjeGlava;
		public Material materialGlavni;


		public Material RupaCelina;
		public Material RupaKapci;
		public Material RupaKapciGlitter;
		public Material RupaObrazi;
		public Material RupaObraziGlitter;
		public Material RupaUsta;
		public Material RupaUstaGlitter;

		public Texture2D Kapci_Crop;
		public Texture2D Obrascici_Crop;
		public Texture2D OciOstre_Crop;
		public Texture2D Svidelovi_Crop;
		public Texture2D Usta_Crop;


		void PodesiRupe()
	{
		//0.3476562 0.141601563
		RupaCelina.SetTexture ("_AlphaTest", VratiKombinacijuTekstura (1024, 1024, 356,145,Svidelovi_Crop,false));

		//0.359375	0.207035156
		RupaKapci.SetTexture ("_AlphaTest", VratiKombinacijuTekstura (1024, 1024, 368,212,Kapci_Crop,false));

		//0.363281 	0.2109375
		RupaKapciGlitter.SetTexture ("_AlphaTest", VratiKombinacijuTekstura (1024, 1024, 372,216,OciOstre_Crop,true));


		//0.3486328	0.14453125
		RupaObrazi.SetTexture ("_AlphaTest", VratiKombinacijuTekstura (1024, 1024, 357,147,Obrascici_Crop,false));
		RupaObraziGlitter.SetTexture ("_AlphaTest", RupaObrazi.GetTexture("_AlphaTest"));


		//0.4560547	0.1542969
		RupaUsta.SetTexture ("_AlphaTest", VratiKombinacijuTekstura (1024, 1024, 467,158,Usta_Crop,true));
		RupaUstaGlitter.SetTexture ("_AlphaTest", RupaUsta.GetTexture("_AlphaTest"));
	}


	/// <summary>
	/// Visits every pixel, with i as x and j as y. For Svidelovi_Crop at (356,145), the pixel
	/// (360,150) copies the crop's (4,5). GetPixel needs the crop texture to be readable.
	/// </summary>
	Texture2D VratiKombinacijuTekstura(int sirinaTotal,int visinaTotal, int pozX,int pozY, Texture2D tex, bool izostri)
	{
		Texture2D combinedTex = new Texture2D(sirinaTotal, visinaTotal, TextureFormat.ARGB32, false);

		for( int i = 0; i < combinedTex.width; ++i )
		{
			for( int j = 0; j < combinedTex.height; ++j)
			{
				if( i >= pozX && i < (pozX+tex.width)  && j >= pozY && j < (pozY+tex.height) )
				{
					// If we are in the bounds of the newly pasted texture, copy from 
					// the overlay texture.

					Color krajBoja = tex.GetPixel(i - pozX, j - pozY);


					// With izostri, any pixel that doesn't equal Color.white becomes fully
					// transparent, so only white stays opaque.
					if (izostri == true) {
						if (krajBoja != Color.white) {
							krajBoja.a = 0f;
						} 
					}
					combinedTex.SetPixel (i, j, krajBoja);



				}
				else
				{
					combinedTex.SetPixel(i, j, Color.white);
				}
			}
		}
		// Apply uploads the SetPixel changes; without it, materials would not see them.
		combinedTex.Apply();

		return combinedTex;
	}


	// Use this for initialization
	void Start () {

		materialSminkanjeGlava.mainTexture = materialGlavni.mainTexture;


		PodesiRupe ();

	
	}
	




}
