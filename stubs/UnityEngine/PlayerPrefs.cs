// Stand-in for Unity's PlayerPrefs: the engine is not rebuilt here; values are kept in memory.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new Dictionary<string, int>();

    public static int GetInt(string key)
    {
        return ints.TryGetValue(key, out int value) ? value : 0;
    }

    public static void SetInt(string key, int value)
    {
        ints[key] = value;
    }

    public static void DeleteAll()
    {
        ints.Clear();
    }
}
