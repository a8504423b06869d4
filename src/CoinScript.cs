/*
 * Spins the coin at 90 degrees per second. When an object named Player enters its trigger, it adds
 * one point to that object's PlayerCoinScript and removes the coin.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(90 * Time.deltaTime, 0, 0);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.name == "Player")
        {
            other.GetComponent<PlayerCoinScript>().points++;
            Destroy(gameObject);
        }
    }
}
