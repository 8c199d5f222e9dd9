// Stand-in for Unity's Vector3: the engine is not rebuilt here.
namespace UnityEngine;

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// Exact match here; Unity's == accepts vectors about 1e-5 apart.
    /// </summary>
    public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object other) => other is Vector3 v && v == this;
    public override int GetHashCode() => (x, y, z).GetHashCode();
    public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
}
