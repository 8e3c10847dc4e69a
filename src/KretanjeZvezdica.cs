/*
 * Moves the object at a constant speed toward a fixed target each frame and destroys it 0.8
 * seconds after it is enabled.
 */
using UnityEngine;
using System.Collections;

public class KretanjeZvezdica : MonoBehaviour
{
	public Vector3 target;
	public float speed;
	void OnEnable()
	{
		StartCoroutine("UnistiSe");
	}

	IEnumerator UnistiSe()
	{
		yield return new WaitForSeconds(0.8f);
		Destroy(gameObject);
	}

	void Update()
	{
		float step = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target, step);
	}
}
