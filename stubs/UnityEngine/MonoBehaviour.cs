// Stand-in for Unity's MonoBehaviour: the engine is not rebuilt here.
namespace UnityEngine;

public class MonoBehaviour : Component
{
}
