// Stand-in for the host's generated On.* hooks: a hooked method runs its hooks as a chain, the
// last attached first, each orig calling the next, down to the method's own body.
using System;

namespace On;

internal static class HookChain
{
    internal static TOrig Build<TOrig, THook>(TOrig body, THook hooks, Func<THook, TOrig, TOrig> bind) where THook : Delegate
    {
        foreach (THook hook in hooks?.GetInvocationList() ?? new Delegate[0])
        {
            body = bind(hook, body);
        }
        return body;
    }
}

public static class RainWorld
{
    public delegate void orig_OnModsInit(global::RainWorld self);
    public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
    public delegate void orig_OnModsDisabled(global::RainWorld self, ModManager.Mod[] newlyDisabledMods);
    public delegate void hook_OnModsDisabled(orig_OnModsDisabled orig, global::RainWorld self, ModManager.Mod[] newlyDisabledMods);

    public static event hook_OnModsInit OnModsInit;
    public static event hook_OnModsDisabled OnModsDisabled;

    /// <summary>
    /// Orig at the bottom of the chain does nothing here, while the game's method runs its own
    /// code.
    /// </summary>
    internal static void Run(global::RainWorld self)
        => HookChain.Build(new orig_OnModsInit(_ => { }), OnModsInit, (hook, next) => s => hook(next, s))(self);

    internal static void Run(global::RainWorld self, ModManager.Mod[] mods)
        => HookChain.Build(new orig_OnModsDisabled((_, _) => { }), OnModsDisabled, (hook, next) => (s, m) => hook(next, s, m))(self, mods);
}

public static class Creature
{
    public delegate void orig_Update(global::Creature self, bool eu);
    public delegate void hook_Update(orig_Update orig, global::Creature self, bool eu);

    public static event hook_Update Update;

    internal static void Run(global::Creature self, bool eu)
        => HookChain.Build(new orig_Update((_, _) => { }), Update, (hook, next) => (s, e) => hook(next, s, e))(self, eu);
}

public static class DaddyGraphics
{
    public delegate void orig_InitiateSprites(global::DaddyGraphics self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam);
    public delegate void hook_InitiateSprites(orig_InitiateSprites orig, global::DaddyGraphics self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam);

    public static event hook_InitiateSprites InitiateSprites;

    internal static void Run(global::DaddyGraphics self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, orig_InitiateSprites body)
        => HookChain.Build(body, InitiateSprites, (hook, next) => (s, l, c) => hook(next, s, l, c))(self, sLeaser, rCam);
}
