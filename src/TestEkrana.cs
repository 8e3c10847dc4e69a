/*
 * Holds references to four screen and dialog holder transforms and has no behaviour.
 */
using UnityEngine;

public class TestEkrana : MonoBehaviour {
    public Transform ekrani2dHolder;
    public Transform ekrani3dHolder;
    public Transform fullEkraniHolder;
    public Transform dijaloziHolder;

    // Use this for initialization
    void Start () {

    }
        
}
