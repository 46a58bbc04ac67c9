/*
 * Animator state behaviour that enables and plays the animated object's AudioSource whenever that
 * state is entered.
 */
using UnityEngine;
public class punch : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AudioSource sound = animator.GetComponent<AudioSource>();
        sound.enabled = true;
        sound.Play();
    }
}
