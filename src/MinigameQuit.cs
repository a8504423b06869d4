/*
 * Pressing Escape in any frame loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MinigameQuit : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Exit Minigame");
            SceneManager.LoadScene(1);
        }
    }
}
