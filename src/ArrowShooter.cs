/*
 * On each left-click, spawns an arrow at the fire point and gives it a one-off push scaled by
 * arrowSpeed.
 */
using UnityEngine;

public class ArrowShooter : MonoBehaviour
{
    public Transform arrowFirePoint;
    public GameObject arrowPrefab;
    public float fireSpeed;
    public float arrowSpeed;

    void Update()
    {
        
        if(Input.GetKeyDown(KeyCode.Mouse0))
        {
            GameObject arrow = Instantiate(arrowPrefab, arrowFirePoint.position, arrowFirePoint.rotation);
            arrow.transform.Rotate(0,-47,0);
            // The push follows this shooter's forward, not the fire point's or the turned arrow's.
            arrow.GetComponent<Rigidbody>().AddForce(transform.forward * arrowSpeed);
        }
    }
}
