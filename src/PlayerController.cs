/*
 * Moves a character controller along world axes from input, with jumps only from the ground and
 * gravity scaled by gravityScale.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float moveSpeed;
    public float jumpForce;
    public CharacterController controller;

    private Vector3 moveDirection;

    public float gravityScale;

    // the Euler angles that the mouse axes turn, read by SmoothPlayerCamera
    public Vector3 InputRot { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Uses world axes, not the player's facing. Last frame's y speed is kept so that falls
        // accumulate.
        moveDirection = new Vector3(Input.GetAxis("Horizontal") * moveSpeed, moveDirection.y, Input.GetAxis("Vertical") * moveSpeed);

        if(controller.isGrounded)
        {
            moveDirection.y = 0; // a fall starts from rest
            if(Input.GetButtonDown("Jump"))
            {
                moveDirection.y = jumpForce;
            }
        }

        // Gravity applies even when grounded. With gravity -9.81, scale 1 and 60 fps, about 0.16
        // is taken off each frame.
        moveDirection.y = moveDirection.y + (Physics.gravity.y * gravityScale * Time.deltaTime);

        controller.Move(moveDirection * Time.deltaTime);

        InputRot += new Vector3(-Input.GetAxis("Mouse Y"), Input.GetAxis("Mouse X"), 0);
    }
}
