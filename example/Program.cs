// Does the loader's and the game's part: starts the mod, runs the game's init and an explosion.
using System;
using System.Linq;
using System.Reflection;
using BepInEx;

var plugin = Assembly.Load("ExplosionImmunity").GetTypes().Single(t => t.GetCustomAttribute<BepInPlugin>() != null);
plugin.GetMethod("OnEnable").Invoke(Activator.CreateInstance(plugin), null);
new RainWorld().OnModsInit();
var players = args.Select(_ => new Player()).ToList();
var room = new Room { physicalObjects = new[] { players.ToList<PhysicalObject>() } };
new Explosion { room = room, sourceObject = players.FirstOrDefault() }.Update(true);
Print();
players.ForEach(player => player.Die());
Print();

void Print() => Console.Write(string.Concat(args.Select((name, i) => $"{name} {(players[i].dead ? "dead" : "alive")}\n")));
