using UnityEngine;

public class PratiDrugiTransform : MonoBehaviour
{
    public Transform targetTrans;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = targetTrans.position;
    }
}
