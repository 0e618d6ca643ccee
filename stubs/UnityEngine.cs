// Stand-in for the Unity engine: only the members that the plug-in, the example and the tests call.
namespace UnityEngine;

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public static class Mathf
{
    public static float Max(float a, float b) => a > b ? a : b;
}

public static class Random
{
    private static readonly System.Random random = new();

    // 24 random bits fit a float exactly, so the value is uniform in [0, 1) and never 1.
    public static float value => random.Next(1 << 24) / (float)(1 << 24);
}

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public struct Color
{
}
