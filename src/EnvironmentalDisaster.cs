/*
 * Turns a disaster flag on and off on both players' NodeMoveController, copying the player objects
 * from a TurnController on the same GameObject. Setup must run before DisasterStart or
 * DisasterEnd, and DisasterSystem calls them in that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnvironmentalDisaster : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;

    public bool isDisaster;

    public GameObject caution;

    public void Setup()
    {
        player1 = gameObject.GetComponent<TurnController>().player1;
        player2 = gameObject.GetComponent<TurnController>().player2;
    }

    public void DisasterSystem()
    {
        Setup();
        DisasterStart();
    }

    public void DisasterStart()
    {
        Debug.Log("Environmental Disasters have begun");
        player1.GetComponent<NodeMoveController>().isDisaster = true;
        player2.GetComponent<NodeMoveController>().isDisaster = true;
        caution.SetActive(true);
        // The caution object stays visible for two seconds of scaled time, then UiFade hides it
        // again.
        StartCoroutine(UiFade());
    }

    IEnumerator UiFade()
    {
        yield return new WaitForSeconds(2);
        caution.SetActive(false);
    }

    public void DisasterEnd()
    {
        Debug.Log("Environmental Disasters have ended");
        player1.GetComponent<NodeMoveController>().isDisaster = false;
        player2.GetComponent<NodeMoveController>().isDisaster = false;
    }
}
