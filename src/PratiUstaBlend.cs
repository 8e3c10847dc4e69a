/*
 * Every frame after animation, copies the larger of ustaSkin's blend shapes 19 and 17 onto blend
 * shape 0 of this object's own SkinnedMeshRenderer.
 */
using UnityEngine;

public class PratiUstaBlend : MonoBehaviour {
    public SkinnedMeshRenderer ustaSkin;   //ovo je osnovni skin renderer

	void Start () {
	}
	
	void LateUpdate () {

        //ovo je blending za usne 
        float odabirBlejda1 = ustaSkin.GetBlendShapeWeight(19);
        float odabirBlejda2 = ustaSkin.GetBlendShapeWeight(17);

        float rezOdaB1i2 = 0.0f;
        // For example, weights 30 and 70 give 70; a tie takes the second weight, which is the same
        // value.
        if(odabirBlejda1 > odabirBlejda2)
        {
            rezOdaB1i2 = odabirBlejda1;
        }
        else
        {
            rezOdaB1i2 = odabirBlejda2;
        }

        GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, rezOdaB1i2);
	}
}
