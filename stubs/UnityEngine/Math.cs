// A plain stand-in for the Unity engine, not Unity: its 2D vector math. Positions use x and y;
// a Quaternion is only a turn about z, held as an angle in degrees.
namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public float magnitude => MathF.Sqrt(x * x + y * y);
    /// <summary>
    /// A zero vector gives NaN here, unlike Unity, which leaves it at zero.
    /// </summary>
    public void Normalize() { float m = magnitude; x /= m; y /= m; }
    public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    /// <summary>
    /// Only x and y count here, unlike Unity, whose Vector3.Distance includes z.
    /// </summary>
    public static float Distance(Vector3 a, Vector3 b) => ((Vector2)(a - b)).magnitude;
}

public struct Quaternion
{
    internal float angle;
    internal Quaternion(float angle) { this.angle = angle; }
    public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);
    /// <summary>
    /// The axis is ignored and every turn is about z, unlike Unity, which turns about the given
    /// axis.
    /// </summary>
    public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(angle);
    public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
    {
        float turn = ((to.angle - from.angle) % 360 + 540) % 360 - 180;
        return new Quaternion(from.angle + Math.Clamp(turn, -maxDegreesDelta, maxDegreesDelta));
    }
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.angle + b.angle);
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        float r = q.angle * MathF.PI / 180, cos = MathF.Cos(r), sin = MathF.Sin(r);
        return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
    }
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Abs(float f) => Math.Abs(f);
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static int RoundToInt(float f) => (int)MathF.Round(f);
}
