/*
 * Asks Unity to release unused assets each time this component is enabled.
 */
using UnityEngine;

public class SaveLoadScenaSplashLogo : MonoBehaviour {
	
	void OnEnable()
	{
		Resources.UnloadUnusedAssets ();
	}
}
