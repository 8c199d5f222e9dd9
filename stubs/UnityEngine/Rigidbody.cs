// Stand-in for Unity's Rigidbody: the engine is not rebuilt here.
namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity;
}
