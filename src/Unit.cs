using UnityEngine;

public class Unit : MonoBehaviour
{
    //set starting health to 30
    public int maxHealth = 30;
    public int curHealth = 30;
    public int playerID;
    public string playerName;

    GameObject gameController;
    CharacterController charController;

    void Start()
    {
        //when object is spawned, add 1 to player counter
        gameController.GetComponent<TurnController>().totalPlayers++;
    }

    //Setup runs from spawner script
    public void SetupUnits()
    {
        //set objects
        gameController = GameObject.FindGameObjectWithTag("GameController");
        charController = gameObject.AddComponent<CharacterController>();

        //Unparent the unit (so it dosent move with its parent)
        gameObject.transform.parent = null;
    }

    //Take damage, check if death
    public bool TakeDamage(int damage)
    {
        //take damage from curHealth
        curHealth -= damage;

        //Update health UI
        gameController.GetComponent<HealthUI>().UpdateHealthbars();

        //log health remaining
        Debug.Log(playerName + " has " + curHealth + " health remaining");

        //If death
        if (curHealth <= 0)
        {
            //remove one from number of players
            gameController.GetComponent<TurnController>().playersAlive--;
            Debug.Log(playerName + " has died! oof");

            //death
            return true;
        }
        //not death
        return false;
    }
}
