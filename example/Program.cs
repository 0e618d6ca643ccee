// Does the host's part: starts the plug-in as the loader and Unity do, then calls it as the game does.
using System;
using System.Reflection;
using DeathPitScream;
using UnityEngine;

RainWorld game = new();
// OnEnable is not public, so it is found and invoked by reflection, as Unity would call it.
typeof(Plugin).GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Plugin(), null);
game.OnModsInit();
// The second call makes the printed list show whether a repeated init registers the sound again.
game.OnModsInit();
Console.WriteLine($"OnModsInit twice, sounds registered: {string.Join(", ", SoundID.values)}");

Room room = new();
Creature below = new(room, new Vector2(0f, -150f), 100f);
Update("Creature, range 100 (pit line -99)", below);
// Same creature, still below the line. The tests expect one scream per creature, so this update
// should print silent.
Update("Same creature again", below);
Update("Creature, range 100", new Creature(room, new Vector2(0f, -50f), 100f));
Update("Player, default range 1000 (line raised to -500)", new Player(room, new Vector2(0f, -400f), 1000f));
Update("Player, default range 1000", new Player(room, new Vector2(0f, -600f), 1000f));
// An unrelated mod's id leaves the sound registered. Only this plug-in's own id removes it.
Disable("SomeOtherMod");
Disable("deathpitscream");

void Update(string what, Creature creature)
{
    // The stub room records every PlaySound call. A count that grew across this Update means the
    // creature screamed.
    int before = room.playedSounds.Count;
    creature.Update(true);
    Console.WriteLine($"{what} at y {creature.firstChunk.pos.y}: {(room.playedSounds.Count > before ? "screams" : "silent")}");
}

void Disable(string id)
{
    game.OnModsDisabled(new[] { new ModManager.Mod { id = id } });
    Console.WriteLine($"OnModsDisabled({id}): pitscream registered: {SoundID.values.Contains("pitscream")}");
}
