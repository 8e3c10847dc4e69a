/*
 * Loads a named texture into a material while the object is enabled and clears it again when the
 * object is disabled. The folder comes from tip and the file name from imeTeksture. mat is the
 * material asset itself, so the change shows on every renderer that uses it. A missing file makes
 * the as-cast yield null, which leaves the material without a texture.
 */
using UnityEngine;



	public class OcistiTekstureSaMaterijala : MonoBehaviour {

		/// <summary>
		/// Each value selects one path below; Kanvasi and Konzole share a folder.
		/// </summary>
		public enum Tip
		{Kanvasi, Konzole, Kuhinja, Kupatilo, Spavaca, Kostimi, Naocare, Kose, OutFit, TepisiZajednicki, PodoviZajednicki, ZidoviZajednicki, StoljanaciZajednicki, PosteljineZajednicki}
		
		public Tip tip;

		public string imeTeksture;
		public Material mat;

		/// <summary>
		/// Paths are relative to a Resources folder and end in '/', so imeTeksture is appended
		/// directly, e.g. "Avatar/Kose/" plus "3" gives "Avatar/Kose/3".
		/// </summary>
		private     string pathToResourcesSpavaca = "SobeTexture/SpavacaTexture/";
		private     string pathToResourcesKanvasi = "SobeTexture/KanvasiKonzoleTexture/";
		private     string pathToResourcesKuhinja = "SobeTexture/KuhinjaTexture/";
		private     string pathToResourcesKupatilo = "SobeTexture/KupatiloTexture/";
		private     string pathToResourcesKostimi = "Avatar/KostimiOstali/";
		private     string pathToResourcesNaocare = "Avatar/Naocare/";
		private     string pathToResourcesKose = "Avatar/Kose/";
		private     string pathToResourcesOutFit = "Avatar/OutFits/";
		private     string pathToResourcesTepisiZajednicki = "MenjanjeSoba/PaterniTepisiZajednicki/";
		private     string pathToResourcesPodoviZajednicki = "MenjanjeSoba/PaterniPodoviZajednicki/";
		private     string pathToResourcesZidoviZajednicki = "MenjanjeSoba/ZajednickiPaterniZid/";
		private     string pathToResourcesStoljnaciZajednicki = "MenjanjeSoba/PaterniStoljnaci/";
		private     string pathToResourcesPosteljineZajednicki = "MenjanjeSoba/PaterniStoljnaci/";




		void OnEnable()
	{


		// With no material assigned, the component does nothing on enable or disable.
		if (mat != null)
		{
			// Every Tip value has its own branch; a newly added value needs its own branch or
			// nothing is loaded for it.
			if (tip == Tip.Kanvasi)
			{
				mat.mainTexture = Resources.Load(pathToResourcesKanvasi + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.Konzole)
			{
				mat.mainTexture = Resources.Load(pathToResourcesKanvasi + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.Kuhinja)
			{
				mat.mainTexture = Resources.Load(pathToResourcesKuhinja + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.Kupatilo)
			{
				mat.mainTexture = Resources.Load(pathToResourcesKupatilo + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.Spavaca)
			{
				mat.mainTexture = Resources.Load(pathToResourcesSpavaca + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.Kostimi)
			{
				mat.mainTexture = Resources.Load(pathToResourcesKostimi + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.Naocare)
			{
				mat.mainTexture = Resources.Load(pathToResourcesNaocare + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.Kose)
			{
				mat.mainTexture = Resources.Load(pathToResourcesKose + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.OutFit)
			{
				mat.mainTexture = Resources.Load(pathToResourcesOutFit + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.PodoviZajednicki)
			{
				mat.mainTexture = Resources.Load(pathToResourcesPodoviZajednicki + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.TepisiZajednicki)
			{
				mat.mainTexture = Resources.Load(pathToResourcesTepisiZajednicki + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.ZidoviZajednicki)
			{
				mat.mainTexture = Resources.Load(pathToResourcesZidoviZajednicki + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.StoljanaciZajednicki)
			{
				mat.mainTexture = Resources.Load(pathToResourcesStoljnaciZajednicki + imeTeksture) as Texture2D;
			}
			else if (tip == Tip.PosteljineZajednicki)
			{
				mat.mainTexture = Resources.Load(pathToResourcesPosteljineZajednicki + imeTeksture) as Texture2D;
			}


		}



	}
	
	/// <summary>
	/// Clearing mainTexture drops this material's reference, so Resources.UnloadUnusedAssets can
	/// release the texture once nothing else holds it.
	/// </summary>
	void OnDisable()
	{
		if (mat != null)
		{
			mat.mainTexture = null;
		}

	}


}
