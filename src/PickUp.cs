/*
 * Remembers the last Interactable-tagged trigger the player entered and acts on it when an
 * interact key is pressed, using its Interactablehylly data. Pickable items go into the Inventory
 * by name. Locked items get an Unlock message only if the key name is in the inventory, and all
 * other items get an Action message.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    public GameObject CIO;
    public Interactablehylly IH;
    public Inventory inventory;
    // Start is called before the first frame update
    void Start()
    {
        inventory = GetComponent<Inventory>();
    }

 
    private void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.CompareTag("Interactable")){
            CIO = other.gameObject;
            IH = CIO.GetComponent<Interactablehylly>();
        }
        
    }
    private void OnTriggerExit2D(Collider2D other)
    {

        // Leaving a different trigger does not clear the current target.
        if (other.gameObject == CIO)
        {
            CIO = null;
            IH = null;
        }
    }
        // Update is called once per frame
        void Update()
    {
        
        if (CIO != null)
        {
            if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                // Destroyable is checked first, so a destroyable item is picked up even if it is
                // also marked Locked.
                if (IH.Destroyable)
                {
                    inventory.items.Add(IH.ItemName);
                    Destroy(CIO);
                }
                else if (IH.Locked)
                {
                    if (inventory.FindKey(IH.Key))
                    {
                        CIO.SendMessage("Unlock");
                    }
                }
                else
                {
                    CIO.SendMessage("Action");
                }
                // The target is cleared after any press, even a failed unlock, so the player must
                // enter the trigger again to retry.
                CIO = null;
                IH = null;
            }
        }
        if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.JoystickButton1))
        {
           

            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        }
    }
}
