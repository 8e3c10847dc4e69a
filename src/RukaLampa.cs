/*
 * Waits 0.2 s after enable, then turns on each lamp animation. In a scene whose name contains
 * "MainScene", it positions the hand for each lamp whose parent is active. Disabling turns all
 * lamp animations off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RukaLampa : MonoBehaviour
{
    public GameObject[] lampeAnimacije;


    void OnEnable()
    {
        // Stopping the coroutine by name first keeps a fast re-enable from leaving two copies
        // running.
        StopCoroutine("Lampe");
        StartCoroutine("Lampe");
    }

    IEnumerator Lampe() {
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < lampeAnimacije.Length; i++)
        {
            lampeAnimacije[i].SetActive(true);

            // The loop does not break, so the last lamp that meets both conditions decides the
            // final position.
            if (SceneManager.GetActiveScene().name.Contains("MainScene") && lampeAnimacije[i].transform.parent.gameObject.activeInHierarchy)
            {
                // A lamp name containing "Summer" puts the hand at y 5, and any other name puts it
                // at y 2.875.
                if (lampeAnimacije[i].name.Contains("Summer"))
                {
                    Debug.Log("gore ruka");
                    transform.localPosition = new Vector3(-3.106f, 5f, 0f);
                }
                else
                {
                    Debug.Log("dole ruka");
                    transform.localPosition = new Vector3(-3.106f, 2.875f, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Turns every lamp animation off, including those the coroutine had not yet reached.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < lampeAnimacije.Length; i++)
        {
            lampeAnimacije[i].SetActive(false);
        }
    }
}
