/*
 * Keeps the camera at a fixed offset from its target and aims it at the target every frame.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform target;

    public Vector3 offset;
    public bool useOffsetValues;

    // Start is called before the first frame update
    void Start()
    {
        if(!useOffsetValues){
            // Without preset offsets, the starting gap is kept. A target at z 0 and a camera at z
            // -5 give offset (0,0,5), placing the camera 5 behind.
            offset = target.position - transform.position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = target.position - offset;
        transform.LookAt(target);
    }
}
