/*
 * Loads the scene at build index 3 when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class WinScript : MonoBehaviour
{
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(3);
        }
    }
}
