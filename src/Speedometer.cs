/*
 * Shows the rigidbody's horizontal speed in this object's text to one decimal, ignoring vertical
 * motion; a velocity of (3,5,4) reads 5.0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Speedometer : MonoBehaviour
{
    [SerializeField]
    private Rigidbody rb;

    Text text;

    void Start()
    {
        text = GetComponent<Text>();
    }

    void LateUpdate()
    {
        Vector3 velocity = rb.velocity;
        velocity.y = 0;
        text.text = velocity.magnitude.ToString("0.0");
    }
}
