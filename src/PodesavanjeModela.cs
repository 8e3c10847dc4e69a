/*
 * Places the model this script sits on for each room or activity by copying a position, scale and
 * rotation out of per-room tables, chosen by the stored model size. It can also ease the kitchen
 * scale from an old size to a new one frame by frame, and it sets the belly blend shape. Every
 * room placement goes through Postavi, which cancels a running scale ease, so the placement called
 * last wins.
 */
using UnityEngine;
using System.Collections;

// Postavlja model (objekat na kome je skripta) za svaku sobu: pozicija, velicina i rotacija iz Konstante,
// za velicinu modela 1-6 ("velicinaModela"), i stomak po Konstante.BellyBlendShapeWeight.
public class PodesavanjeModela : MonoBehaviour {

	// Delovi modela sa blendshape-om stomaka (index 0)
	public SkinnedMeshRenderer[] stomakModela;

	/// <summary>
	/// Each table holds six entries, one per model size 1-6, at index size minus one. Vector3 is a
	/// struct, so the values are copied out of Konstante when the component is created, and later
	/// changes to Konstante do not reach these tables.
	/// </summary>
	Vector3[] pozModela = { Konstante.pozModela1, Konstante.pozModela2, Konstante.pozModela3, Konstante.pozModela4, Konstante.pozModela5, Konstante.pozModela6 };
	Vector3[] velModela = { Konstante.velModela1, Konstante.velModela2, Konstante.velModela3, Konstante.velModela4, Konstante.velModela5, Konstante.velModela6 };
	Vector3[] rotModela = { Konstante.rotModela1, Konstante.rotModela2, Konstante.rotModela3, Konstante.rotModela4, Konstante.rotModela5, Konstante.rotModela6 };

	/// <summary>
	/// LerpujVelicinuModela also reads the kitchen tables: the start scale comes from the old
	/// size's entry and the end scale from the new size's entry.
	/// </summary>
	Vector3[] pozModelaKuh = { Konstante.pozModelaKuh1, Konstante.pozModelaKuh2, Konstante.pozModelaKuh3, Konstante.pozModelaKuh4, Konstante.pozModelaKuh5, Konstante.pozModelaKuh6 };
	Vector3[] velModelaKuh = { Konstante.velModelaKuh1, Konstante.velModelaKuh2, Konstante.velModelaKuh3, Konstante.velModelaKuh4, Konstante.velModelaKuh5, Konstante.velModelaKuh6 };
	Vector3[] rotModelaKuh = { Konstante.rotModelaKuh1, Konstante.rotModelaKuh2, Konstante.rotModelaKuh3, Konstante.rotModelaKuh4, Konstante.rotModelaKuh5, Konstante.rotModelaKuh6 };

	Vector3[] pozModelaKup = { Konstante.pozModelaKup1, Konstante.pozModelaKup2, Konstante.pozModelaKup3, Konstante.pozModelaKup4, Konstante.pozModelaKup5, Konstante.pozModelaKup6 };
	Vector3[] velModelaKup = { Konstante.velModelaKup1, Konstante.velModelaKup2, Konstante.velModelaKup3, Konstante.velModelaKup4, Konstante.velModelaKup5, Konstante.velModelaKup6 };
	Vector3[] rotModelaKup = { Konstante.rotModelaKup1, Konstante.rotModelaKup2, Konstante.rotModelaKup3, Konstante.rotModelaKup4, Konstante.rotModelaKup5, Konstante.rotModelaKup6 };

	Vector3[] pozModelaSpav = { Konstante.pozModelaSpav1, Konstante.pozModelaSpav2, Konstante.pozModelaSpav3, Konstante.pozModelaSpav4, Konstante.pozModelaSpav5, Konstante.pozModelaSpav6 };
	Vector3[] velModelaSpav = { Konstante.velModelaSpav1, Konstante.velModelaSpav2, Konstante.velModelaSpav3, Konstante.velModelaSpav4, Konstante.velModelaSpav5, Konstante.velModelaSpav6 };
	Vector3[] rotModelaSpav = { Konstante.rotModelaSpav1, Konstante.rotModelaSpav2, Konstante.rotModelaSpav3, Konstante.rotModelaSpav4, Konstante.rotModelaSpav5, Konstante.rotModelaSpav6 };

