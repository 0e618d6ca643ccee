// Stand-in for the BepInEx plug-in loader: the attribute and base class that Plugin.cs uses.
using System;

namespace BepInEx;

public class BepInPlugin : Attribute
{
    public BepInPlugin(string GUID, string Name, string Version)
    {
    }
}

public abstract class BaseUnityPlugin
{
    protected ManualLogSource Logger { get; } = new();
}

public class ManualLogSource
{
    public void LogError(object data) => Console.Error.WriteLine(data);
}
