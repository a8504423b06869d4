/*
 * Drives a first-person character from keyboard and mouse each frame. Axis input becomes
 * horizontal movement relative to the body's facing. A stored vertical speed carries jumps and
 * gravity from frame to frame. Mouse look pitches the camera and yaws the body. The canMove flag
 * freezes both movement and look. DestroyPlayer removes the player and can switch on a map camera.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class FPSController : MonoBehaviour
{
    public float walkingSpeed = 7.5f;
    public float runningSpeed = 11.5f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
    public Camera playerCamera;
    public float lookSpeed = 2.0f;
    public float lookXLimit = 45.0f;

    CharacterController characterController;
    Vector3 moveDirection = Vector3.zero;
    float rotationX = 0;

    [HideInInspector]
    public bool canMove = true;

    public GameObject mapCamera;

    // Start is called before the first frame update
    void Start()
    {
        characterController = GetComponent<CharacterController>(); 

        // Lock cursor
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false; 
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Vector3 right = transform.TransformDirection(Vector3.right);

        bool isRunning = Input.GetKey(KeyCode.LeftShift);
        // Vertical drives forward speed and Horizontal drives strafing. Holding LeftShift swaps
        // walking speed for running speed, and canMove false zeroes both.
        float curSpeedX = canMove ? (isRunning ? runningSpeed : walkingSpeed) * Input.GetAxis("Vertical") : 0;
        float curSpeedY = canMove ? (isRunning ? runningSpeed : walkingSpeed) * Input.GetAxis("Horizontal") : 0;
        // Saved before the horizontal rebuild so the falling or jumping speed survives into this
        // frame.
        float movementDirectionY = moveDirection.y;
        moveDirection = (forward * curSpeedX) + (right * curSpeedY);

        // GetKeyDown together with isGrounded allows one jump per press, and only from the ground.
        if(Input.GetKeyDown(KeyCode.Space) && canMove && characterController.isGrounded)
        {
            moveDirection.y = jumpSpeed;
        }
        else
        {
            moveDirection.y = movementDirectionY;
        }

        if (!characterController.isGrounded)
        {
            // Gravity builds only while airborne. With gravity 20 at 60 fps, about 0.33 is taken
            // off the vertical speed each frame.
            moveDirection.y -= gravity * Time.deltaTime;
        }   

        characterController.Move(moveDirection * Time.deltaTime);

        // Camera Rotation
        if (canMove)
        {
            rotationX += -Input.GetAxis("Mouse Y") * lookSpeed;
            // Pitch goes on the camera and is clamped to ±lookXLimit (45 by default). Yaw turns
            // the whole body, so movement follows the view.
            rotationX = Mathf.Clamp(rotationX, -lookXLimit, lookXLimit);
            playerCamera.transform.localRotation = Quaternion.Euler(rotationX, 0, 0);
            transform.rotation *= Quaternion.Euler(0, Input.GetAxis("Mouse X") * lookSpeed, 0);
        }
    }

    public void DestroyPlayer(){
        Debug.Log("Player has died");
        // Destroy is deferred to frame end, so the map camera below still gets switched on.
        Destroy(gameObject);
        if(mapCamera != null){
            mapCamera.SetActive(true);
        }
    }
}
