using UnityEngine;


public class ReturnToIdlePatchPregled : StateMachineBehaviour
{
	/// <summary>
	/// Called when a transition starts and the state machine starts to evaluate this state
	/// </summary>
	/// <param name="animator">Animator.</param>
	/// <param name="stateInfo">State info.</param>
	/// <param name="layerIndex">Layer index.</param>
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{

		if ( GameObject.Find ("AnimationKontroler") != null)
		{
			GameObject.Find("AnimationKontroler").GetComponent<KontrolaAnimacijaPregled>().VratiUIdlePoPotrebi(stateInfo.length);
		}


	}




}
