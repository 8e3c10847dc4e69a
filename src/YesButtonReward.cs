/*
 * While this object is active, hides the top canvas and pauses the timer and running flag;
 * disabling restores them.
 */
using UnityEngine;

public class YesButtonReward : MonoBehaviour {

    public GameObject topCanvas;

    public GameManager game;

    void OnEnable()
    {
        topCanvas.SetActive(false);

        game.timer.Pause();
        GameManager.isRunning = false;
    }

    void OnDisable()
    {
        topCanvas.SetActive(true);

        game.timer.Resume();
        GameManager.isRunning = true;

    }
}
