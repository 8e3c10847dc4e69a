/*
 * The chest-sharing panel of the shop (CodeShareIngDeo): the premium chest opens with a friend's
 * code (CodeShareIngEnterCode) and the player's own code can be shared with friends
 * (CodeShareIngCMyCode). Closing it (its close button or Escape, which the shop leaves to it)
 * brings back the shop's chests.
 */
using UnityEngine;

public class CodeShareIng : MonoBehaviour
{
	public GameObject CodeShareIngEntercode;
	public GameObject CodeShareingCMyCode;
	/// <summary>The shop's chests part, hidden while this panel is open.</summary>
	public GameObject kovceziDeo;

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Zatvori();
		}
	}

	public void Zatvori()
	{
		kovceziDeo.SetActive(true);
		gameObject.SetActive(false);
	}
}
