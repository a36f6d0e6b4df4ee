/*
 * Switches a monster between two walk sprites on a countdown while it is not idling. Halt and
 * Proceed, which can be called by message, stop and restart this cycle.
 */
using UnityEngine;

public class MonsterSpriteSwapper : MonoBehaviour
{
    public bool idling;
    public SpriteRenderer spriterenderer;
    public Sprite idle;
    public Sprite walk1;
    public Sprite walk2;
    public float StepTime;
    public float TimeToStep;
    // Start is called before the first frame update
    void Start()
    {
        spriterenderer = gameObject.GetComponent<SpriteRenderer>();
        StepTime = TimeToStep;
    }

    // Update is called once per frame
    void Update()
    {
        if (!idling)
        {
            StepTime += -Time.deltaTime;
            // With TimeToStep at 0.5, walk2 shows while StepTime falls from 0.5 to 0, and walk1
            // shows from 0 to -0.5. After that the count starts again.
            if (StepTime == 0 || StepTime < 0)
            {
                if (spriterenderer.sprite == walk2)
                {
                    spriterenderer.sprite = walk1;

                }
            }
            else
            {
                spriterenderer.sprite = walk2;
            }
            if (StepTime < -1f * TimeToStep)
            {
                StepTime = TimeToStep;
            }
        }
    }
    void Halt()
    {
        idling = true;
        spriterenderer.sprite = idle;
        // Resetting the count here means walking starts again with walk2 after Proceed.
        StepTime = TimeToStep;
    }
    void Proceed()
    {
        idling = false;
    }


}
