// Stand-in for Unity's Collision: the engine is not rebuilt here.
namespace UnityEngine;

public class Collision
{
    public GameObject gameObject;
}
