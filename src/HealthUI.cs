using UnityEngine;
using UnityEngine.UI;

//Attatch script to HealthUI object in Unity and attatch relevent components to appropriate values
public class HealthUI : MonoBehaviour
{
    //The variables that the script uses to call upon player information
    public GameObject gameController; //THIS IS KEY, HAVE BOTH PLAYERS BE CHILD OF SINGLE GAMECONTROLLER GAMEOBJ IN UNITY

    public int player1CurHealth; //Player 1 current HP
    public int player2CurHealth; //Player 2 current HP

    public Slider healthSlider1; //Player 1's healthbar
    public Slider healthSlider2; //Player 2's healthbar

    public Text healthDisplay1; //Player 1's current HP
    public Text healthDisplay2; //Player 2's current HP

    public void SetupHealtbars()
    {
        player1CurHealth = GameObject.FindGameObjectWithTag("Player 1").GetComponent<Unit>().curHealth;
        player2CurHealth = GameObject.FindGameObjectWithTag("Player 2").GetComponent<Unit>().curHealth;
        UpdateHealthbars();
    }

    // The method updates the player's HP relative to their in-game values.
    public void UpdateHealthbars()
    {
        player1CurHealth = GameObject.FindGameObjectWithTag("Player 1").GetComponent<Unit>().curHealth;
        player2CurHealth = GameObject.FindGameObjectWithTag("Player 2").GetComponent<Unit>().curHealth;

        healthSlider1.value = player1CurHealth;
        healthSlider2.value = player2CurHealth;
        healthDisplay1.text = player1CurHealth.ToString();
        healthDisplay2.text = player2CurHealth.ToString();

        Debug.Log("UpdateHealthbars() Successful");
    }
}
