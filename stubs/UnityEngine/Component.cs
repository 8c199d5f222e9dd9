// Stand-in for Unity's Component: the engine is not rebuilt here.
namespace UnityEngine;

public class Component : Object
{
    public GameObject gameObject;
}
