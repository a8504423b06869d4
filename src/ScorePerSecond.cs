using UnityEngine;
using UnityEngine.UI;

public class ScorePerSecond : MonoBehaviour
{
    /*
    Script to increase a displayed on screen scorePerSecond
    Attatch this script to a UI element (eg.text)
    Assign the UI text element in the inspector
    */ 
    public Text scoreText; //Reference to text UI element
    public float scoreAmount; 
    public float pointIncreasedPerSecond; //the amount of points to increase the score per second

    // Start is called before the first frame update
    void Start()
    {
        scoreAmount = 0f; //base value set to 0
        pointIncreasedPerSecond = 1f; //score will increase by 1 every second by default
    }

    // Update is called once per frame
    void Update()
    {
            scoreText.text = "Time: " + (int)scoreAmount; //update the text to equal the score
            scoreAmount += pointIncreasedPerSecond * Time.deltaTime; //increase the score by points over time
    }
}
