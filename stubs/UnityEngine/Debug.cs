// Stand-in for Unity's Debug: the engine is not rebuilt here; the log is standard output.
namespace UnityEngine;

public static class Debug
{
    public static void Log(object message)
    {
        System.Console.WriteLine(message);
    }
}
