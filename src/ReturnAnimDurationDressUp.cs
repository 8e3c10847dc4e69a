using UnityEngine;


public class ReturnAnimDurationDressUp : StateMachineBehaviour {


	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{




		if (stateInfo.IsName ("46 Menja Stajling pocetak") == true)
		{
			animator.SetBool ("stajling", false);
		}

	
		if ( GameObject.Find ("AnimationKontroler") != null)
		{
			if (stateInfo.IsName ("46 Menja Stajling kraj") == true)
			{
				GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacija>().VratiSamoDuzinuAnimacije(stateInfo.length);
			}
		}


	}

}