	Vector3[] pozModelaTusiranje = { Konstante.pozModelaTusiranje1, Konstante.pozModelaTusiranje2, Konstante.pozModelaTusiranje3, Konstante.pozModelaTusiranje4, Konstante.pozModelaTusiranje5, Konstante.pozModelaTusiranje6 };
	/// <summary>
	/// Only the position differs for the raised pose; PodesiModelIznadTushiranje reuses the shower
	/// scale and rotation tables.
	/// </summary>
	Vector3[] pozModelaTusiranjeGore = { Konstante.pozModelaTusiranjeGore1, Konstante.pozModelaTusiranjeGore2, Konstante.pozModelaTusiranjeGore3, Konstante.pozModelaTusiranjeGore4, Konstante.pozModelaTusiranjeGore5, Konstante.pozModelaTusiranjeGore6 };
	Vector3[] velModelaTusiranje = { Konstante.velModelaTusiranje1, Konstante.velModelaTusiranje2, Konstante.velModelaTusiranje3, Konstante.velModelaTusiranje4, Konstante.velModelaTusiranje5, Konstante.velModelaTusiranje6 };
	Vector3[] rotModelaTusiranje = { Konstante.rotModelaTusiranje1, Konstante.rotModelaTusiranje2, Konstante.rotModelaTusiranje3, Konstante.rotModelaTusiranje4, Konstante.rotModelaTusiranje5, Konstante.rotModelaTusiranje6 };

	/// <summary>
	/// The writing and toilet tables are indexed by the godiste argument minus one, not by the
	/// stored size.
	/// </summary>
	Vector3[] pozModelaPisanje = { Konstante.pozModelaPisanje1, Konstante.pozModelaPisanje2, Konstante.pozModelaPisanje3, Konstante.pozModelaPisanje4, Konstante.pozModelaPisanje5, Konstante.pozModelaPisanje6 };
	Vector3[] velModelaPisanje = { Konstante.velModelaPisanje1, Konstante.velModelaPisanje2, Konstante.velModelaPisanje3, Konstante.velModelaPisanje4, Konstante.velModelaPisanje5, Konstante.velModelaPisanje6 };
	Vector3[] rotModelaPisanje = { Konstante.rotModelaPisanje1, Konstante.rotModelaPisanje2, Konstante.rotModelaPisanje3, Konstante.rotModelaPisanje4, Konstante.rotModelaPisanje5, Konstante.rotModelaPisanje6 };

	Vector3[] pozModelaSranje = { Konstante.pozModelaSranje1, Konstante.pozModelaSranje2, Konstante.pozModelaSranje3, Konstante.pozModelaSranje4, Konstante.pozModelaSranje5, Konstante.pozModelaSranje6 };
	Vector3[] velModelaSranje = { Konstante.velModelaSranje1, Konstante.velModelaSranje2, Konstante.velModelaSranje3, Konstante.velModelaSranje4, Konstante.velModelaSranje5, Konstante.velModelaSranje6 };
	Vector3[] rotModelaSranje = { Konstante.rotModelaSranje1, Konstante.rotModelaSranje2, Konstante.rotModelaSranje3, Konstante.rotModelaSranje4, Konstante.rotModelaSranje5, Konstante.rotModelaSranje6 };

	Vector3[] pozModelaPosleNuzde = { Konstante.pozModelaPosleNuzde1, Konstante.pozModelaPosleNuzde2, Konstante.pozModelaPosleNuzde3, Konstante.pozModelaPosleNuzde4, Konstante.pozModelaPosleNuzde5, Konstante.pozModelaPosleNuzde6 };
	Vector3[] velModelaPosleNuzde = { Konstante.velModelaPosleNuzde1, Konstante.velModelaPosleNuzde2, Konstante.velModelaPosleNuzde3, Konstante.velModelaPosleNuzde4, Konstante.velModelaPosleNuzde5, Konstante.velModelaPosleNuzde6 };
	Vector3[] rotModelaPosleNuzde = { Konstante.rotModelaPosleNuzde1, Konstante.rotModelaPosleNuzde2, Konstante.rotModelaPosleNuzde3, Konstante.rotModelaPosleNuzde4, Konstante.rotModelaPosleNuzde5, Konstante.rotModelaPosleNuzde6 };

	// lerp velicine u kuhinji posle potiona
	bool lerpuje;
	float tLerp;
	Vector3 pocetnaVelicina, krajnjaVelicina;
	/// <summary>
	/// Seconds the ease takes. With 1 second at 60 frames a second, tLerp grows by about 0.017 each
	/// frame and reaches 1 after about 60 frames.
	/// </summary>
	float trajanjeLerpa = 1f;

	int VelicinaModela()
	{
		// Returns 1 when the key was never saved. The value must be 1-6, because callers subtract
		// one and index six-entry tables; size 3, for example, reads entry 2.
		return PlayerPrefs.GetInt("velicinaModela", 1);
	}

