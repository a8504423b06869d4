/*
 * Fires cannonballs from four fire points at once, every four seconds, forever, starting four
 * seconds after the ship loads. Each ball is spawned from the Cannonball prefab at its point's
 * position and rotation. It is then pushed along that point's forward by a single force of
 * cannonballForce.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PirateShip : MonoBehaviour
{
    public GameObject Cannonball;
    public float cannonballForce;
    public Transform firepointA;
    public Transform firepointB;
    public Transform firepointC;
    public Transform firepointD;

    private void Start() {
        StartCoroutine(Fire());
    }

    IEnumerator Fire(){
        yield return new WaitForSeconds(4);
        // The prefab needs a Rigidbody, or the AddForce calls fail.
        GameObject instantiatedCannonball = Instantiate(Cannonball, firepointA.position, firepointA.rotation);
        instantiatedCannonball.GetComponent<Rigidbody>().AddForce(firepointA.transform.forward * cannonballForce);
        GameObject instantiatedCannonball2 = Instantiate(Cannonball, firepointB.position, firepointB.rotation);
        instantiatedCannonball2.GetComponent<Rigidbody>().AddForce(firepointB.transform.forward * cannonballForce);
        GameObject instantiatedCannonball3 = Instantiate(Cannonball, firepointC.position, firepointC.rotation);
        instantiatedCannonball3.GetComponent<Rigidbody>().AddForce(firepointC.transform.forward * cannonballForce);
        GameObject instantiatedCannonball4 = Instantiate(Cannonball, firepointD.position, firepointD.rotation);
        instantiatedCannonball4.GetComponent<Rigidbody>().AddForce(firepointD.transform.forward * cannonballForce);
        // Starting a fresh coroutine at the end repeats the volley. Each run then finishes, so
        // only one wait is pending at a time.
        StartCoroutine(Fire());
    }
}
