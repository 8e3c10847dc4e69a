/*
 * On the particles made when a sticker is placed: they remove themselves after a while, or at once
 * when the album pages are shown again.
 */
using UnityEngine;

public class StickersDestroyAfter : MonoBehaviour
{
	public float time = 2f;

	void Start()
	{
		Destroy(gameObject, time);
	}

	public void DestroyNow()
	{
		Destroy(gameObject);
	}
}
