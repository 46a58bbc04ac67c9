/*
 * Rotates this object each frame toward a target Transform while its Animator reports Grounded; an
 * unassigned target logs a warning every frame.
 */
using UnityEngine;

public class FaceOtherPlayer : MonoBehaviour
{
    public Transform otherPlayer;
    Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        bool grounded = animator.GetBool("Grounded");

        if (otherPlayer != null && grounded)
        {
            Vector3 dir = otherPlayer.position - transform.position;

            // LookRotation needs a nonzero direction, so when both positions match the last
            // rotation is kept.
            if (dir != Vector3.zero)
            {
                //Face the object
                transform.rotation = Quaternion.LookRotation(dir, Vector3.up);

            }

        }
        else if (otherPlayer == null)
        {
            Debug.LogWarning("Other player not assigned. Assign the other player's Transform component in the inspector.");
        }

    }

}
