/*
 * Chooses the player's sprite each frame from movement and the interact keys. A single
 * AnimationTimer is used for both the walk cycle and the action pose.
 */
using UnityEngine;

public class spritechange : MonoBehaviour
{
    public Sprite spriteidle;
    public Sprite spritewalk1;
    public Sprite spritewalk2;
    public Sprite spriteaction;
    public float WalkingAnimationDuration = 0.5f;
    public float ActionAnimationDuration = 0.25f;
    public float AnimationTimer;
    SpriteRenderer spriteRenderer;
    Rigidbody2D rb;
    public bool ActionOn = false;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = spriteidle;
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        bool action = (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton0));
        // A key press or an action already playing takes priority over walking. If neither is
        // happening and the player has no velocity, the idle sprite shows and the timer is set to
        // zero.
        if (rb.velocity.magnitude > 0 && !ActionOn && !action)
        {
            Walking();
        }
        else if (ActionOn | action)
        {

            Action();

        }
        else
        {
            spriteRenderer.sprite = spriteidle;
            AnimationTimer = 0;
        }
        AnimationTimer += Time.deltaTime;

    }

    void Walking()
    {

        // With a duration of 0.5 seconds, walk1 shows from 0 to 0.5 and walk2 from 0.5 to 1.0.
        // Then the timer resets, and the sprite stays walk2 for that frame.
        if (AnimationTimer < WalkingAnimationDuration)
        {
            spriteRenderer.sprite = spritewalk1;
        }
        else if (AnimationTimer < WalkingAnimationDuration * 2)
        {
            spriteRenderer.sprite = spritewalk2;
        }
        else
        {
            AnimationTimer = 0;
        }
    }
    void Action()
    {
        // Only the first call of an action sets the timer to zero. On later frames the timer keeps
        // counting until ActionAnimationDuration has passed.
        if (!ActionOn)
        {
            ActionOn = true;
            AnimationTimer = 0;
        }

        if (AnimationTimer < ActionAnimationDuration)
        {
            spriteRenderer.sprite = spriteaction;
        }
        else
        {
            ActionOn = false;
            AnimationTimer = 0;
        }

    }
}
