/*
 * Exposes blend-shape weights of one skinned mesh renderer: a reader and a writer by index, plus
 * an average over indices 6 through 10.
 */
using UnityEngine;

public class MainModelController_PranjeZuba : MonoBehaviour {
	public SkinnedMeshRenderer prljavstineZubiSkinnedMeshRendererArray;
	private void podesiOci ()
	{

	}
	public float GetAverageBlendShapeWeight(){

        float result = 0;

		// Indices 6 to 10 inclusive give five shapes, which is why the sum is divided by 5;
		// weights 100, 100, 0, 0, 0 average to 40.
		for(int i = 6; i < 11; i++){
			result += prljavstineZubiSkinnedMeshRendererArray.GetBlendShapeWeight (i);
		}

		result /= 5f;

		return result;
	}
	public void SetBlendShapeW(int index, float weight)
	{
		prljavstineZubiSkinnedMeshRendererArray.SetBlendShapeWeight (index, weight);
	}
	public float GetBlendShapeW(int index)
	{
		return prljavstineZubiSkinnedMeshRendererArray.GetBlendShapeWeight (index);
	}
    void OnEnable()
    {
	}
}
