/*
 * Pushes a colliding Player along this object's forward by force, and removes this object once it
 * hits an object named Water.
 */
using UnityEngine;

public class YeetPeople : MonoBehaviour
{
    public float force = 2000;

    private void OnCollisionEnter(Collision col) {
        if(col.gameObject.tag == "Player"){
            Debug.Log("Yeet");
            // The player must carry a Rigidbody.
            col.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * force);
        }

        if(col.gameObject.name == "Water"){
            Destroy(gameObject);
        }
    }
}
