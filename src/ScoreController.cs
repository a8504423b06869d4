/*
 * Keeps four players' point totals and mirrors them into four UI text fields. A start message is
 * shown for three seconds when the scene begins. Other scripts call AddScore with a player number,
 * which adds a fixed amount and refreshes all four labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoreController : MonoBehaviour
{
    public Text player1Score;
    public Text player2Score;
    public Text player3Score;
    public Text player4Score;

    public int player1ScoreValue;
    public int player2ScoreValue;
    public int player3ScoreValue;
    public int player4ScoreValue;

    public GameObject startMessage;

    // Start is called before the first frame update
    void Start()
    {
        startMessage.SetActive(true);
        StartCoroutine(FadeMessage());
    }

    IEnumerator FadeMessage(){
        yield return new WaitForSeconds(3f);
        startMessage.SetActive(false);
    }

    /// <summary>
    /// Each call adds a flat 10, whatever the argument; AddScore(1) moves player 1 from 20 to 30.
    /// IDs outside 1 to 4 change no total but still refresh the labels.
    /// </summary>
    public void AddScore(int playerID){
        if(playerID == 1){
            player1ScoreValue = player1ScoreValue + 10;
        } else if (playerID == 2){
            player2ScoreValue = player2ScoreValue + 10;
        } else if (playerID == 3){
            player3ScoreValue = player3ScoreValue + 10;
        } else if (playerID == 4){
            player4ScoreValue = player4ScoreValue + 10;
        }

        UpdateScore();
    }

    /// <summary>
    /// Rewrites all four labels every time, so every Text field must be assigned or this fails.
    /// </summary>
    public void UpdateScore(){
        player1Score.text = "Player 1: " + player1ScoreValue;

        player2Score.text = "Player 2: " + player2ScoreValue;

        player3Score.text = "Player 3: " + player3ScoreValue;

        player4Score.text = "Player 4: " + player4ScoreValue;
    }


}
