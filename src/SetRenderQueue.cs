/*
 * On enable, copies render queues from m_queues onto the renderer's materials in order, stopping
 * at the shorter array.
 */
using UnityEngine;

[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
	[SerializeField]
	protected int[] m_queues = new int[]{3000};

	void OnEnable()
	{
		var materials = GetComponent<Renderer>().materials;
		for(int index = 0; index < materials.Length && index < m_queues.Length; index++)
		{
			materials[index].renderQueue = m_queues[index];
		}
	}
}
