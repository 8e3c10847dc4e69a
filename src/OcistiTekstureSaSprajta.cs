/*
 * On enable, loads the named texture from SobeTexture/Ostalo into the SpriteRenderer's material,
 * and clears it again on disable.
 */
using UnityEngine;




	public class OcistiTekstureSaSprajta : MonoBehaviour {


		public enum Tip
		{KovceziSoba}
		
		public Tip tip;

		public string imeTeksture;
		private SpriteRenderer sprite;

		private     string pathToResourcesKanvasi = "SobeTexture/Ostalo/";





	void OnEnable()
	{
		
		sprite = gameObject.GetComponent<SpriteRenderer> ();

			if (tip == Tip.KovceziSoba)
			{
				// Renderer.material returns this renderer's own material instance, so other
				// sprites keep their textures.
				sprite.material.mainTexture = Resources.Load(pathToResourcesKanvasi + imeTeksture) as Texture2D;
			}

	}
	
	void OnDisable()
	{
		
		
		sprite.material.mainTexture = null;

		
	}
	

}
