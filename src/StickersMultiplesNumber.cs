/*
 * Start and Update are empty, so the component does nothing.
 */
using UnityEngine;

public class StickersMultiplesNumber : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
