// Stand-in for Unity's Collider: the engine is not rebuilt here.
namespace UnityEngine;

public class Collider : Component
{
}
