/*
 * The player's finger on the manicure hand, on the second child of the BojenjeNoktijuSve object.
 * A press on one of the stickers carries it with the finger (ManikirStickerDrag); any other press
 * lays polish (ManikirPolish). While polishing, each frame the finger is over the nails leaves a
 * DecalEntity of the chosen colour at that point of the nail texture under holderDecals, and one
 * under holderMaskDecals, black where glitter is on and white where it is off. A sticker let go
 * over the nails leaves a decal with its sprite and colour there and goes back to its place. On
 * release BojenjeNoktijuSve saves the decals into the textures; until it answers with SacuvaoSliku
 * the finger paints nothing.
 */
using UnityEngine;

public class BojenjeNoktiju : MonoBehaviour 
{
	public Color[]		bojeLakova;
	public Transform[]	stikeri;
	/// <summary>
	/// Scale of a decal on the nail texture, which the render camera sees as a square of side 2*orthographicSize.
	/// </summary>
	public float		velicinaDecala = 1f;

	private BojenjeNoktijuSve bojenje;
	private VrstaPokazivaca pokazivac = VrstaPokazivaca.Klik;
	private int			izabranLak;
	private Transform	stiker;
	private Vector3		pocPozStikera;
	private bool		cuva;

	void Awake()
	{
		bojenje = transform.parent.GetComponent<BojenjeNoktijuSve>();
	}

	/// <summary>
	/// Called by a polish button with its index in bojeLakova.
	/// </summary>
	public void IzaberiLak(int broj)
	{
		izabranLak = broj;
	}

	void Update()
	{
		if(cuva)
		{
			return;
		}
		Vector3 uv;
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			pokazivac = VrstaPokazivaca.ManikirPolish;
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && System.Array.IndexOf(stikeri, hit.transform) >= 0)
			{
				stiker = hit.transform;
				pocPozStikera = stiker.position;
				pokazivac = VrstaPokazivaca.ManikirStickerDrag;
			}
		}

		if(Input.GetMouseButton(0))
		{
			if(pokazivac == VrstaPokazivaca.ManikirStickerDrag)
			{
				stiker.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.WorldToScreenPoint(stiker.position).z));
			}
			else if(pokazivac == VrstaPokazivaca.ManikirPolish && NaNoktima(out uv))
			{
				NoviDecal(bojenje.holderDecals, bojeLakova[izabranLak], uv);
				NoviDecal(bojenje.holderMaskDecals, BojenjeNoktijuSve.glitterUkljucen ? Color.black : Color.white, uv);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(pokazivac == VrstaPokazivaca.ManikirStickerDrag)
			{
				stiker.position = pocPozStikera;
				if(NaNoktima(out uv))
				{
					SpriteRenderer sr = stiker.GetComponent<SpriteRenderer>();
					NoviDecal(bojenje.holderDecals, sr.color, uv).GetComponent<SpriteRenderer>().sprite = sr.sprite;
					cuva = true;
					bojenje.SacuvajSlikuZaStikereBezMat();
				}
			}
			else if(pokazivac == VrstaPokazivaca.ManikirPolish && bojenje.holderDecals.childCount > 0)
			{
				cuva = true;
				bojenje.SamoSacuvajSlikuLak();
			}
			pokazivac = VrstaPokazivaca.Klik;
		}
	}

	/// <summary>
	/// Where the finger is on the nail texture, as a position under the decal holders.
	/// </summary>
	bool NaNoktima(out Vector3 uv)
	{
		RaycastHit hit;
		uv = Vector3.zero;
		if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform == bojenje.noktiSkin.transform)
		{
			uv = new Vector3(hit.textureCoord.x - bojenje.rtCamera.orthographicSize, hit.textureCoord.y - bojenje.rtCamera.orthographicSize, 0f);
			return true;
		}
		return false;
	}

	GameObject NoviDecal(Transform holder, Color boja, Vector3 uv)
	{
		GameObject decal = (GameObject)Instantiate(Resources.Load("TexturePainter-Instances/DecalEntity"));
		decal.transform.parent = holder;
		decal.transform.localPosition = uv;
		decal.transform.localScale = Vector3.one * velicinaDecala;
		decal.GetComponent<SpriteRenderer>().color = boja;
		return decal;
	}

	/// <summary>
	/// Sent by BojenjeNoktijuSve once the decals are in the textures and destroyed.
	/// </summary>
	void SacuvaoSliku()
	{
		cuva = false;
	}
}
