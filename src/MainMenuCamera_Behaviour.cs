/*
 * Fires the animator trigger with parameter ID 1 whenever this state is entered.
 */
using UnityEngine;

public class MainMenuCamera_Behaviour : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetTrigger(1);
    }
}
