using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TurnController : MonoBehaviour
{
    //find both player prefabs so they can be instantiated into the scene using a game controller
    public GameObject player1prefab;
    public GameObject player2prefab;

    //give the game controller references to player starting points
    public Transform player1Start;
    public Transform player2Start;

    //player gameobjects
    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject player4;

    //player scripts
    public Unit player1Unit;
    public Unit player2Unit;

    public int currentPlayer;
    public int totalPlayers;
    public int playersAlive;
    public GameObject startGameButton;
    public GameObject endTurnButton;
    public bool endTurn = false;
    bool pauseState = false;

    public Text currentPlayerDisplay;
    public Text gameStateDisplay;
    public Text currentTurnDisplay;
    public Text TurnsUntilDisasterDisplay;
    public Text disasterStateDisplay;

    public GameObject winScreen1;
    public GameObject winScreen2;

    public GameObject canvas;

    public GameObject mainCamera;

    public int tier = 1;

    public int currentTurn = 1;
    Coroutine turnRoutine;
    void Update()
    {
        if (currentPlayer == 1) //update camera position to player 1
        {
            mainCamera.transform.position = player1.transform.position + new Vector3(0,5,-10); //update camera position within respective player's position parameters
        }
        else if (currentPlayer == 2) //update camera position to player 2
        {
            mainCamera.transform.position = player2.transform.position + new Vector3(0, 5, -10); //update camera position within respective player's position parameters
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(pauseState == false)
            {
                Debug.Log("Game Paused");
                pauseState = true;
                Time.timeScale = 0;
            }
            else if(pauseState == true)
            {
                Debug.Log("Game Unpaused");
                pauseState = false;
                Time.timeScale = 1;
            }
        }
        if (Input.GetKeyDown("i"))
        {
            if (player1.GetComponent<PlayerPickup>().isNodeNew == true && currentPlayer == 1)
            {
                player1.GetComponent<PlayerPickup>().isNodeNew = false;
                player1.GetComponent<PlayerPickup>().RandomItemWeapon(tier);
            }
            else if (player2.GetComponent<PlayerPickup>().isNodeNew == true && currentPlayer == 2)
            {
                player2.GetComponent<PlayerPickup>().isNodeNew = false;
                player2.GetComponent<PlayerPickup>().RandomItemWeapon(tier);
            }
        }
        if(Input.GetKeyDown("e"))
        {
            EndTurnWrapper();
        }

        if (playersAlive == 1)
        {
            if(player1Unit.curHealth > 0) //if player 1 is the last one to survive, show win screen 1.
            {
                winScreen1.SetActive(true);
            }
            if (player2Unit.curHealth > 0) //if player 2 is the last one to survive, show win screen 2.
            {
                winScreen2.SetActive(true);
            }
            if (player3 != null) //if player 3 is the last one to survive, show win screen 1.
            {
                winScreen1.SetActive(true);
            }
            if (player4 != null) //if player 4 is the last one to survive, show win screen 1.
            {
                winScreen1.SetActive(true);
            }
        }
    }
    void Start()
    {
        startGameButton.SetActive(true); //enable the button to start the game
        canvas.SetActive(true); //enable the canvas so the user can interact with it
    }

    public void StartGame()
    {
        //to start the game, both players are instantiated onto the scene and its transform coordinates are set to the transform of the starting transform
        player1 = Instantiate(player1prefab, player1Start);
        player2 = Instantiate(player2prefab, player2Start);

        player1.transform.position = player1Start.transform.position;
        player2.transform.position = player2Start.transform.position;

        //refer to both player scripts
        player1Unit = player1.GetComponent<Unit>();
        player2Unit = player2.GetComponent<Unit>();

        //setup both unit scripts for both of the instantiated players
        player1Unit.SetupUnits();
        player2Unit.SetupUnits();

        //setup the health bars for the instantiated units
        GetComponent<HealthUI>().SetupHealtbars();

        //start the turn timer
        GetComponent<TurnTimer>().StartTurnTimer();
        currentTurnDisplay.text = currentTurn.ToString();

        gameObject.GetComponent<EnvironmentalDisaster>().Setup();

        startGameButton.SetActive(false); //after the game has started and everything has been setup, remove the button from the screen.
        Debug.Log("Game started");
        turnRoutine = StartCoroutine(TurnRoutine());

        totalPlayers = playersAlive;
    }

    IEnumerator TurnRoutine()
    {

        while (true) {
            Debug.Log("Round " + currentTurn + " started.");
            currentTurnDisplay.text = currentTurn.ToString();

            if (1 <= currentTurn && currentTurn <= 10)
            {
                TurnsUntilDisasterDisplay.text = (10 - currentTurn).ToString();
            }
            else if (13 <= currentTurn && currentTurn <= 20)
            {
                TurnsUntilDisasterDisplay.text = (20 - currentTurn).ToString();
            }
            else if (23 <= currentTurn && currentTurn <= 30)
            {
                TurnsUntilDisasterDisplay.text = (30 - currentTurn).ToString();
            }

            if (currentTurn == 10 || currentTurn == 20 || currentTurn == 30)
            {
                StartCoroutine(DisasterStarter());
                TurnsUntilDisasterDisplay.text = "";
                disasterStateDisplay.text = "Disaster in effect";
            }
            else if (currentTurn == 13 || currentTurn == 23 || currentTurn == 33)
            {
                StartCoroutine(DisasterFinisher());
                disasterStateDisplay.text = "Turns until next disaster: ";
            }

            endTurn = false;
            GetComponent<TurnTimer>().ResetTurnTimer();
            player1.GetComponent<NodeMoveController>().hasMoved = false;
            player1.GetComponent<NodeMoveController>().hasUsedItem = false;
            player2.GetComponent<NodeMoveController>().hasMoved = false;
            player2.GetComponent<NodeMoveController>().hasUsedItem = false;
            player1.GetComponent<PlayerPickup>().isNodeNew = true;
            player2.GetComponent<PlayerPickup>().isNodeNew = true;
            if (player1 != null)
            {
                yield return StartCoroutine(Player1Turn());
            }



            endTurn = false;
            GetComponent<TurnTimer>().ResetTurnTimer();

            player1.GetComponent<NodeMoveController>().hasMoved = false;
            player1.GetComponent<NodeMoveController>().hasUsedItem = false;
            player2.GetComponent<NodeMoveController>().hasMoved = false;
            player2.GetComponent<NodeMoveController>().hasUsedItem = false;
            player1.GetComponent<PlayerPickup>().isNodeNew = true;
            player2.GetComponent<PlayerPickup>().isNodeNew = true;
            if (player2 != null)
            {
                yield return StartCoroutine(Player2Turn());
            }

            //reset all changable values for the next loop through this while loop
            endTurn = false;
            currentTurn++;

        }
    }

    //refers to player 1's turn within the turn controller
    IEnumerator Player1Turn()
    {
        currentPlayer = 1;
        Debug.Log("Player " + currentPlayer.ToString() + "'s turn");
        currentPlayerDisplay.text = "Player " + currentPlayer.ToString() + "'s turn";

        while (true)
        {
            if (endTurn == true)
            {
                yield break;
            }
            yield return null;
        }
    }

    //refers to player 2's turn within the turn controller
    IEnumerator Player2Turn()
    {
        currentPlayer = 2;
        Debug.Log("Player " + currentPlayer.ToString() + "'s turn");
        currentPlayerDisplay.text = "Player " + currentPlayer.ToString() + "'s turn";
        while (true)
        {
            if (endTurn == true)
            {
                yield break;
            }
            yield return null;
        }
    }

    IEnumerator DisasterStarter()
    {
        {
            gameObject.GetComponent<EnvironmentalDisaster>().DisasterStart();
            yield return null;
        }
    }

    IEnumerator DisasterFinisher()
    {
        {
            gameObject.GetComponent<EnvironmentalDisaster>().DisasterEnd();
            yield return null;
        }
    }

    //wrapper to handle the endTurn bool.
    public void EndTurnWrapper()
    {
        endTurn = true;
    }

    public void EndGameWrapper(int player)
    {
        StartCoroutine(EndGame(player));
    }

    IEnumerator EndGame(int player)
    {
        StopCoroutine(turnRoutine); //stops the turn time coroutine
        player1.SetActive(false); //deactivate player 1's game object
        player2.SetActive(false); //deactivate the player 2's game object
        if (player == 1)
        {
            Debug.Log("Player 1 has died");
            winScreen1.SetActive(true);
            pauseState = true;
            Time.timeScale = 0;
        }
        else if(player == 2)
        {
            Debug.Log("Player 2 has died");
            winScreen2.SetActive(true);
            pauseState = true;
            Time.timeScale = 0;
        }
        yield return null;
    }
}
