// Stand-in for the game, its generated On.* hooks, BepInEx and UnityEngine: only what the mod calls.
// A hook set on On.* runs with the original as orig; with none, the original runs.
using System;
using System.Collections.Generic;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// The arguments are dropped in this stub, whereas BepInEx's attribute keeps them.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }

    public class BaseUnityPlugin
    {
    }
}

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Writes to standard error in this stub, unlike Unity, which sends it to the Unity log.
        /// </summary>
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }
}

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
        public static hook_OnModsInit OnModsInit;
    }

    public static class Player
    {
        public delegate void orig_Die(global::Player self);
        public delegate void hook_Die(orig_Die orig, global::Player self);
        public static hook_Die Die;
    }

    public static class Explosion
    {
        public delegate void orig_Update(global::Explosion self, bool eu);
        public delegate void hook_Update(orig_Update orig, global::Explosion self, bool eu);
        public static hook_Update Update;
    }
}

public class RainWorld
{
    public void OnModsInit() => (On.RainWorld.OnModsInit ?? ((orig, self) => orig(self)))(self => { }, this);
}

public class Room
{
    public List<PhysicalObject>[] physicalObjects;
}

public class PhysicalObject
{
    public bool slatedForDeletetion;
}

public class Player : PhysicalObject
{
    public bool dead;

    public void Die() => (On.Player.Die ?? ((orig, self) => orig(self)))(self => self.dead = true, this);
}

public class Explosion
{
    public Room room;
    public PhysicalObject sourceObject;

    public void Update(bool eu) => (On.Explosion.Update ?? ((orig, self, e) => orig(self, e)))((self, e) =>
    {
        foreach (var list in self.room.physicalObjects)
        {
            list.ForEach(physicalObject => (physicalObject as Player)?.Die());
        }
    }, this, eu);
}
