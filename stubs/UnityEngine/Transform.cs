// Stand-in for Unity's Transform: the engine is not rebuilt here.
namespace UnityEngine;

public class Transform
{
    public Vector3 position;
}
