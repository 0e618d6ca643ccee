/*
 * Waits for the game's mod initialisation before registering the sound and hooks, and unregisters
 * the sound when this mod shows up in the disabled list. IsInit stops repeated OnModsInit calls
 * from registering or hooking twice, and it is cleared on disable.
 */
using BepInEx;
using System;
using System.Linq;

namespace DeathPitScream
{
    [BepInPlugin(PluginInfo.PLUGIN_GUID, PluginInfo.PLUGIN_NAME, PluginInfo.PLUGIN_VERSION)]
    public class Plugin : BaseUnityPlugin
    {
        private bool IsInit;
        
        private void OnEnable()
        {
            On.RainWorld.OnModsInit += RainWorld_OnOnModsInit;
            On.RainWorld.OnModsDisabled += RainWorld_OnModsDisabled;
        }

        private void RainWorld_OnOnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self)
        {
            orig(self);
            try
            {
                if (IsInit) return;

                PitScreamEnums.RegisterValues();
                DeathPitScream.Init();

                IsInit = true;

                UnityEngine.Debug.Log("Plugin DeathPitScream is loaded!");
            }
            catch (Exception ex)
            {
                Logger.LogError( ex );
                // The exception is rethrown after logging, so the failure still reaches the game's
                // caller.
                throw;
            }
        }
        
        private void RainWorld_OnModsDisabled(On.RainWorld.orig_OnModsDisabled orig, RainWorld self, ModManager.Mod[] newlyDisabledMods)
        {
            orig(self, newlyDisabledMods);

            // The mod ids are compared with the plugin GUID, ignoring case.
            if (newlyDisabledMods.Any(x => PluginInfo.PLUGIN_GUID.Equals(x.id, StringComparison.InvariantCultureIgnoreCase)))
            {
                IsInit = false;

                PitScreamEnums.UnregisterValues();
            }
        }
    }
}
