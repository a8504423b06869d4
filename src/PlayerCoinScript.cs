using UnityEngine;

public class PlayerCoinScript : MonoBehaviour
{
    // when this variable is public, the coin's value will appear in the Inspector.
    public int points = 0;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }



    // this function will create a gui overlay
    void OnGUI()
    {
        // create a GUI Label at the coordinates of 10, 10 with a size of 100,20
        GUI.Label(new Rect(10, 10, 100, 20), "Score : " + points);
    }
}
