using UnityEngine;

public class WeaponControllerr : MonoBehaviour
{
    public GameObject projectilePrefab;
    private Transform player;
    public GameObject target;
    private int projectilePower = 15;

    private TurnController turnController;

    // Start is called before the first frame update
    void Start()
    {
        //Weapon's parent.parent= Character
        player = transform.parent.parent;

        turnController = GameObject.FindGameObjectWithTag("GameController").GetComponent<TurnController>();
    }

    // Update is called once per frame
    void Update()
    {
        //KeyCode.F = is unit's turn, is keyCode fire to continue.
        if (player.GetComponent<Unit>().playerID == turnController.currentPlayer && Input.GetKeyDown(KeyCode.F))
        {
            fireProjectile();
        }

    }

    void fireProjectile()
    {
        //Instantiate equip's projectile prefab at position and rotation of the weapon
        GameObject newProjectile = Instantiate(projectilePrefab, transform.position, transform.rotation);
        //Set target to unit other than user, based on tag
        if (transform.parent.parent.GetComponent<Unit>().playerID == 1)
        {
            target = GameObject.FindGameObjectWithTag("Player 2");
        }
        else if (transform.parent.parent.GetComponent<Unit>().playerID == 2)
        {
            target = GameObject.FindGameObjectWithTag("Player 1");
        }

        Debug.Log("Projectile target: " + target.name + " at: " + target.transform.position);

        //move towards target
        newProjectile.GetComponent<Rigidbody>().velocity = ((target.transform.position) - gameObject.transform.position).normalized * projectilePower;

        //remove
        Destroy(gameObject);
    }
}
