/*
 * Holds the mod's custom sound ID, created by name through the game's extensible enum, and
 * unregisters it again when the mod is disabled.
 */
using Menu;
using RWCustom;
using UnityEngine;

namespace DeathPitScream
{
    public class PitScreamEnums
    {
        public static SoundID PitScream;

        public static void RegisterValues()
        {
            PitScream = new SoundID("pitscream", true);
        }

        public static void UnregisterValues()
        {
            Unregister(PitScream);
        }

        private static void Unregister<T>(ExtEnum<T> extEnum) where T : ExtEnum<T>
        {
            if (extEnum != null)
                extEnum.Unregister();
        }
    }
}
