/*
 * xUnit tests drive the ExplosionImmunity plugin through the stubbed game. Reset clears the
 * plugin's private static _initialized flag and every On.* hook, then enables the plugin again, so
 * each test starts as a fresh load. The tests then run the game's init, the wrapped init or an
 * explosion, and check which hooks are set and who dies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ExplosionImmunity;
using Xunit;

// One class, so the tests run one at a time, each from a reset state.
public class PluginTests
{
    private static void Reset()
    {
        // The field is private, so reflection sets it back to false.
        typeof(Extras).GetField("_initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        On.RainWorld.OnModsInit = null;
        On.Player.Die = null;
        On.Explosion.Update = null;
        new Plugin().OnEnable();
    }

    [Fact]
    public void LoadingHooksTheModInAtTheGamesInit()
    {
        Reset();
        Assert.Null(On.Player.Die);
        new RainWorld().OnModsInit();
        Assert.NotNull(On.Player.Die);
    }

    [Fact]
    public void WrapInitRunsTheGamesInitFirstAndTheLoaderOnceEvenWhenItThrows()
    {
        Reset();
        var calls = "";
        var log = new StringWriter();
        Console.SetError(log);
        var init = Extras.WrapInit(_ =>
        {
            calls += "load ";
            throw new InvalidOperationException("load failed");
        });
        init(_ => calls += "orig ", new RainWorld());
        init(_ => calls += "orig ", new RainWorld());
        // The game's init runs before the loader on the first call; the second call runs only the
        // game's init, so the loader does not run again after its throw.
        Assert.Equal("orig load orig ", calls);
        Assert.Contains("load failed", log.ToString());
    }

    [Fact]
    public void AnExplosionSparesEachOtherPlayerOnce()
    {
        Reset();
        new RainWorld().OnModsInit();
        var source = new Player();
        var slated = new Player { slatedForDeletetion = true };
        var other = new Player();
        var room = new Room { physicalObjects = new[] { new List<PhysicalObject> { source, slated, new PhysicalObject(), other } } };
        new Explosion { room = room, sourceObject = source }.Update(false);
        // The source player and the player slated for deletion still die; the plain PhysicalObject
        // is skipped.
        Assert.True(source.dead);
        Assert.True(slated.dead);
        Assert.False(other.dead);
        // The other player is spared only by that explosion; a later Die still kills it.
        other.Die();
        Assert.True(other.dead);
    }
}
