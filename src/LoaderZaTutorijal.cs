/*
 * Start fills MedjuScenaLoader's static fields, setting sceneForLoadMedjuscena to 13, then loads
 * scene 1 asynchronously and waits for it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoaderZaTutorijal : MonoBehaviour {
    AsyncOperation async;

    void OnEnable () {
    }

    IEnumerator Start()

    {
        if (!MedjuScenaLoader.firstLoader)
        {
            // The integer upper bound is exclusive, so the splash number is 1 or 2.
            int random = Random.Range(1, 3);
            MedjuScenaLoader.numberForSplash = random;
            transform.Find("splash 1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Splash/" + random);
        }
        MedjuScenaLoader.sceneForLoadMedjuscena = 13;

        async = SceneManager.LoadSceneAsync(1);

        yield return async;

        Debug.Log("Loading complete MedjuScena");
    }
}
