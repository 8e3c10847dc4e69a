/*
 * Scrolls a water material's waves by writing a time-based offset into its _WaveOffset, each frame
 * and also in the editor.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
	[ExecuteInEditMode]
	public class WaterBasic : MonoBehaviour
	{
		void Update()
		{
			Renderer renderer = GetComponent<Renderer>();
			if (!renderer) return;

			Material mat = renderer.sharedMaterial;
			if (!mat) return;

			Vector4 waveSpeed = mat.GetVector("WaveSpeed");
			float waveScale = mat.GetFloat("_WaveScale");

			float t = (Time.time / 20.0f);
			Vector4 offsetClamped = (waveSpeed * (t * waveScale));
			// Each component wraps into [0,1); at 40 s with speed 1.5 and scale 0.5, the offset is
			// 1.5, which is written as 0.5.
			Vector4 vClamped = new Vector4(Mathf.Repeat(offsetClamped.x, 1.0f), Mathf.Repeat(offsetClamped.y, 1.0f), Mathf.Repeat(offsetClamped.z, 1.0f), Mathf.Repeat(offsetClamped.w, 1.0f));

			mat.SetVector("_WaveOffset", vClamped);


		}
	}
}
