/*
 * Keeps two paintable textures, the nail colours and the glitter mask, in step with what the
 * render textures hold and with PNG files in persistent storage. On Awake the painting material is
 * applied, the storage folder is created if absent, and the last saved images are loaded;
 * OnDisable writes both textures back. Saving a finished coat is a coroutine that copies the
 * render textures into the textures, destroys the decal objects and notifies the second child.
 * ResetujCeluSliku reloads the "Original" PNGs, which this class reads but never writes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

public class BojenjeNoktijuSve : MonoBehaviour 
{
	public Camera		rtCamera;
	public RenderTexture rt;
	public RenderTexture rtMask;
	public Texture2D 	tekturaZaNokti;
	public Texture2D 	tekturaMaskaZaGlitter;
	public SkinnedMeshRenderer noktiSkin;
	public Material		noktiDokBojiMat;
	public Material		noktiNormalanMat;
	public static bool	glitterUkljucen = true;

	/// <summary>
	/// Parents whose children ClearDecals destroys once a save has copied the render textures.
	/// </summary>
	public Transform	holderDecals;
	public Transform	holderMaskDecals;


	#region functions
	void Awake()
	{
		UpalioLakiranje();

		// MANIKIR
		if(!Directory.Exists(Application.persistentDataPath + "/OriginalSlikeManikir"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/OriginalSlikeManikir");
		}
		UcitajTrenutneSlike();
	}

	void OnDisable()
	{
		SacuvajTrenutneSlike();	

	}

	public void ResetujCeluSliku()
	{
		byte[] bytes;
		
		string pathZaNokti = Application.persistentDataPath + "/OriginalSlikeManikir"+"/tekturaZaNoktiOriginal.png";
		
		// When an original file is missing, that texture keeps its current pixels and only a log
		// line is written.
		if(File.Exists(pathZaNokti))
		{
			bytes = File.ReadAllBytes(pathZaNokti);
			tekturaZaNokti.LoadImage(bytes);
		}
		else
		{
			Debug.Log("FaliSlika: tekturaZaNoktiOriginal");
		}
		
		string pathZaGlitter = Application.persistentDataPath + "/OriginalSlikeManikir"+"/tekturaMaskaZaGlitterOriginal.png";
		
		if(File.Exists(pathZaGlitter))
		{
			bytes = File.ReadAllBytes(pathZaGlitter);
			tekturaMaskaZaGlitter.LoadImage(bytes);
		}
		else
		{
			Debug.Log("FaliSlika: tekturaMaskaZaGlitterOriginal");
		}
	}

	void SacuvajTrenutneSlike()
	{
		// MANIKIR
		byte[] bytes = tekturaZaNokti.EncodeToPNG();
		var path = Application.persistentDataPath + "/OriginalSlikeManikir"+"/tekturaZaNokti.png";
		File.WriteAllBytes(path, bytes);

		byte[] bytes2 = tekturaMaskaZaGlitter.EncodeToPNG();
		var path2 = Application.persistentDataPath + "/OriginalSlikeManikir"+"/tekturaMaskaZaGlitter.png";
		File.WriteAllBytes(path2, bytes2);

		// Records in PlayerPrefs that a save has happened; the stored value itself is not read in
		// this class.
		PlayerPrefs.SetString("SacuvaoOriginale","aaa");

	}

	/// <summary>
	/// Prefers the last session's save over the original file. If neither nail file exists it
	/// returns before looking at the glitter files, so both textures keep the pixels they already
	/// have.
	/// </summary>
	void UcitajTrenutneSlike()
	{
		// MANIKIR
		byte[] bytes;
		
		string pathZaNokti = Application.persistentDataPath + "/OriginalSlikeManikir"+"/tekturaZaNokti.png";
		string pathZaNoktiOriginal = Application.persistentDataPath + "/OriginalSlikeManikir"+"/tekturaZaNoktiOriginal.png";
		string trazenaPutanja = string.Empty;
		if(File.Exists(pathZaNokti))
		{
			trazenaPutanja = pathZaNokti;
		}
		else if(File.Exists(pathZaNoktiOriginal))
		{
			trazenaPutanja = pathZaNoktiOriginal;
		}
		else{
			return;
		}
		bytes = File.ReadAllBytes(trazenaPutanja);
		tekturaZaNokti.LoadImage(bytes);

		string pathZaGlitter = Application.persistentDataPath + "/OriginalSlikeManikir"+"/tekturaMaskaZaGlitter.png";
		string pathZaGlitterOriginal = Application.persistentDataPath + "/OriginalSlikeManikir"+"/tekturaMaskaZaGlitterOriginal.png";
		string trazenaPutanjaGlitter = string.Empty;
		if(File.Exists(pathZaGlitter))
		{
			trazenaPutanjaGlitter = pathZaGlitter;
		}
		else if(File.Exists(pathZaGlitterOriginal))
		{
			trazenaPutanjaGlitter = pathZaGlitterOriginal;
		}
		else{
			return;
		}
		bytes = File.ReadAllBytes(trazenaPutanjaGlitter);
		tekturaMaskaZaGlitter.LoadImage(bytes);
	}




	public void SacuvajSlikuZaStikereBezMat()
	{
		StartCoroutine("SacuvajSlikuLakiranje");
	}

	/// <summary>
	/// Sticker and lacquer modes use the same painting material.
	/// </summary>
	public void UpalioStikere()
	{
		Debug.Log("UpalioStikere");
		noktiSkin.material = noktiDokBojiMat;
	}

	public void UpalioLakiranje()
	{
		Debug.Log("UpalioLakiranje");
		noktiSkin.material = noktiDokBojiMat;
	}

	public void UgasioLakiranjeEkran()
	{
		Debug.Log("UgasioLakiranjeEkran");
		// Unlike the other material switches, this one tolerates an unassigned renderer.
		if(noktiSkin != null)
		{
			noktiSkin.material = noktiNormalanMat;
		}
	}



	void ClearDecals()
	{
		int brojDecala = holderDecals.childCount;
		int brojMaskaDecala = holderMaskDecals.childCount;
		// Children are gathered before any is destroyed, so every GetChild index refers to the
		// original order.
		GameObject[] deca = new GameObject[brojDecala];
		GameObject[] deca2 = new GameObject[brojMaskaDecala];
		
		for (int i=0; i<brojDecala; i++)
		{
			deca[i] = holderDecals.GetChild(i).gameObject;
		}
		
		for (int i=0; i<brojMaskaDecala; i++)
		{
			deca2[i] = holderMaskDecals.GetChild(i).gameObject;
		}
		
		for (int i=0; i<brojDecala; i++)
		{
			Destroy(deca[i]);
		}
		for (int i=0; i<brojMaskaDecala; i++)
		{
			Destroy(deca2[i]);
		}
	}
	#endregion

	#region IEnumerators
	public void SamoSacuvajSlikuLak()
	{
		StartCoroutine("SacuvajSlikuLakiranje");
	}
	/// <summary>
	/// Waiting for end of frame lets the cameras finish rendering before ReadPixels; the nail
	/// colours and the mask are read on separate frames.
	/// </summary>
	IEnumerator SacuvajSlikuLakiranje()
	{
		Debug.Log("SacuvajSlikuLakiranje");
		yield return new WaitForEndOfFrame();

		RenderTexture.active = rt;
		// Point filtering and clamping keep the painted pixels sharp and stop the edges from
		// wrapping when sampled.
		tekturaZaNokti.filterMode = FilterMode.Point;
		tekturaZaNokti.wrapMode = TextureWrapMode.Clamp;
		// Copies a 512×512 block from the bottom-left corner of the active render texture to
		// position 0,0, so the texture must be at least that size; Apply(false) uploads it without
		// rebuilding mipmaps.
		tekturaZaNokti.ReadPixels(new Rect(0,0,512,512), 0,0);
		tekturaZaNokti.Apply(false);
		RenderTexture.active = null;
		
		yield return new WaitForEndOfFrame();
		
		RenderTexture.active = rtMask;
		tekturaMaskaZaGlitter.filterMode = FilterMode.Point;
		tekturaMaskaZaGlitter.wrapMode = TextureWrapMode.Clamp;
		tekturaMaskaZaGlitter.ReadPixels(new Rect(0,0,512,512), 0,0);
		tekturaMaskaZaGlitter.Apply(false);
		RenderTexture.active = null;
		
		yield return new WaitForEndOfFrame();
		ClearDecals();
		// Decals are destroyed only after both copies, so their strokes are already kept in the
		// textures. SendMessage requires the second child and a receiver for "SacuvaoSliku".
		transform.GetChild(1).SendMessage("SacuvaoSliku");
	}
	




	#endregion
}
