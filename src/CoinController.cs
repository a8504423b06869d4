/*
 * A coin that, when an object tagged Player enters its trigger, adds points through the scene's
 * score controller and then removes itself.
 */
using UnityEngine;

public class CoinController : MonoBehaviour
{
    public ScoreController scoreController;

    public void Start(){
        scoreController = GameObject.FindGameObjectWithTag("GameController").GetComponent<ScoreController>();
    }

    public void DestroyCoin(){
        Destroy(gameObject);
    }

    private void OnTriggerEnter(Collider other) {
        if(other.transform.tag == "Player"){
            Debug.Log("Coin Collected");
            // The argument 1 means player 1, who gains 10.
            scoreController.AddScore(1);
            DestroyCoin();
        }
    }
}
