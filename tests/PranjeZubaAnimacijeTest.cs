/*
 * Checks the tooth-brushing state scripts on an Animator. In the idle state the listening object
 * turns on. When the brushing animation ends, the animation number goes from 72 to 1000 and
 * listening turns off.
 */
using UnityEngine;
using Xunit;

public class PranjeZubaAnimacijeTest : Igra
{
	[Fact]
	public void PosleAnimacijeModelJeUIdluIUIdluSlusa()
	{
		Animator avatar = null;
		GameObject slusanje = null;
		Objekat<KontrolaAnimacija_PranjeZuba>("KontrolaAnimacija_PranjeZuba", k =>
		{
			avatar = new GameObject("Avatar").AddComponent<Animator>();
			slusanje = new GameObject("Slusanje");
			slusanje.SetActive(false);
			k.avatarAnimator = avatar; k.objekatZaSlushanje = slusanje;
		});

		avatar.Behaviours.Add(ScriptableObject.CreateInstance<SkriptaZaStanjeSlusanja_PranjeZuba>());
		avatar.Play("IdlePranjeZuba");
		Host.Run(0.4f);
		Assert.True(slusanje.activeSelf);

		avatar.Behaviours.Clear();
		avatar.Behaviours.Add(ScriptableObject.CreateInstance<SkriptaZaStanjaScenaPranjaZuba>());
		avatar.SetInteger("BrojAnimacije", 72);
		avatar.Play("PereZube");
		Host.Run(0.5f);
		Assert.Equal(72, avatar.GetInteger("BrojAnimacije"));
		// After 1.1 in total the brushing animation has ended.
		Host.Run(0.6f);
		Assert.Equal(1000, avatar.GetInteger("BrojAnimacije"));
		Assert.False(slusanje.activeSelf);
	}
}
