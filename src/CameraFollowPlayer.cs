/*
 * Each frame, while followPlayer is true, copies the player's x and y onto this object and keeps
 * this object's own z depth.
 */
using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour
{
    public GameObject player;
    public bool followPlayer = true;
    private void Update()
    {
        if (followPlayer)
        {
            Vector3 playerpos = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
            transform.position = playerpos;


        }
        
    }
}
