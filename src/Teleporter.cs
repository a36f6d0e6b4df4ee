/*
 * When a Player-tagged collider enters, sends one of four teleport messages to the assigned
 * player. The up flag chooses right or left along world x, and OneToTwo chooses a 29-unit jump
 * instead of a 26-unit one.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour
{
    public bool up;
    public bool OneToTwo;
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The message goes to the player field rather than to the collider that entered, so that
        // field must be set.
        if (collision.CompareTag("Player"))
        {
            if (up)
            {
                if (OneToTwo)
                {
                    player.SendMessage("TeleportUpBig");
                }
                else
                {
                    player.SendMessage("TeleportUp");
                }
            }
            else
            {
                if (OneToTwo)
                {
                    player.SendMessage("TeleportDownBig");
                }
                else
                {
                    player.SendMessage("TeleportDown");
                }
            }
        }
    }
}
