/*
 * Raises the level's water in timed steps. A coroutine started at load waits sinkTime seconds
 * before each move. Each move places the water at a fixed offset below this object's own position.
 * The offsets shrink from 7 to 6.15, so the water climbs toward this object and stops after
 * fourteen moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PiratePlunder : MonoBehaviour
{
    public GameObject water;
    /// <summary>
    /// The default of 15 is replaced in Start by the water's starting height. After that it is only
    /// logged and never follows the water.
    /// </summary>
    public float waterHeight = 15;
    public float sinkTime = 2;
    private void Start() {
        // The coroutine starts before waterHeight is read, but its first move waits sinkTime
        // first, so the read still sees the starting water level.
        StartCoroutine(SinkMap());
        waterHeight = water.transform.position.y;
        Debug.Log(waterHeight);
    }

    IEnumerator SinkMap(){
        yield return new WaitForSeconds(sinkTime);
        // Positions are set relative to this object, not added to the water's current spot, so the
        // water's x and z are replaced by this object's. With this object at y 10, the water goes
        // to y 3.
        water.transform.position = transform.position + new Vector3(0, -7 , 0);
        Debug.Log("Map has shrunk: " + waterHeight);
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.9f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.8f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.7f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        // Steps are 0.1 apart up to here, then halve to 0.05.
        water.transform.position = transform.position + new Vector3(0, -6.6f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.55f , 0);
        Debug.Log("Map has shrunk: " + waterHeight);
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.5f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.45f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.4f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.35f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.3f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.25f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        water.transform.position = transform.position + new Vector3(0, -6.2f , 0);
        Debug.Log("Map has shrunk");
        yield return new WaitForSeconds(sinkTime);
        // This is the last step: with this object at y 10, the water ends at 3.85 and stays there.
        water.transform.position = transform.position + new Vector3(0, -6.15f , 0);
        Debug.Log("Map has shrunk");
    }
}
