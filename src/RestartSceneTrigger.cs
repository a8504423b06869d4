/*
 * Reloads the active scene by name whenever any collider enters this trigger, restarting the
 * level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartSceneTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other) {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