	void Postavi(Vector3 pozicija, Vector3 velicina, Vector3 rotacija)
	{
		// Cleared first so that a scale ease still running in Update does not overwrite, on the
		// next frame, the scale set below.
		lerpuje = false;
		transform.localPosition = pozicija;
		transform.localScale = velicina;
		transform.localEulerAngles = rotacija;
	}

	// Dnevna soba
	public void PodesiModel()
	{
		int v = VelicinaModela() - 1;
		Postavi(pozModela[v], velModela[v], rotModela[v]);
	}

	// Level up se gleda u dnevnoj sobi
	public void PodesiModelZaLevelUp()
	{
		PodesiModel();
	}

	public void PodesiModelKuhinja()
	{
		int v = VelicinaModela() - 1;
		Postavi(pozModelaKuh[v], velModelaKuh[v], rotModelaKuh[v]);
	}

	public void PodesiModelKupatilo()
	{
		int v = VelicinaModela() - 1;
		Postavi(pozModelaKup[v], velModelaKup[v], rotModelaKup[v]);
	}

	public void PodesiModelSpavaca()
	{
		int v = VelicinaModela() - 1;
		Postavi(pozModelaSpav[v], velModelaSpav[v], rotModelaSpav[v]);
	}

	public void PodesiModelDressUp()
	{
		// Position and scale are the same for every size; only the rotation follows the size, and
		// it comes from the living room table.
		Postavi(Konstante.pozModelaDressUp, Konstante.velModelaDressUp, rotModela[VelicinaModela() - 1]);
	}

	public void PodesiModelTusiranje()
	{
		int v = VelicinaModela() - 1;
		Postavi(pozModelaTusiranje[v], velModelaTusiranje[v], rotModelaTusiranje[v]);
	}

	// Model podignut iznad tusa dok ulazi u kadu
	public void PodesiModelIznadTushiranje()
	{
		int v = VelicinaModela() - 1;
		Postavi(pozModelaTusiranjeGore[v], velModelaTusiranje[v], rotModelaTusiranje[v]);
	}

	public void PodesiModelPisanje(int godiste)
	{
		// godiste must be 1-6. It is not read from PlayerPrefs, so the caller decides which size's
		// pose is used.
		Postavi(pozModelaPisanje[godiste - 1], velModelaPisanje[godiste - 1], rotModelaPisanje[godiste - 1]);
	}

	public void PodesiModelSranje(int godiste)
	{
		Postavi(pozModelaSranje[godiste - 1], velModelaSranje[godiste - 1], rotModelaSranje[godiste - 1]);
	}

	public void PodesiModelPosleNuzde()
	{
		int v = VelicinaModela() - 1;
		Postavi(pozModelaPosleNuzde[v], velModelaPosleNuzde[v], rotModelaPosleNuzde[v]);
	}

	// Posle baby/adult potiona u kuhinji: model se polako menja od stare do nove velicine
	public void LerpujVelicinuModela(int staraVelicina)
	{
		int v = VelicinaModela() - 1;
		// Position and rotation jump straight to the new size's kitchen pose, and only the scale
		// eases. This method sets the fields directly and does not call Postavi, which would clear
		// lerpuje.
		transform.localPosition = pozModelaKuh[v];
		transform.localEulerAngles = rotModelaKuh[v];
		// staraVelicina is a size 1-6 like the stored one. Going from size 2 to size 3, the scale
		// moves from entry 1 to entry 2.
		pocetnaVelicina = velModelaKuh[staraVelicina - 1];
		krajnjaVelicina = velModelaKuh[v];
		transform.localScale = pocetnaVelicina;
		tLerp = 0;
		// Any later room placement calls Postavi, which stops the ease and keeps the scale Postavi
		// set.
		lerpuje = true;
	}

	void Update()
	{
		if (lerpuje)
		{
			// The step uses Time.deltaTime, so the ease halts while Time.timeScale is 0.
			tLerp += Time.deltaTime / trajanjeLerpa;
			// Vector3.Lerp clamps t to 0-1. When the last step takes tLerp past 1, the scale still
			// lands exactly on the end size.
			transform.localScale = Vector3.Lerp(pocetnaVelicina, krajnjaVelicina, tLerp);
			if (tLerp >= 1)
			{
				lerpuje = false;
			}
		}
	}

	// Stomak prati nivo trudnoce (Konstante.BellyBlendShapeWeight, raste sa levelom)
	public void PodesiNivoTrudnoce()
	{
		for (int i = 0; i < stomakModela.Length; i++)
		{
			// Every listed renderer gets the same weight on blend shape 0, so each renderer needs
			// the belly shape at that index.
			stomakModela[i].SetBlendShapeWeight(0, Konstante.BellyBlendShapeWeight);
		}
	}
}
