/*
 * Destroys itself deathTimer seconds after Start unless it first touches a player-tagged collider.
 * Such a hit damages that player's Unit and, for bombs, also moves the player back along the
 * board.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProjectileController : MonoBehaviour
{
    public int damage = 1;
    public int deathTimer = 5;
    public int bombMoveDamage = 1;
    public string projectileType;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DestroyProjectile());
    }

    IEnumerator DestroyProjectile()
    {
        yield return new WaitForSeconds(deathTimer);
                Destroy(gameObject);
    }

    private void OnTriggerEnter(Collider collision)
    {
        Debug.Log(gameObject.name + " collided with " + collision.gameObject.name);
        // The projectile passes through any other collider and stays alive.
        if(collision.gameObject.tag == "Player 1" || collision.gameObject.tag == "Player 2" || collision.gameObject.tag == "Player 3" || collision.gameObject.tag == "Player 4")
        {
            if(projectileType == "Bomb")
            {
                collision.gameObject.GetComponent<Unit>().TakeDamage(damage);
                // With bombMoveDamage at 1, the hit player walks back one node through
                // NodeMoveController's MoveBack.
                collision.gameObject.GetComponent<NodeMoveController>().MoveBackWrapper(bombMoveDamage);
            }
            if(projectileType == "ThrowingKnife")
            {
                collision.gameObject.GetComponent<Unit>().TakeDamage(damage);
            }

            Debug.Log(gameObject.name + " collided with " + collision.gameObject.name);

            // Types other than Bomb and ThrowingKnife are still destroyed here, without dealing
            // damage.
            Destroy(gameObject);
        }
    }
}
