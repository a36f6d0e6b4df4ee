/*
 * Moves a monster forward along its local up axis every physics step and steers it toward the
 * patrol points in order, going back to the first point after the last.
 */
using UnityEngine;

public class MonsterAI : MonoBehaviour
{
    private Rigidbody2D rb;
    public Transform[] PatrolPoints;
    
    public float speedolitos;
    private Transform CurPatPoint;
    public int CurPatIndex;



    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        CurPatIndex = 0;
        CurPatPoint = PatrolPoints[CurPatIndex];
    }

    void FixedUpdate()
    {
        rb.MovePosition(transform.position + transform.TransformDirection(Vector3.up * speedolitos * Time.fixedDeltaTime));
        if(Vector3.Distance(transform.position, CurPatPoint.position) < 1f)
        {
            if (CurPatIndex + 1<PatrolPoints.Length)
            {
                CurPatIndex++;
            }
            else
            {
                CurPatIndex = 0;
            }
            CurPatPoint = PatrolPoints[CurPatIndex];
        }
        Vector3 pos = CurPatPoint.position - transform.position;
        // Atan2 measures its angle from +x, but the monster faces its local up, so 90 is
        // subtracted. A point straight above gives 90 - 90 = 0.
        Quaternion rot = Quaternion.AngleAxis(Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg - 90f, Vector3.forward);
        // The monster turns at most 200 degrees per second instead of snapping to face the point.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, rot, 200f * Time.deltaTime);
    }


}
