using UnityEngine;

public class LockForDoor : MonoBehaviour
{
    public bool locked;
    public Rigidbody2D DoorPivot;
    // Start is called before the first frame update
    void Start()
    {
        if (locked)
        {
            // A locked door has rotation and position frozen so it cannot swing.
            DoorPivot.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void EnableUsage()
    {
        locked = false;
        // Unlocking keeps position frozen but allows rotation so the door can swing on its pivot.
        DoorPivot.constraints = RigidbodyConstraints2D.FreezePosition;
    }
}
