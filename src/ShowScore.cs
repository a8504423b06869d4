using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/* ATTATCH SCRIPT TO TRIGGER OBJECT/EMPTY GAMEOBJECT
ADD TEXT OBJECT TO SHORTHAND INSPECTOR SLOT 
UPDATE SCORE POINT KEYS IN GAME MANAGER AS NEEDED
*/

public class ShowScore : MonoBehaviour
{
    public GameObject uiObject;
    // Start is called before the first frame update
    void Start()
    {
        uiObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider Player)
    {
        //check for player contact
        if (Player.gameObject.tag == "Player")
        {
            uiObject.SetActive(true);
            StartCoroutine("WaitForSec");
        }
     }

    IEnumerator WaitForSec()
    {
        yield return new WaitForSeconds(1);

        Destroy(uiObject);
        Destroy(gameObject);
    }
}
