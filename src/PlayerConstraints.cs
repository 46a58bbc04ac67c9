/*
 * Moves a CharacterController each frame from the Horizontal and Vertical input axes, converted to
 * world space with world-X motion removed.
 */
using UnityEngine;

public class PlayerConstraints : MonoBehaviour
{
    public float moveSpeed = 5.0f;

    private CharacterController characterController;

    void Start()
    {
        characterController = GetComponent<CharacterController>();
    }

    void Update()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        Vector3 moveDirection = new Vector3(moveHorizontal, 0.0f, moveVertical);
        // Normalizing keeps diagonal input such as (1,0,1) at length 1, so diagonal movement is no
        // faster.
        moveDirection.Normalize();
        moveDirection = transform.TransformDirection(moveDirection);

        // This clears world X after the rotation is applied, so a turned object loses that part of
        // its step.
        moveDirection.x = 0; // Disable movement along the world X axis.

        characterController.Move(moveDirection * moveSpeed * Time.deltaTime);
    }
}
