/*
 * The album tutorial's hands: the moving hand slides from the sticker to its place on the page again
 * and again; the standing hand waits while the page of the sticker is not shown.
 */
using UnityEngine;

public class StickersTutorial : MonoBehaviour
{
	public Transform hand;
	public GameObject standingHand;
	public float speed = 3f;

	Vector3 startPos;
	Vector3 endPos;

	public void SetStartAndEndPosition(Vector3 start, Vector3 end)
	{
		startPos = new Vector3(start.x, start.y, hand.position.z);
		endPos = new Vector3(end.x, end.y, hand.position.z);
		hand.position = startPos;
	}

	public void ActivateHand()
	{
		hand.gameObject.SetActive(true);
	}

	public void DeactivateHand()
	{
		hand.gameObject.SetActive(false);
	}

	public void ActivateStandingHand()
	{
		standingHand.SetActive(true);
	}

	public void DeactivateStandingHand()
	{
		standingHand.SetActive(false);
	}

	void Update()
	{
		if (hand.gameObject.activeSelf)
		{
			hand.position = Vector3.MoveTowards(hand.position, endPos, speed * Time.deltaTime);
			if ((hand.position - endPos).magnitude < 0.01f)
			{
				hand.position = startPos;
			}
		}
	}
}
