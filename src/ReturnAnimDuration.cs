using UnityEngine;


public class ReturnAnimDuration : StateMachineBehaviour {


	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{


		if ( GameObject.Find ("AnimationKontroler") != null)
		{
			GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().VratiSamoDuzinuAnimacije(stateInfo.length);
		}


	}

}
