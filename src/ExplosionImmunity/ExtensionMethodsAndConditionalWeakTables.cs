/*
 * Attaches one mutable flag object to each Player without changing Player, kept only while that
 * player stays reachable.
 */
using System.Runtime.CompilerServices;

namespace ExplosionImmunity
{
    public static class ExtensionMethods
    {
        private static readonly ConditionalWeakTable<Player, ExplodeImmunePlayer> _playerCWT = new();
        /// <summary>
        /// Creates the flag object on first access, with the flag false.
        /// </summary>
        public static ExplodeImmunePlayer ExplodeImmune(this Player player) => _playerCWT.GetValue(player, _ => new ExplodeImmunePlayer());

    }
    public class ExplodeImmunePlayer
    {
        public bool HitByExplosion;
    }
}
