/*
 * Turns a hinged door back toward the z angle it had at Start by adding to its rigidbody's angular
 * velocity each physics step. Both helper methods compare the target with the current angle and
 * with that angle shifted by 360 in each direction, then keep the nearest. As a result, the door
 * turns the short way across the 0/360 seam.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public Rigidbody2D DoorPartRigidbody;
    public Rigidbody2D rb;
    public float TargetRotation;
    public float GravityToDefaultRotation;

    public void Start()
    {
        TargetRotation = transform.rotation.eulerAngles.z;
        
    }
    public void FixedUpdate()
    {
        // Outside a 2 degree dead zone, speed is added every step toward the target. Inside the
        // dead zone, the spin loses a third of its speed each step instead of stopping at once.
        if(Mathf.Abs(NeededRotationDistanceFromEuler()) > 2)
        {
            int dir = NeededRotationDirectionFromEuler();
            rb.angularVelocity += dir * GravityToDefaultRotation;
        }
        else
        {
            rb.angularVelocity /= 1.5f;
        }
        
    }
    public int NeededRotationDirectionFromEuler()
    {
        
        float EulerMinus360 = transform.rotation.eulerAngles.z - 360;
        float EulerPlus360 = transform.rotation.eulerAngles.z + 360;
        // Example: target 10 and current 350 give distances of 20, -340 and -700. The value 20 is
        // smallest, so the direction is +1 and the distance is 20.
        float[] Distances = new float[] { TargetRotation - EulerMinus360, TargetRotation - transform.rotation.eulerAngles.z, TargetRotation - EulerPlus360};
        if(Mathf.Abs(Distances[0]) < Mathf.Abs(Distances[1]) && Mathf.Abs(Distances[0]) < Mathf.Abs(Distances[2]))
        {
            return Mathf.RoundToInt(Distances[0] / Mathf.Abs(Distances[0]));
        }
        else if(Mathf.Abs(Distances[1]) < Mathf.Abs(Distances[0]) && Mathf.Abs(Distances[1]) < Mathf.Abs(Distances[2]))
        {
            return Mathf.RoundToInt(Distances[1] / Mathf.Abs(Distances[1]));
        }
        else if (Mathf.Abs(Distances[2]) < Mathf.Abs(Distances[1]) && Mathf.Abs(Distances[2]) < Mathf.Abs(Distances[0]))
        {
            return Mathf.RoundToInt(Distances[2] / Mathf.Abs(Distances[2]));
        }
        // This line is reached only on a tie, such as target 0 and current 180, which give 180 and
        // -180. In that case the door gets no push.
        return 0;
    }
    public float NeededRotationDistanceFromEuler()
    {

        float EulerMinus360 = transform.rotation.eulerAngles.z - 360;
        float EulerPlus360 = transform.rotation.eulerAngles.z + 360;
        float[] Distances = new float[] { TargetRotation - EulerMinus360, TargetRotation - transform.rotation.eulerAngles.z, TargetRotation - EulerPlus360 };
        if (Mathf.Abs(Distances[0]) < Mathf.Abs(Distances[1]) && Mathf.Abs(Distances[0]) < Mathf.Abs(Distances[2]))
        {
            return Distances[0];
        }
        else if (Mathf.Abs(Distances[1]) < Mathf.Abs(Distances[0]) && Mathf.Abs(Distances[1]) < Mathf.Abs(Distances[2]))
        {
            return Distances[1];
        }
        else if (Mathf.Abs(Distances[2]) < Mathf.Abs(Distances[1]) && Mathf.Abs(Distances[2]) < Mathf.Abs(Distances[0]))
        {
            return Distances[2];
        }
        return 0;
    }



}
