/*
 * Moves the player by setting the rigidbody's velocity from the input axes and keeps the run
 * timer. It also has move and scene methods that Teleporter and seeplayer call by message.
 */
using UnityEngine;
using TMPro;

public class PlayerMovement : MonoBehaviour
{
    public float speed = 1f;
    /// <summary>
    /// The timer is static so the menu scene can still read it after a scene load. Start sets it
    /// back to zero for each run.
    /// </summary>
    public static float Timer;
    public TextMeshProUGUI TimerText;
    public Rigidbody2D rb2d;
    public Vector2 Velocity;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        Timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Velocity = rb2d.velocity;
        Movement();
        Timer += Time.deltaTime;

        TimerText.text = "Time: " + Utility.TimeToString(Timer);
    }
    void Movement()
    {
        Vector2 input = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        // Limits diagonal speed: input (1, 1) has length 1.41 and becomes about (0.71, 0.71).
        if(input.magnitude > 1)
        {
            input.Normalize();
        }
        
        rb2d.velocity = input * speed;
    }

    void TeleportUpBig()
    {
        transform.Translate(Vector3.right * 29f, Space.World);
    }
    void TeleportDownBig()
    {
        transform.Translate(Vector3.left * 29f, Space.World);
    }
    void TeleportUp()
    {
        transform.Translate(Vector3.right * 26f, Space.World);
    }
    void TeleportDown()
    {
        transform.Translate(Vector3.left * 26f, Space.World);
    }
    void Spotted()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
    }
}
