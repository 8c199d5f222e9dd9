// Stand-in for Unity's Object: the engine is not rebuilt here.
namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
    }
}
