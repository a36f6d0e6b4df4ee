using UnityEngine;

public class Interactablehylly : MonoBehaviour
{
    public string ItemName;
    public bool Destroyable;
    public bool Locked;
    public string Key;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Unlock()
    {
        Locked = false;
        // Tells a parent LockForDoor to free the door before this lock object is removed.
        SendMessageUpwards("EnableUsage");
        Destroy(gameObject);
    }
}
