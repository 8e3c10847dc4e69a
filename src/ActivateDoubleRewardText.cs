using UnityEngine;

public class ActivateDoubleRewardText : MonoBehaviour {

    void OnEnable()
    {
#if UNITY_ANDROID
        GameObject.Find("lblVideoLevelUpDuplaCoinHolder").GetComponent<TextMesh>().text = Konstante.replaceStringSa["tridesetCoina"];
#elif UNITY_IPHONE
        GameObject.Find("lblVideoLevelUpDuplaCoin").GetComponent<TextMesh>().text = Konstante.replaceStringSa["tridesetCoina"];
#endif
    }

    void OnDisable()
    {
        
    }
}
