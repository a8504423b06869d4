/*
 * Adds a fixed amount for each target colour to a running score and redraws scoreText after every
 * hit; for example, one red and two orange hits show Score: 12.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{
    public Text scoreText;
    public float score;
    public float orangeScore = 1f;
    public float yellowScore = 5f;
    public float redScore = 10f;

    public void RedTargetHit()
    {
        score+=redScore;
        scoreText.text = "Score: " + score;
        }

        public void YellowTargetHit()
    {
        score+=yellowScore;
        scoreText.text = "Score: " + score;
        }

        public void OrangeTargetHit()
    {
        score+=orangeScore;
        scoreText.text = "Score: " + score;
        }
}
