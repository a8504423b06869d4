/*
 * Plays the assigned sound each time Space is pressed, whether or not a jump actually happens.
 */
using UnityEngine;

public class JumpSound : MonoBehaviour
{
    public AudioSource someSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
        someSound.Play();
        }
    }
}
