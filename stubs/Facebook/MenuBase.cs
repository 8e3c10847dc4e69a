// Stands in for MenuBase of the Facebook SDK's example scenes (Facebook.Unity.Example): a menu whose buttons
// GetGui draws and whose requests' outcomes HandleResult logs.
using UnityEngine;

namespace Facebook.Unity.Example
{
	internal abstract class MenuBase : MonoBehaviour
	{
		protected abstract void GetGui();

		protected void OnGUI()
		{
			GetGui();
		}

		protected bool Button(string label)
		{
			return GUILayout.Button(label);
		}

		protected void HandleResult(IResult result)
		{
			Debug.Log(result == null ? "Null Response" : result.ToString());
		}
	}
}
