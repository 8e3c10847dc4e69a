/*
 * Keeps blend shape 1 on this object's SkinnedMeshRenderer from exceeding 100 by resetting larger
 * weights to 99.9 in Update, LateUpdate and FixedUpdate. A weight of exactly 100 is left alone.
 */
using UnityEngine;

public class TestSrediBlend : MonoBehaviour
{

    SkinnedMeshRenderer skinMesh;
    void Start()
    {
        skinMesh = GetComponent<SkinnedMeshRenderer>();
    }

    void LateUpdate()
    {
        if (skinMesh.GetBlendShapeWeight(1) > 100)
        {
            skinMesh.SetBlendShapeWeight(1, 99.9f);
        }
    }

    void Update()
    {
        if (skinMesh.GetBlendShapeWeight(1) > 100)
        {
            skinMesh.SetBlendShapeWeight(1, 99.9f);
        }
    }

    void FixedUpdate()
    {
        if (skinMesh.GetBlendShapeWeight(1) > 100)
        {
            skinMesh.SetBlendShapeWeight(1, 99.9f);
        }
    }
}
