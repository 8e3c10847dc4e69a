/*
 * Sets a speech bubble's local y when it is enabled, chosen by which room object is active:
 * kitchen first, then bedroom, otherwise the living room. In each room, five named bubbles sit
 * lower than the rest. The x and z values are kept.
 */
using UnityEngine;


public class pozicijaBubles : MonoBehaviour
{

    public GameObject kuhinjaSoba,spavacaSoba;


    void OnEnable() 
    {
        int velicina = PlayerPrefs.GetInt("velicinaModela", 1);


        // If both rooms are active, the kitchen wins because it is checked first.
        if (kuhinjaSoba.activeInHierarchy) 
        {
            float newY = -0.61f;


            newY = 0.65f;
            // Names must match exactly, including "4.nativeAdFacebook"; any other name gets the
            // room's default height.
            if (gameObject.name == "EmmaBubble" || gameObject.name == "MashaBubble" || gameObject.name == "Dog2Bubble" || gameObject.name == "LadyBubble" || gameObject.name == "4.nativeAdFacebook")
            {
                newY = 0.3f;
            }
            transform.localPosition = new Vector3(transform.localPosition.x,newY, transform.localPosition.z);
        }

        else if(spavacaSoba.activeInHierarchy) 
        {
            float newY = 0f;


            newY = 0.14f;

            if (gameObject.name == "EmmaBubble" || gameObject.name == "MashaBubble" || gameObject.name == "Dog2Bubble" || gameObject.name == "LadyBubble" || gameObject.name == "4.nativeAdFacebook")
            {
                newY = -0.16f;
            }
            transform.localPosition = new Vector3(transform.localPosition.x, newY, transform.localPosition.z);
        }



        //DNEVNA SOBA
        else
        {
            float newY = 0.643f;

            if (gameObject.name == "EmmaBubble" || gameObject.name == "MashaBubble" || gameObject.name == "Dog2Bubble" || gameObject.name == "LadyBubble" || gameObject.name == "4.nativeAdFacebook")
            {
                newY = 0.45f;
            }
            transform.localPosition = new Vector3(transform.localPosition.x,newY, transform.localPosition.z);
        }
    }
}
