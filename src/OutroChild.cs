/*
 * Makes Outro hide its listed scene objects whenever this child is enabled.
 */
using UnityEngine;

public class OutroChild : MonoBehaviour 
{
	public GameObject OutroMain;

	void OnEnable()
	{
		OutroMain.GetComponent<Outro>().SrediOutro();
	}
}
