// A plain stand-in for the Unity engine, not Unity: 2D bodies, upright box colliders, triggers
// and line casts. Bodies move and turn as their constraints allow; no collision response.
namespace UnityEngine;

public enum RigidbodyConstraints2D
{
    None = 0,
    FreezePositionX = 1,
    FreezePositionY = 2,
    FreezePosition = 3,
    FreezeRotation = 4,
    FreezeAll = 7
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float angularVelocity;
    public RigidbodyConstraints2D constraints;
    internal Vector2? target;
    public void MovePosition(Vector2 position) => target = position;

    internal void Step(float dt)
    {
        Vector3 from = transform.position, to = target ?? from + velocity * dt;
        target = null;
        transform.position = new Vector3((constraints & RigidbodyConstraints2D.FreezePositionX) != 0 ? from.x : to.x,
            (constraints & RigidbodyConstraints2D.FreezePositionY) != 0 ? from.y : to.y, from.z);
        if ((constraints & RigidbodyConstraints2D.FreezeRotation) == 0)
            transform.rotation = new Quaternion(transform.rotation.angle + angularVelocity * dt);
    }
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1, 1);
    internal Vector3 center => transform.position;

    internal bool Overlaps(BoxCollider2D other) =>
        Math.Abs(center.x - other.center.x) < (size.x + other.size.x) / 2
        && Math.Abs(center.y - other.center.y) < (size.y + other.size.y) / 2;

    // The part of the line from start to end that lies in the box, as fractions of its length.
    internal bool Clip(Vector2 start, Vector2 end, out float enter)
    {
        float exit = 1;
        enter = 0;
        return Clip(start.x, end.x - start.x, center.x, size.x / 2, ref enter, ref exit)
            && Clip(start.y, end.y - start.y, center.y, size.y / 2, ref enter, ref exit);
    }

    static bool Clip(float from, float along, float middle, float half, ref float enter, ref float exit)
    {
        if (along == 0)
            return Math.Abs(from - middle) < half;
        float a = (middle - half - from) / along, b = (middle + half - from) / along;
        enter = Math.Max(enter, Math.Min(a, b));
        exit = Math.Min(exit, Math.Max(a, b));
        return enter <= exit;
    }
}

public struct RaycastHit2D
{
    public Collider2D collider;
    public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
}

public static class Physics2D
{
    public static bool queriesStartInColliders = true;

    // The nearest collider, trigger or solid, that the line meets; one that holds its start is
    // met at once unless queriesStartInColliders is off.
    public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
    {
        var hit = new RaycastHit2D();
        float nearest = 2;
        foreach (var box in PlayerLoop.All<BoxCollider2D>())
            if (box.Clip(start, end, out float enter) && (enter > 0 || queriesStartInColliders) && enter < nearest)
            {
                nearest = enter;
                hit.collider = box;
            }
        return hit;
    }
}
