/*
 * When enabled, stretches the mirror object's x scale in proportion to the screen aspect ratio;
 * the wall and tile material steps do nothing.
 */
using UnityEngine;

public class PodesiPozadinePranjeZuba : MonoBehaviour {



    public GameObject sredinaOgledalo;


    void OnEnable()
    {
        PodesiOgledalo();
        SetWallMaterial();
        SetTilesMaterial();
    }

    void PodesiOgledalo()
    {
        float mr = (float)Screen.width / (float)Screen.height;
        // For 16:9, mr is about 1.778 and x about 36.28, so the x scale becomes about 36.33.
        float x = mr * 27.712765f - 12.984574f;

        sredinaOgledalo.transform.localScale = new Vector3(x + 0.05f, 1.0f, 1.0f);
    }

    void SetWallMaterial()
    {
        
    }

    void SetTilesMaterial()
    {
        
    }
}
