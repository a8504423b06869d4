/*
 * Survives scene loads and maps number keys 1 to 7 to the scenes at build indices 1 to 7, so these
 * shortcuts keep working in every scene it reaches. LoadMainBoard and Minigame perform the same
 * loads for calls from the UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneControllerCustom : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void Update()
    {
        //minigame 1
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            SceneManager.LoadScene(1);
        }
        //minigame 2
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            SceneManager.LoadScene(2);
        }
        //minigame 3
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            SceneManager.LoadScene(3);
        }
        //minigame 4
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            SceneManager.LoadScene(4);
        }
        //minigame 5
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            SceneManager.LoadScene(5);
        }
        //minigame 6
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            SceneManager.LoadScene(6);
        }
        //minigame 7
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            SceneManager.LoadScene(7);
        }
    }

    /// <summary>
    /// Index 1 is also the scene that MinigameQuit returns to on Escape.
    /// </summary>
    public void LoadMainBoard()
    {
        SceneManager.LoadScene(1);
    }

    public void Minigame(int selection)
    {
        // Selections 2 to 7 load the scene with that index; 1 and any other value fall through and
        // load nothing, so Minigame(8) does nothing.
        switch (selection)
        {
            case 2:
                SceneManager.LoadScene(2);
                break;
            case 3:
                SceneManager.LoadScene(3);
                break;
            case 4:
                SceneManager.LoadScene(4);
                break; 
            case 5:
                SceneManager.LoadScene(5);
                break;
            case 6:
                SceneManager.LoadScene(6);
                break;
            case 7:
                SceneManager.LoadScene(7);
                break;
        }
    }
}
