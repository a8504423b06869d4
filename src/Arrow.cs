/*
 * Scores a hit when the arrow's trigger touches an object tagged Target. The target and the arrow
 * are removed, and player 1 gains points through the scene's score controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public GameObject GameController;
    public ScoreController scoreController;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged GameController that carries a ScoreController; without one, this
        // lookup fails.
        GameController = GameObject.FindGameObjectWithTag("GameController");
        scoreController = GameController.GetComponent<ScoreController>();
    }

    private void OnTriggerEnter(Collider other) {
        if(other.transform.tag == "Target"){
            Debug.Log("Target hit");
            other.GetComponent<Target>().DestroySelf();
            Destroy(gameObject);
            // Passing 1 picks player 1, whose total rises by 10. Destroy is deferred to frame end,
            // so this call still runs.
            scoreController.AddScore(1);
        }

        StartCoroutine(DestroyArrow());
    }

    IEnumerator DestroyArrow(){
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
