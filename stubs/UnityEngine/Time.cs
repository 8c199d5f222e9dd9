// Stand-in for Unity's Time: the engine is not rebuilt here; the host sets deltaTime each frame.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime;
}
