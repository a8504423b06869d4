using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NodeMoveController : MonoBehaviour
{
    public TurnController turnController;
    public Dice dice;

    //unit reference
    public Unit unit;

    public NodeController currentNode;

    //node Count
    public int nodePosition;
    public int nodeTotalCount;
    public int moves;

    //moving points
    public float speed = 11;

    //current player's turn ID
    public int currentPlayerTurn;

    //in-game bools
    public bool hasMoved;
    public bool hasUsedItem;
    private bool isMoving;
    public bool isDisaster;

    public string currentBiome;

    void Start()
    {
        dice = GameObject.FindGameObjectWithTag("Dice").GetComponent<Dice>();
        if(gameObject.GetComponent<Unit>().playerID == 1)
        {
            currentNode = GameObject.FindGameObjectWithTag("Node Controller").GetComponent<NodeController>();
        }
        else if (gameObject.GetComponent<Unit>().playerID == 2)
        {
            currentNode = GameObject.FindGameObjectWithTag("Node Controller 2").GetComponent<NodeController>();
        }
        turnController = GameObject.FindGameObjectWithTag("GameController").GetComponent<TurnController>(); //reference to the turncontroller
        unit = GetComponent<Unit>(); //reference to the unit
        nodeTotalCount = currentNode.childNodeList.Count; //the count of the total number of nodes
        hasMoved = false;
        hasUsedItem = false;
        currentBiome = "Forest";
        isDisaster = false;
    }

    void Update()
    {
        currentPlayerTurn = turnController.currentPlayer;

        if (nodePosition == currentNode.childNodeList.Count - 1) //check for when the respective player has reached the end
        {
            //End the game
            turnController.EndGameWrapper(unit.playerID);
        }

        if (currentPlayerTurn == unit.playerID && hasMoved == false && Input.GetKeyDown(KeyCode.T) && isMoving == false) //check for current player
        {
            dice.diceRoll(); //call on dice function to roll a dice
            moves = dice.diceValue; //update movement count with dice.diceValue

            if(currentBiome == "Ocean" && isDisaster == true)
            {
                moves = OceanDisaster(moves);
            }
            if (currentBiome == "Firelands" && isDisaster == true)
            {
                FirelandsDisaster();
            }
            if (currentBiome == "Mountain" && isDisaster == true)
            {
                moves = MountainDisaster(moves);
            }

            if (nodePosition + moves < currentNode.childNodeList.Count) //check to make sure the node position + moves will not exceed total count
            {
                StartCoroutine(Move());
                hasMoved = true;
            }
            else if (nodePosition + moves >= currentNode.childNodeList.Count) 
                     
            {
                moves = currentNode.childNodeList.Count - nodePosition - 1;
                StartCoroutine(Move());
                hasMoved = true;
            }
            else
            {
                Debug.Log("Rolled Number is above # available tiles");
            }
        }

        if (Input.GetKeyDown(KeyCode.I) && isMoving == false && hasUsedItem == false)
        {
            hasUsedItem = true;
        }

    }

    IEnumerator Move()
    {
        if (isMoving)
        {
            yield break;//stop it when already moving
        }

        isMoving = true;
        while (moves > 0) //move the amount of nodes forwards until we reach 0 nodes left in the range.
        {
            Vector3 nextPos = currentNode.childNodeList[nodePosition + 1].position + new Vector3(0, 1, 0); //variable to get the next node position and add a +1 to the y coords to make it hover above the node
            while(MoveToNextNode(nextPos))
            {
                yield return null;
            }

            RotateTowardsNextNode(nextPos); //look towards the point the player is moving towards

            yield return new WaitForSeconds(0.1f);
            moves--;
            nodePosition++;
        }
        isMoving = false;

    }

    private void RotateTowardsNextNode(Vector3 target)
    {
        Vector3 targetDirection = target - transform.position;
        float step = speed * Time.deltaTime;
        Vector3 newDirection = Vector3.RotateTowards(transform.forward, targetDirection, step, 0.0f);
        Debug.DrawRay(transform.position, newDirection, Color.red);
        transform.rotation = Quaternion.LookRotation(newDirection);
    }
    public void MoveBackWrapper(int bombMove)
    {
        StartCoroutine(MoveBack(bombMove));
    }

    IEnumerator MoveBack(int bombMove)
    {
        while (bombMove > 0) //move the amount of nodes backwards until we reach 0 nodes left in the range.
        {
            Vector3 nextPos = currentNode.childNodeList[nodePosition - 1].position + new Vector3(0, 1, 0); //variable to get the previous node position and add a +1 to the y coords to make it hover above the node
            while (MoveToNextNode(nextPos))
            {
                yield return null;
            }

            transform.LookAt(nextPos); //look towards the point the player is moving towards

            yield return new WaitForSeconds(0.1f);
            nodePosition--;
            bombMove--;
        }
    }
    bool MoveToNextNode(Vector3 nextNode)
    {
        return nextNode != (transform.position = Vector3.MoveTowards(transform.position, nextNode, speed * Time.deltaTime)); //move to the next node based on the nodes position
    }

    public void BiomeSetter(string biome)
    {
        currentBiome = biome;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "NodeForestStart")
        {
            BiomeSetter("Forest");
            Debug.Log("Entering Forest");
        }
        if (collision.gameObject.tag == "NodeOceanStart")
        {
            BiomeSetter("Ocean");
            Debug.Log("Entering Ocean");
        }
        if (collision.gameObject.tag == "NodeMountainStart")
        {
            BiomeSetter("Mountain");
            Debug.Log("Entering Mountains");
        }
        if (collision.gameObject.tag == "NodeFirelandsStart")
        {
            BiomeSetter("Firelands");
            Debug.Log("Entering Firelands");
        }
    }

    public void FirelandsDisaster()
    {
        int randIgnite = Random.Range(1, 3);
        Debug.Log("Ignite rolled " + randIgnite + " for player: " + gameObject.GetComponent<Unit>().name);
        if (randIgnite == 2)
        {
            gameObject.GetComponent<Unit>().TakeDamage(1);
        }
    }

    public int MountainDisaster(int moves)
    {
        int num = Random.Range(1, 6);
        if (num == 1)
        {
            moves = 0;
        }
        return moves;
    }

    public int OceanDisaster(int moves)
    {
        moves = moves / 2;
        return moves;
    }
}
