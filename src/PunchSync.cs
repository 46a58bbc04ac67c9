using UnityEngine;
using System.Collections;

public class PunchSync : MonoBehaviour
{
    private bool canEnter = true;
    /// <summary>
    /// A hit needs a "HitBox" tag, an Animator with "Beat" true, and no running cooldown.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // Check if the Entered Object has matching tags, animator component to asses whether beat is true and validate
        //  whether the trigger can be handled at the current moment.

        if (canEnter == true && other.CompareTag("HitBox") == true)
        {
            Animator animator = other.GetComponent<Animator>();

            if (animator != null && animator.GetBool("Beat"))
            {

                Debug.Log("Trigger entered by object with 'HitBox' tag and 'Beat' set to true: " + other.gameObject.name);
                StartCoroutine(Cooldown());
            }
        }
    }
    IEnumerator Cooldown()
    {
        // Runs at once on StartCoroutine, so later triggers are blocked immediately for 4 s.
        canEnter = false;
        yield return new WaitForSeconds(4f);
        canEnter = true;

    }

    /// <summary>
    /// Logged for every collider, regardless of tag or cooldown.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        Debug.Log("Trigger exited by: " + other.gameObject.name);
    }

}
