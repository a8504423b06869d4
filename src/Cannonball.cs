/*
 * Removes the player when a cannonball physically collides with an object tagged Player that
 * carries the first-person controller.
 */
using UnityEngine;

public class Cannonball : MonoBehaviour
{
    private void OnCollisionEnter(Collision col) {
        if(col.gameObject.tag == "Player"){
            if(col.gameObject.GetComponent<FPSController>() != null){
                col.gameObject.GetComponent<FPSController>().DestroyPlayer(); 
            }
        }
    }
}
