using UnityEngine;

public class SkriptaZaStanjaScenaPranjaZuba : StateMachineBehaviour
{
    private KontrolaAnimacija_PranjeZuba kontrolaAnimacija_PranjeZuba;
    float entryTime;
    float exitTime;
    float durrationOfAnim;
    bool animFinished;

    void Awake()
    {
        if(GameObject.Find("KontrolaAnimacija_PranjeZuba") != null)
        {
            kontrolaAnimacija_PranjeZuba = GameObject.Find("KontrolaAnimacija_PranjeZuba").GetComponent<KontrolaAnimacija_PranjeZuba>();
        }
    }
    // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animFinished = false;
        entryTime = Time.time;
    }

    // OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        exitTime = Time.time;
        durrationOfAnim = stateInfo.length;
        float timeSpentInState = exitTime - entryTime;
        if(timeSpentInState >= durrationOfAnim - 0.01f && animFinished == false)
        {
            if(kontrolaAnimacija_PranjeZuba == null && GameObject.Find("KontrolaAnimacija_PranjeZuba") != null)
            {
                kontrolaAnimacija_PranjeZuba = GameObject.Find("KontrolaAnimacija_PranjeZuba").GetComponent<KontrolaAnimacija_PranjeZuba>();
            }
            if(kontrolaAnimacija_PranjeZuba != null)
            {
                kontrolaAnimacija_PranjeZuba.PustiIdle();
                animFinished = true;
            }
        }
    }

    // OnStateExit is called before OnStateExit is called on any state inside this state machine
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    // OnStateIK is called before OnStateIK is called on any state inside this state machine
    public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
