/*
 * Makes the camera trail a player controller's position, raised by height, and its input rotation.
 * It eases toward them each frame after all Update calls, and snaps to the position when it falls
 * too far behind.
 */
using UnityEngine;
public class SmoothPlayerCamera : MonoBehaviour
{
    [SerializeField]
    private PlayerController controller;  // use a controller script with the InputRot property to set camera rotation

    [SerializeField]
    private float height = 0.5f;  // move camera to match target height (and to look at an appropriate spot)

    [SerializeField]
    private float moveSpeed = 100.0F;  // camera moves this fast to get to target position

    [SerializeField]
    private float turnSpeed = 100.0F;  // camera turns this fast to get to target rotation

    [SerializeField]
    private float distanceLimit = 1.0f;  // if camera is fartherd from target than this, just move it to the target, don't lerp

    private Vector3 oldPos;
    private Quaternion oldRot;

    void Start()
    {
        oldPos = transform.position;
        oldRot = transform.rotation;
    }

    void LateUpdate()
    {
        Vector3 newPos = controller.transform.position + new Vector3(0, height, 0);
        // Eases from last frame's spot by a fraction of moveSpeed times deltaTime, which Lerp
        // clamps to 1. At 100 and 60 fps, it reaches newPos at once.
        transform.position = Vector3.Lerp(oldPos, newPos, moveSpeed * Time.deltaTime);
        transform.rotation = Quaternion.Lerp(oldRot, Quaternion.Euler(controller.InputRot), turnSpeed * Time.deltaTime);

        // Checked after easing: with a limit of 1, a remaining gap of 1.5 snaps straight to
        // newPos.
        if (Vector3.Distance(transform.position, newPos) > distanceLimit)
        {
            transform.position = newPos;
        };

        oldPos = transform.position;
        oldRot = transform.rotation;
    }
}
