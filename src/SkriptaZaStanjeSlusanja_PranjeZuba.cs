using UnityEngine;

public class SkriptaZaStanjeSlusanja_PranjeZuba : StateMachineBehaviour
{

    private KontrolaAnimacija_PranjeZuba kontrolaAnimacija_PranjeZuba;
    float entryTime;
    float currentTime;
    float timeSpentInState;
    float durrationOfAnim;
    float timeToTryToListen;

    void Awake()
    {
        if (GameObject.Find("KontrolaAnimacija_PranjeZuba") != null)
        {
            kontrolaAnimacija_PranjeZuba = GameObject.Find("KontrolaAnimacija_PranjeZuba").GetComponent<KontrolaAnimacija_PranjeZuba>();
        }
    }
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        entryTime = Time.time;
        durrationOfAnim = stateInfo.length;
        timeToTryToListen = 0.3f;
        Debug.Log("duration of anim is " + durrationOfAnim);
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time;
        timeSpentInState = currentTime - entryTime;
        if(timeSpentInState >= timeToTryToListen)
        {
            entryTime = Time.time;
            if (kontrolaAnimacija_PranjeZuba != null)
            {
                kontrolaAnimacija_PranjeZuba.UkljuciSlusanje("bilosta");
            }
        }
    }
}
