using UnityEngine;
using Xunit;

/// <summary>The fidget spinner's scene (14): the spinner turns by the player's swipe and Escape leads home.</summary>
public class FidgetTest : Igra
{
	[Fact]
	public void PotezVrtiSpinnerAEscapeVodiKuciKrozUcitavanje()
	{
		Host.LoadScenes = false;
		MedjuScenaLoader.sceneForLoadMedjuscena = 10;
		FidgetSpin spinner = Objekat<FidgetSpin>("Spinner", f => { f.speed = 0.02f; f.gameObject.AddComponent<Rigidbody>().angularDrag = 0.5f; });
		Rigidbody telo = spinner.GetComponent<Rigidbody>();
		Host.Frame();

		// swipe of 200 pixels to the right: 4 rad/s, slowing down by the drag
		Host.MouseDown(new Vector3(100, 300, 0));
		Host.MouseMove(new Vector3(200, 300, 0));
		Host.MouseUp(new Vector3(300, 300, 0));
		Assert.InRange(telo.angularVelocity.z, 3.9f, 4f);
		Host.Run(0.5f);
		Assert.InRange(telo.angularVelocity.z, 3f, 3.2f);
		Assert.InRange(Quaternion.Angle(Quaternion.identity, spinner.transform.rotation), 95f, 105f);

		Host.Key(KeyCode.Escape);
		Assert.Equal(1, Host.RequestedScene);
		Assert.Equal(2, MedjuScenaLoader.sceneForLoadMedjuscena);
	}
}
