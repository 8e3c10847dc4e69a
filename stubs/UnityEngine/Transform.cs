// Stand-in for the Unity engine's Transform and RectTransform: the hierarchy, Find by name or path, local and world
// position, rotation and scale.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> deca = new List<Transform>();
		Transform roditelj;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// This stub never sets hasChanged when the transform moves, unlike Unity, which sets it
		/// true on any change to position, rotation or scale.
		/// </summary>
		public bool hasChanged { get; set; }

		internal Transform() { }

		public Transform parent { get { return roditelj; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.roditelj != null) t = t.roditelj; return t; } }
		public int childCount { get { return deca.Count; } }
		public Transform GetChild(int index) { return deca[index]; }
		public int GetSiblingIndex() { return roditelj == null ? 0 : roditelj.deca.IndexOf(this); }
		public void SetSiblingIndex(int index) { if (roditelj == null) return; roditelj.deca.Remove(this); roditelj.deca.Insert(Mathf.Clamp(index, 0, roditelj.deca.Count), this); }
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.roditelj) if (t == p) return true; return false; }
		public IEnumerator GetEnumerator() { return deca.ToList().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 poz = position; Quaternion rot = rotation; Vector3 sk = lossyScale;
			bool bioAktivan = gameObject.activeInHierarchy;
			if (roditelj != null) roditelj.deca.Remove(this);
			roditelj = p;
			if (p != null) p.deca.Add(this);
			if (worldPositionStays)
			{
				position = poz; rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(Deli(sk.x, ps.x), Deli(sk.y, ps.y), Deli(sk.z, ps.z));
			}
			if (!bioAktivan && gameObject.activeInHierarchy)
				foreach (GameObject go in GameObject.HijerarhijaOd(gameObject).ToList()) if (go.activeInHierarchy) go.Aktiviran();
		}
		static float Deli(float a, float b) { return b == 0f ? a : a / b; }

		/// <summary>A child by name, or by path "a/b/c"; inactive children too.</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string deo in n.Split('/'))
			{
				if (deo.Length == 0) continue;
				t = deo == ".." ? t.roditelj : t.deca.FirstOrDefault(d => d.gameObject.name == deo);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string n) { return Find(n); }

		public Vector3 position
		{
			get { return roditelj == null ? localPosition : roditelj.TransformPoint(localPosition); }
			set { localPosition = roditelj == null ? value : roditelj.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return roditelj == null ? localRotation : roditelj.rotation * localRotation; }
			set { localRotation = roditelj == null ? value : Quaternion.Inverse(roditelj.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return roditelj == null ? localScale : Vector3.Scale(roditelj.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Deli(l.x, s.x), Deli(l.y, s.y), Deli(l.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Translate(Vector3 t) { Translate(t, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 t, Space relativeTo) { position += relativeTo == Space.Self ? TransformDirection(t) : t; }
		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
		}
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { Vector3 d = worldPosition - position; if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d); }
		public void DetachChildren() { foreach (Transform t in deca.ToList()) t.SetParent(null); }
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// This copies localPosition and ignores the anchors and pivot. In Unity, anchoredPosition
		/// is measured from the anchor reference point, so the two agree only in simple layouts.
		/// </summary>
		public Vector2 anchoredPosition { get { return new Vector2(localPosition.x, localPosition.y); } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
		public Vector2 sizeDelta = new Vector2(100f, 100f);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		/// <summary>
		/// These are plain fields here, tied to neither position nor size. In Unity they are
		/// derived from the anchored position, sizeDelta and the anchors.
		/// </summary>
		public Vector2 offsetMin, offsetMax;
		/// <summary>
		/// This is built from sizeDelta and pivot alone and ignores the anchors. With the default
		/// 100×100 size and centred pivot it gives (-50, -50, 100, 100). Unity also widens the rect
		/// by the anchor spread.
		/// </summary>
		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
		public void GetWorldCorners(Vector3[] corners)
		{
			Rect r = rect;
			corners[0] = TransformPoint(new Vector3(r.xMin, r.yMin)); corners[1] = TransformPoint(new Vector3(r.xMin, r.yMax));
			corners[2] = TransformPoint(new Vector3(r.xMax, r.yMax)); corners[3] = TransformPoint(new Vector3(r.xMax, r.yMin));
		}
		public void SetSizeWithCurrentAnchors(Axis axis, float size) { if (axis == Axis.Horizontal) sizeDelta.x = size; else sizeDelta.y = size; }
		public enum Axis { Horizontal = 0, Vertical = 1 }
	}
}
