/*
 * Skips player deaths around explosions: each explosion update first marks every player in its
 * room except its source and objects slated for deletion, and the next Die call on a marked player
 * clears the mark instead of dying.
 */
using BepInEx;
using UnityEngine;

namespace ExplosionImmunity;

[BepInPlugin(MOD_ID, MOD_NAME, MOD_VERSION)]
internal class Plugin : BaseUnityPlugin
{
    public const string MOD_ID = "belvilor.explosionimmunity";
    public const string MOD_NAME = "Explosion Immunity";
    public const string MOD_VERSION = "0.1.0";

    public void OnEnable()
    {
        On.RainWorld.OnModsInit += Extras.WrapInit(LoadResources);
    }

    private void LoadResources(RainWorld rainWorld)
    {
        // Registered from the once-only mods-init wrapper, so each hook attaches a single time.
        On.Player.Die += Player_Die;
        On.Explosion.Update += Explosion_Update;
    }

    private void Player_Die(On.Player.orig_Die orig, Player self)
    {
        // One mark absorbs exactly one Die call, whatever its cause.
        if (self.ExplodeImmune().HitByExplosion)
        {
            self.ExplodeImmune().HitByExplosion = false;
            return;
        }
        orig(self);
    }

    private void Explosion_Update(On.Explosion.orig_Update orig, Explosion self, bool eu)
    {
        foreach (var list in self.room.physicalObjects)
        {
            foreach (var physicalObject in list)
            {
                if (self.sourceObject == physicalObject || physicalObject.slatedForDeletetion) 
                {
                    continue;
                }

                if (physicalObject is Player player)
                {
                    player.ExplodeImmune().HitByExplosion = true;
                }
            }

        }
        // Marks are set before the original update runs, so they are already in place if that
        // update kills a player.
        orig(self, eu);
    }
}
