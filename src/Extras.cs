using System;
using UnityEngine;
using BepInEx;

internal static class Extras
{
    private static bool _initialized;
    /// <summary>
    /// Runs the call only once
    /// </summary>
    /// <returns>An On.RainWorld.hook_OnModsInit delegate to be passed as an event handler for RainWorld.OnModsInit</returns>
    public static On.RainWorld.hook_OnModsInit WrapInit(Action<RainWorld> loadResources)
    => (orig, self) =>
    {
        // The game's own init always runs first, whether or not the resources load.
        orig(self);
        try
        {
            if (!_initialized)
            {
                // Set before the call, so a throw is only logged and never retried.
                _initialized = true;
                loadResources(self);
            }
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    };
}
