using UnityEngine;
using UnityEngine.UI;

public class TurnTimer : MonoBehaviour
{
    public float turnTime = 60f;
    public bool isTimerRunning = false;
    public float turnTimeRemaining;
    public Text turnTimerCounter;
    public GameObject gameController;

    void Update()
    {
        if (isTimerRunning)
        {
            //Remove elapsed frame time from timer
            turnTimeRemaining -= Time.deltaTime;

            //turn displayed timer into a string
            turnTimerCounter.text = "Time left: " + turnTimeRemaining.ToString("F2");

            //If timer = 0, end turn
            if (turnTimeRemaining <= 0)
            {
                gameController.GetComponent<TurnController>().EndTurnWrapper();
                Debug.Log("Turn Ended");
            }
        }
    }
    //Start turn timer
    public void StartTurnTimer()
    {
        isTimerRunning = true;
    }
    //Reset turn timer
    public void ResetTurnTimer()
    {
        turnTimeRemaining = turnTime;
    }
}
