/*
 * Clicking holds the object at theDest as a child of the Hands object, with its collider and
 * gravity turned off; releasing the mouse detaches it and restores both.
 */
using UnityEngine;
 
public class PickUp : MonoBehaviour
{
    public Transform theDest;
    void OnMouseDown()
    {
        GetComponent<BoxCollider>().enabled = false;  //turn off the trigger
        GetComponent<Rigidbody>().useGravity = false;
        transform.position = theDest.position;
        transform.parent = GameObject.Find("Hands").transform;
    }
 
    void OnMouseUp()
    {
        transform.parent = null;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<BoxCollider>().enabled = true; //turn the colldier back
    }
}
