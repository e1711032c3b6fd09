// Stand-in for the game's map and things: cells, spawning, ticks, pawns, plants and projectile
// flight, as the mods call them. The renderer (MapDrawer) does nothing here.
using System;
using System.Collections.Generic;
using System.Linq;
using RimWorld;
using UnityEngine;
using Verse;

namespace Verse
{
    public enum DestroyMode
    {
        Vanish
    }

    public enum MapMeshFlag
    {
        Things
    }

    public static class Log
    {
        public static void Message(string text) => Console.WriteLine(text);
    }

    public static class Rand
    {
        private static readonly Random random = new Random();

        public static int Int => random.Next();
    }

    public record struct IntVec3(int x, int y, int z)
    {
        public Vector3 ToVector3() => new Vector3(x, y, z);

        public static IntVec3 FromVector3(Vector3 v) => new IntVec3((int)v.x, (int)v.y, (int)v.z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class GenGrid
    {
        public static bool InBounds(this IntVec3 c) => c.x >= 0 && c.z >= 0 && c.x < Find.Map.size && c.z < Find.Map.size;
    }

    public static class GridsUtility
    {
        public static List<Thing> GetThingList(this IntVec3 c) =>
            Find.Map.things.Where(t => t.Position.x == c.x && t.Position.z == c.z).ToList();
    }

    public class Map
    {
        public readonly int size;
        public readonly List<Thing> things = new List<Thing>();
        // One of each MapComponent subclass that a loaded mod defines.
        public readonly List<MapComponent> components = LoadedModManager.ModTypes
            .Where(t => t.IsSubclassOf(typeof(MapComponent)))
            .Select(t => (MapComponent)Activator.CreateInstance(t)).ToList();

        public Map(int size)
        {
            this.size = size;
        }
    }

    public static class Find
    {
        public static Map Map;
        public static readonly TickManager TickManager = new TickManager();
        public static readonly MapDrawer MapDrawer = new MapDrawer();
    }

    public class TickManager
    {
        public int TicksGame;

        public void DoSingleTick()
        {
            TicksGame++;
            // Ticks every spawned thing on every tick, whereas the game ticks each thing at the
            // interval set by its def's ticker type.
            foreach (Thing thing in Find.Map.things.ToList())
                if (thing.Spawned)
                    thing.Tick();
        }
    }

    public class MapDrawer
    {
        public void MapMeshDirty(IntVec3 loc, MapMeshFlag dirtyFlags)
        {
        }
    }

    public static class ThingMaker
    {
        public static Thing MakeThing(ThingDef def)
        {
            Thing thing = (Thing)Activator.CreateInstance(def.thingClass);
            thing.def = def;
            return thing;
        }
    }

    public static class GenSpawn
    {
        /// <summary>
        /// Only sets the cell and adds the thing to the map's list; the game's GenSpawn also calls
        /// the thing's SpawnSetup.
        /// </summary>
        public static Thing Spawn(Thing thing, IntVec3 loc)
        {
            thing.Position = loc;
            Find.Map.things.Add(thing);
            return thing;
        }
    }

    public class Thing
    {
        public ThingDef def;
        public int stackCount = 1;
        public IntVec3 Position;

        public bool Spawned => Find.Map.things.Contains(this);

        public virtual void Tick()
        {
        }

        public virtual void Destroy(DestroyMode mode = DestroyMode.Vanish) => Find.Map.things.Remove(this);
    }

    public class Pawn : Thing
    {
        public readonly List<Hediff> hediffs = new List<Hediff>();
        private int ticksSpawned;

        // Every 60 ticks of its own the pawn's health runs each hediff giver of its race.
        public override void Tick()
        {
            if (++ticksSpawned % 60 != 0)
                return;
            foreach (HediffGiverSetDef set in def.race.hediffGiverSets)
                foreach (HediffGiver giver in set.hediffGivers)
                    giver.CheckGiveEverySecond(this);
        }
    }

    public class Projectile : Thing
    {
        protected Vector3 origin;
        protected Vector3 destination;
        protected int ticksToImpact;
        protected Thing launcher;

        protected int StartingTicksToImpact =>
            Math.Max(1, (int)Math.Ceiling((destination - origin).magnitude / def.projectile.speed));

        public Vector3 ExactPosition =>
            origin + (destination - origin) * (1f - (float)ticksToImpact / StartingTicksToImpact) + Vector3.up * def.Altitude;

        /// <summary>
        /// Sends the spawned projectile from its cell at the target cell.
        /// </summary>
        public void Launch(Thing launcher, IntVec3 target)
        {
            this.launcher = launcher;
            origin = Position.ToVector3();
            destination = target.ToVector3();
            ticksToImpact = StartingTicksToImpact;
        }

        public override void Tick()
        {
            ticksToImpact--;
            if (ticksToImpact <= 0)
                Impact(IntVec3.FromVector3(destination).GetThingList().OfType<Pawn>().FirstOrDefault());
        }

        protected virtual void Impact(Thing hitThing) => Destroy();
    }

    public class Bullet : Projectile
    {
    }

    public abstract class MapComponent : IExposable
    {
        public virtual void ExposeData()
        {
        }
    }
}

namespace Verse.AI
{
    // Placeholder, so that `using Verse.AI;` compiles.
    internal static class Placeholder
    {
    }
}

namespace RimWorld
{
    public class Plant : Thing
    {
        protected float growthInt;

        public float Growth
        {
            get => growthInt;
            set => growthInt = value;
        }

        public virtual void PlantCollected()
        {
            if (def.plant.harvestDestroys)
                Destroy();
            else
                growthInt = 0.08f;
        }
    }

    // No damage model: the blast is a log line.
    public class Projectile_Explosive : Projectile
    {
        protected override void Impact(Thing hitThing)
        {
            Log.Message(def.defName + " explodes at " + IntVec3.FromVector3(destination));
            base.Impact(hitThing);
        }
    }

    public class Projectile_DoomsdayRocket : Projectile
    {
        protected override void Impact(Thing hitThing)
        {
            // Only logs and removes the rocket; the game's doomsday rocket deals explosion damage
            // around the impact cell.
            Log.Message(def.defName + " sets off its doomsday blast at " + IntVec3.FromVector3(destination));
            base.Impact(hitThing);
        }
    }
}
