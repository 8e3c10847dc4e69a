/*
 * Labels every child after the first with its index minus one, so child 1 reads 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiGodine : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        int godina = 2018;

        for (int i = 1; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetChild(0).GetComponent<Text>().text = (i - 1).ToString();
        }
    }
}
