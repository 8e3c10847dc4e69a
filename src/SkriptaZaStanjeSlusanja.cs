/*
 * While an animator state is active, asks the KontrolaAnimacijaPranjeZuba object every half second
 * to start listening.
 */
using UnityEngine;

public class SkriptaZaStanjeSlusanja : StateMachineBehaviour
{
    private float entryTime;
    private float currentTime;
    private float timeSpentInState;
    private float durrationOfAnim;
    private float timeToTryToListen;
    private int count;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;
        // These values are reset on every entry, so the first request comes half a second after
        // entering.
        timeToTryToListen = 0.5f;

        Debug.Log("duration of anim is " + durrationOfAnim);


    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time;
        timeSpentInState = currentTime - entryTime;

        if(timeSpentInState >= timeToTryToListen)
        {
            // Restarting the timer makes the requests repeat. Entering at t=2.0 gives sends near
            // 2.5, 3.0 and 3.5 until the state exits, each on the first frame past the mark.
            entryTime = Time.time;
            Debug.Log("Pali Slusanje iz idle Pranje Zuba");

            GameObject.Find("KontrolaAnimacijaPranjeZuba").SendMessage("UkljuciSlusanje", "bilosta");
        }
    }
}
