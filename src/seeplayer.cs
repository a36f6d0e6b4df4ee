using UnityEngine;

public class seeplayer : MonoBehaviour
{
   
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // The linecast returns the first collider between monster and player; the player is
            // spotted only if nothing else is hit first. The line starts inside this sight trigger,
            // which must not count.
            Physics2D.queriesStartInColliders = false;
            RaycastHit2D hit = Physics2D.Linecast(gameObject.transform.position, other.transform.position);
            Debug.DrawLine(gameObject.transform.position, other.transform.position);
            if (hit && hit.collider.gameObject.CompareTag("Player"))
            {
                other.SendMessage("Spotted");
                Debug.Log("Spotted Player");
            }
            else if (hit)
            {
                Debug.Log("We hit " + hit.collider.gameObject.name);
            }
        }
    }
}
