// Stand-in for the game: only the members that the plug-in, the example and the tests use.
using System;
using System.Collections.Generic;
using UnityEngine;

public class RainWorld
{
    public void OnModsInit() => On.RainWorld.Run(this);

    public void OnModsDisabled(ModManager.Mod[] newlyDisabledMods) => On.RainWorld.Run(this, newlyDisabledMods);
}

public class ModManager
{
    public class Mod
    {
        public string id;
    }
}

public abstract class ExtEnum<T> where T : ExtEnum<T>
{
    // The names registered for T, one registered twice standing twice.
    public static readonly List<string> values = new();

    public readonly string value;

    protected ExtEnum(string value, bool register)
    {
        this.value = value;
        if (register)
        {
            values.Add(value);
        }
    }

    public void Unregister() => values.Remove(value);
}

public class SoundID : ExtEnum<SoundID>
{
    public SoundID(string value, bool register) : base(value, register)
    {
    }
}

public class CreatureTemplate
{
    public bool canFly;
}

public class BodyChunk
{
    public Vector2 pos;
    public float restrictInRoomRange;
    public float defaultRestrictInRoomRange;
}

public class Creature
{
    public BodyChunk[] bodyChunks;
    public Room room;
    public CreatureTemplate Template = new();
    public bool Stunned;
    public bool dead;

    public Creature(Room room, Vector2 pos, float range)
    {
        this.room = room;
        bodyChunks = new[] { new BodyChunk { pos = pos, restrictInRoomRange = range, defaultRestrictInRoomRange = range } };
    }

    public BodyChunk firstChunk => bodyChunks[0];

    public void Update(bool eu) => On.Creature.Run(this, eu);
}

public class Player : Creature
{
    public BodyModeIndex bodyMode = BodyModeIndex.Stand;

    public Player(Room room, Vector2 pos, float range) : base(room, pos, range)
    {
    }

    public class BodyModeIndex
    {
        public static readonly BodyModeIndex Stand = new();
        public static readonly BodyModeIndex WallClimb = new();
    }
}

public class Room
{
    public bool water;
    public bool waterInverted;
    public int defaultWaterLevel;
    public RainWorldGame game = new();
    public readonly List<(SoundID soundId, Vector2 pos, float vol, float pitch)> playedSounds = new();

    /// <summary>
    /// Records and prints each call instead of playing audio as the game's Room does, so the
    /// example and tests can count plays.
    /// </summary>
    public void PlaySound(SoundID soundId, Vector2 pos, float vol, float pitch)
    {
        playedSounds.Add((soundId, pos, vol, pitch));
        Console.WriteLine($"Room plays {soundId.value} at ({pos.x}, {pos.y}), volume {vol}, pitch {pitch}");
    }
}

public class RainWorldGame
{
    public bool IsArenaSession;
    public ArenaGameSession GetArenaGameSession;
}

public class ArenaGameSession
{
    public MoreSlugcats.ChallengeMeta chMeta;
}

public class RoomCamera
{
    public class SpriteLeaser
    {
        public FSprite[] sprites;
    }
}

public class FSprite
{
    public Color color;
}

public class DaddyGraphics
{
    public void InitiateSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam)
        => On.DaddyGraphics.Run(this, sLeaser, rCam, (self, leaser, cam) => leaser.sprites = new[] { new FSprite(), new FSprite() });
}

namespace MoreSlugcats
{
    public class ChallengeMeta
    {
        public bool oobProtect;
    }
}

// Placeholders: the plug-in imports these namespaces and uses nothing from them.
namespace RWCustom
{
    public class Placeholder
    {
    }
}

namespace Menu
{
    public class Placeholder
    {
    }
}
