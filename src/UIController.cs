using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    public GameObject canvasBackground;
    public GameObject canvasMainMenu;
    public GameObject canvasCustomisation;
    public GameObject canvasSettings;

    public GameObject[] characters; //create array to hold availble characters
    
    public GameObject player1Character;
    public GameObject player2Character;

    void Start()
    {
        //show background and main menu, hide other 2 canvases
        canvasBackground.SetActive(true);
        canvasMainMenu.SetActive(true);
        canvasCustomisation.SetActive(false);
        canvasSettings.SetActive(false);
        
    }

    void Update()
    {
        
    }

    //Function on play button
    public void StartGame()
    {
        //Start battle scene here, build index 0 main menu, index 1 lobby
        SceneManager.LoadScene(1);
    }

    //Function on customisation button
    public void Customisation()
    {
        //hide menu 1, show menu C
        canvasMainMenu.SetActive(false);
        canvasCustomisation.SetActive(true);
        canvasSettings.SetActive(false);
    }

    //function on settings button
    public void Settings()
    {
        //hide menu C, show menu S
        canvasMainMenu.SetActive(false);
        canvasCustomisation.SetActive(false);
        canvasSettings.SetActive(true);
    }

    //function on quit button
    public void QuitGame()
    {
        Application.Quit();
    }

    //function on back button
    public void MenuBack()
    {
        //show menu 1, hide other 2 canvases
        canvasMainMenu.SetActive(true);
        canvasCustomisation.SetActive(false);
        canvasSettings.SetActive(false);
    }

    //function on save c button
    public void SaveCustomisation()
    {
    }

    //Function to handle character selection
    public void CharacterSelection()
    {

    }

    //function on save s button
    public void SaveSettings()
    {

    }

    //Controller for master audio volume levels
    public void MasterVolumeController()
    {

    }

    //Controller for music volume levels
    public void MusicVolumeController()
    {

    }
}
