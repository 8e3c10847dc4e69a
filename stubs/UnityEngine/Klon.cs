// Stand-in for the Unity engine's Instantiate: clones a GameObject hierarchy with its components; references that point
// inside the original hierarchy are pointed at their clones, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Clones a GameObject tree or a component's object in two passes: KopirajObjekat builds new
	/// objects, transforms and shallow component copies, recording each original-to-copy pair in
	/// one map, then Preusmeri points fields, arrays and generic lists at the mapped copies.
	/// Activation of active copies is held back during copying and runs afterwards only when no
	/// outer build is deferring it.
	/// </summary>
	internal static class Klon
	{
		internal static Object Kloniraj(Object original, Transform parent, bool postaviPoziciju, Vector3 pozicija, Quaternion rotacija)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject izvor = original is Component k ? k.gameObject : original as GameObject;
			if (izvor == null) { Object o = original.KlonPlitak(); o.name = original.name + "(Clone)"; return o; }
			var mapa = new Dictionary<object, object>();
			GameObject kopija;
			bool bilo = Host.OdlozenoBudjenje, biloPrefab = Host.PravimPrefab;
			Host.OdlozenoBudjenje = true; Host.PravimPrefab = false;
			try { kopija = KopirajObjekat(izvor, mapa); }
			finally { Host.OdlozenoBudjenje = bilo; Host.PravimPrefab = biloPrefab; }
			kopija.name = izvor.name + "(Clone)";
			foreach (object o in mapa.Values) if (o is Component c && !(c is Transform)) Preusmeri(c, mapa);
			if (parent != null) kopija.transform.SetParent(parent, false);
			if (postaviPoziciju) { kopija.transform.position = pozicija; kopija.transform.rotation = rotacija; }
			if (!bilo) foreach (GameObject go in GameObject.HijerarhijaOd(kopija).ToList()) if (go.activeInHierarchy) go.Aktiviran();
			return original is Component ok ? (Object)mapa[ok] : kopija;
		}

		static GameObject KopirajObjekat(GameObject izvor, Dictionary<object, object> mapa)
		{
			var go = new GameObject(izvor.name) { tag = izvor.tag, layer = izvor.layer };
			mapa[izvor] = go;
			Transform t = izvor.transform, nt = go.transform;
			nt.localPosition = t.localPosition; nt.localRotation = t.localRotation; nt.localScale = t.localScale;
			if (t is RectTransform rt && nt is RectTransform nrt) { nrt.sizeDelta = rt.sizeDelta; nrt.anchorMin = rt.anchorMin; nrt.anchorMax = rt.anchorMax; nrt.pivot = rt.pivot; }
			mapa[t] = nt;
			foreach (Component c in izvor.komponente)
			{
				if (c is Transform) continue;
				Component nc = (Component)c.KlonPlitak();
				OcistiInterno(nc);
				go.DodajKomponentu(nc);
				mapa[c] = nc;
			}
			foreach (Transform dete in t.deca)
				KopirajObjekat(dete.gameObject, mapa).transform.SetParent(nt, false);
			if (!izvor.activeSelf) go.SetActive(false);
			return go;
		}

		static void OcistiInterno(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				Polje(typeof(MonoBehaviour), "korutine").SetValue(mb, new List<Coroutine>());
				Polje(typeof(MonoBehaviour), "pozivi").SetValue(mb, new List<Host.Poziv>());
				mb.probudjenoBudjenje = false; mb.pokrenutStart = false;
			}
			if (c is IKlonira kl) kl.PosleKloniranja();
		}

		static FieldInfo Polje(Type t, string ime) { return t.GetField(ime, BindingFlags.Instance | BindingFlags.NonPublic); }

		static void Preusmeri(Component c, Dictionary<object, object> mapa)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null || f.IsInitOnly) continue;
					if (v is Object o && mapa.TryGetValue(o, out object n)) f.SetValue(c, n);
					else if (v is Array niz && typeof(Object).IsAssignableFrom(niz.GetType().GetElementType()))
					{
						Array kopija = (Array)niz.Clone();
						for (int i = 0; i < kopija.Length; i++) if (kopija.GetValue(i) is object e && mapa.TryGetValue(e, out object ne)) kopija.SetValue(ne, i);
						f.SetValue(c, kopija);
					}
					else if (v is IList lista && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
					{
						IList kopija = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in lista) kopija.Add(e != null && mapa.TryGetValue(e, out object ne) ? ne : e);
						f.SetValue(c, kopija);
					}
				}
		}
	}

	/// <summary>A stand-in component whose own state must not be shared with its clone.</summary>
	internal interface IKlonira { void PosleKloniranja(); }
}
