/*
 * Drives the plug-in through the stub host and checks its pit-scream rules. A creature below a
 * line one unit above minus its room range screams once, and players at their default range get a
 * line at -500, or -250 while wall climbing. Water, an awake live flyer and arena out-of-bounds
 * protection keep it silent, and the sound is registered on init and dropped when this mod is
 * disabled. The static constructor enables the plug-in and runs the first init, so every test
 * starts with pitscream registered. Screams compares the room's played-sound count across one
 * Update.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static Player.BodyModeIndex;

namespace DeathPitScream.Tests;

// One class, so no two tests run in parallel: the plug-in's hooks and the registry are static.
public class PluginTests
{
    private static readonly RainWorld Game = new();

    // Started once as the host starts it.
    static PluginTests()
    {
        Plugin plugin = new();
        typeof(Plugin).GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);
        Game.OnModsInit();
    }

    private static Creature At(float y, Room room = null)
    {
        // With range 100 the pit line is 1 - 100 = -99, so only y decides whether this creature is
        // below it.
        return new Creature(room ?? new Room(), new Vector2(3f, y), 100f);
    }

    private static Player PlayerAt(float y, Player.BodyModeIndex bodyMode)
    {
        return new Player(new Room(), new Vector2(0f, y), 1000f) { bodyMode = bodyMode };
    }

    private static bool Screams(Creature creature)
    {
        int before = creature.room.playedSounds.Count;
        creature.Update(true);
        return creature.room.playedSounds.Count > before;
    }

    [Fact]
    public void LoadedPluginRegistersItsSoundAndACreatureBelowThePitLineScreamsOnce()
    {
        Assert.Contains("pitscream", SoundID.values);
        Creature creature = At(-150f);
        creature.Update(true);
        creature.Update(true);
        var sound = Assert.Single(creature.room.playedSounds);
        Assert.Equal(PitScreamEnums.PitScream, sound.soundId);
        Assert.Equal(creature.firstChunk.pos, sound.pos);
        Assert.Equal(1f, sound.vol);
        Assert.InRange(sound.pitch, 0.8f, 1.2f);
    }

    [Fact]
    public void PitLineIsOneAboveMinusTheRange()
    {
        // -99.5 lies below the line -99 and screams, while -99 itself does not, so the comparison
        // is strict.
        Assert.True(Screams(At(-99.5f)));
        Assert.False(Screams(At(-99f)));
    }

    [Fact]
    public void PlayerAtItsDefaultRangeHasThePitLineRaisedTo500Or250WhileWallClimbing()
    {
        // Range 1000 equals the default range, so the line moves from -999 to -500: -501 screams
        // and -499 does not, and the same holds at -250 while wall climbing.
        Assert.True(Screams(PlayerAt(-501f, Stand)));
        Assert.False(Screams(PlayerAt(-499f, Stand)));
        Assert.True(Screams(PlayerAt(-251f, WallClimb)));
        Assert.False(Screams(PlayerAt(-249f, WallClimb)));
        // A plain Creature gets no such line, so at -600 it is still above 1 - 1000 = -999.
        Assert.False(Screams(new Creature(new Room(), new Vector2(0f, -600f), 1000f)));
        Player moved = PlayerAt(-600f, Stand);
        // Once the default range differs from the current 1000, the player falls back to the line
        // -999, and -600 is above it.
        moved.bodyChunks[0].defaultRestrictInRoomRange = 2000f;
        Assert.False(Screams(moved));
    }

    [Fact]
    public void WaterAtMinus10OrAboveCatchesTheFallUnlessInverted()
    {
        // A water level of -10 silences the fall and -11 does not. Inverted water with its level
        // left at 0 still lets the creature scream.
        Assert.False(Screams(At(-150f, new Room { water = true, defaultWaterLevel = -10 })));
        Assert.True(Screams(At(-150f, new Room { water = true, defaultWaterLevel = -11 })));
        Assert.True(Screams(At(-150f, new Room { water = true, waterInverted = true })));
    }

    [Fact]
    public void OnlyAnAwakeLiveFlyerIsSilent()
    {
        Creature flyer = At(-150f);
        flyer.Template.canFly = true;
        Assert.False(Screams(flyer));
        // Being stunned is enough to make the flyer scream again, and being dead does the same.
        flyer.Stunned = true;
        Assert.True(Screams(flyer));
        Creature deadFlyer = At(-150f);
        deadFlyer.Template.canFly = deadFlyer.dead = true;
        Assert.True(Screams(deadFlyer));
    }

    [Fact]
    public void ArenaOutOfBoundsProtectionSilencesAllButPlayers()
    {
        Room arena = new Room { game = { IsArenaSession = true, GetArenaGameSession = new ArenaGameSession() } };
        // An arena with no chMeta, or with oobProtect false, still lets the creature scream.
        Assert.True(Screams(At(-150f, arena)));
        arena.game.GetArenaGameSession.chMeta = new MoreSlugcats.ChallengeMeta();
        Assert.True(Screams(At(-150f, arena)));
        arena.game.GetArenaGameSession.chMeta.oobProtect = true;
        Assert.False(Screams(At(-150f, arena)));
        // At -600 the player is below both -500 and -99, so it is past the line whichever one
        // applies.
        Assert.True(Screams(new Player(arena, new Vector2(0f, -600f), 100f)));
    }

    [Fact]
    public void SecondModsInitRegistersNothingMore()
    {
        Game.OnModsInit();
        // Equality with a one-item list fails if the sound is registered again, because the stub's
        // values would then hold it twice.
        Assert.Equal(new[] { "pitscream" }, SoundID.values);
    }

    [Fact]
    public void DisablingThisModInAnyCaseUnregistersTheSoundUntilTheNextInit()
    {
        // An unrelated mod id leaves the sound registered. Only this mod's own id removes it.
        Game.OnModsDisabled(new[] { new ModManager.Mod { id = "OtherMod" } });
        Assert.Contains("pitscream", SoundID.values);
        Game.OnModsDisabled(new[] { new ModManager.Mod { id = "deathpitscream" } });
        Assert.DoesNotContain("pitscream", SoundID.values);
        Game.OnModsInit();
        Assert.Equal(new[] { "pitscream" }, SoundID.values);
    }

    [Fact]
    public void DaddyGraphicsStillSetsUpItsSprites()
    {
        RoomCamera.SpriteLeaser sLeaser = new();
        new DaddyGraphics().InitiateSprites(sLeaser, new RoomCamera());
        // If a hook on InitiateSprites skipped orig, the stub body would not run and sprites would
        // stay null.
        Assert.NotEmpty(sLeaser.sprites);
    }
}
