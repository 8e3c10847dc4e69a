/*
 * Deactivates or destroys this GameObject once its particle system and all child systems have
 * finished. OnEnable starts a check that runs every half second, so the object lives up to 0.5
 * seconds past its last particle.
 */
using System.Collections;
using UnityEngine;

// Automatically destroys the GameObject if all Particle Systems have stopped emitting
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.5f);
			if (this.GetComponent<ParticleSystem>().IsAlive(true) == false)
			{
				if (OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				break;
			}
		}
	}
}
