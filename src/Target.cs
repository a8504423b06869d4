/*
 * Lets other scripts, such as an arrow on a hit, remove the object this component sits on.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
    public void DestroySelf(){
        Destroy(gameObject);
    }
}
