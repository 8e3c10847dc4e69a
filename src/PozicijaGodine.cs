/*
 * Each frame feeds this object's world Y into its Animator's Blend parameter. While Y lies between
 * -1.6 and -1.38, it also asks the parent's SliderZvuk to check the slider.
 */
using UnityEngine;

public class PozicijaGodine : MonoBehaviour
{
    public bool logujPoziciju;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (logujPoziciju)
        {
            Debug.Log(transform.position.y);
        }

        if(transform.position.y > -1.6f)
        {
            if(transform.position.y < -1.38f)
            {
                DosaoNaSredinu();
            }
        }
        
        GetComponent<Animator>().SetFloat("Blend", transform.position.y);
    }

    public void DosaoNaSredinu()
    {
        transform.parent.GetComponent<SliderZvuk>().ProveriSlider();
    }
}
