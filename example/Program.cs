// The start: does the game's part for the three mods (loads Core and the mods from their folders,
// makes a small map) and plays one short scene for each job, printing what happened.
using System;
using System.IO;
using System.Linq;
using RimWorld;
using Verse;

// Loads Core and the three mod folders and runs their startup classes; a second call returns at
// once, so the defs and class swaps last the whole run.
LoadedModManager.LoadAll("001_FoodWastesMod", "002_RegularActorCard", "003_RimWorldModSuppressibleFireArms");

Console.WriteLine("== 001 harvest and the meat waste filter");
// Each scene starts on its own 40-cell map, which also builds fresh instances of the mods' map
// components.
Find.Map = new Map(40);
Plant corn = (Plant)Spawn("PlantCorn", 5, 5);
corn.Growth = 0.5f;
Plant haygrass = (Plant)Spawn("PlantHaygrass", 6, 5);
haygrass.Growth = 1f;
// Corn at half growth and haygrass at full growth are harvested, so the printed cells show what
// each harvest left behind.
corn.PlantCollected();
haygrass.PlantCollected();
foreach (IntVec3 cell in new[] { corn.Position, haygrass.Position })
{
    string things = string.Join(", ", cell.GetThingList().Select(t => t.def.defName + " x" + t.stackCount));
    // A cell with no things joins to an empty string, which is printed as nothing.
    Console.WriteLine($"cell {cell} holds: {(things == "" ? "nothing" : things)}");
}
SpecialThingFilterWorker worker = DefDatabase<SpecialThingFilterDef>.GetNamed("AllowMeatWaste").Worker;
foreach (string defName in new[] { "MeatWaste", "PlantWaste" })
    Console.WriteLine($"meat waste filter matches {defName}: {worker.Matches(ThingMaker.MakeThing(ThingDef.Named(defName)))}");

Console.WriteLine("== 002 unregular events");
Find.Map = new Map(40);
string save = Path.Combine(Path.GetTempPath(), "example-save.xml");
// Both switches are written true and loaded before any pawn exists, so they are already set when
// the givers first run.
File.WriteAllText(save, "<savegame><bTriggerUnfortune>true</bTriggerUnfortune><bTriggerSuperUnfortune>true</bTriggerSuperUnfortune></savegame>");
Scribe.LoadGame(save);
Pawn first = (Pawn)Spawn("Human", 10, 10);
Pawn second = (Pawn)Spawn("Human", 12, 10);
// 180 ticks give each pawn three 60-tick health checks.
Ticks(180);
Scribe.SaveGame(save);
Console.WriteLine($"after 3 seconds the pawns carry {first.hediffs.Count + second.hediffs.Count} hediffs");
Console.WriteLine("the save holds: " + File.ReadAllText(save));

Console.WriteLine("== 003 suppressing fire");
Find.Map = new Map(40);
HediffDef suppression = HediffDef.Named("Suppression");
Pawn shooter = (Pawn)Spawn("Human", 5, 20);
// Two pawns stand three cells on either side of the bullet's straight path along z = 20, and one
// stands fifteen cells off it.
Pawn[] pawns = { shooter, (Pawn)Spawn("Human", 15, 23), (Pawn)Spawn("Human", 15, 17), (Pawn)Spawn("Human", 15, 35) };
Fly("Bullet_Pistol", new IntVec3(30, 0, 20));
PrintSuppression("after impact");
// 120 ticks give each pawn two 60-tick recovery runs.
Ticks(120);
PrintSuppression("two seconds later");
Fly("Bullet_Shell_HighExplosive", new IntVec3(5, 0, 30));
Fly("Bullet_DoomsdayRocket", new IntVec3(30, 0, 5));

// Local functions can be called from the top-level statements above; Fly and PrintSuppression read
// shooter and pawns, which are assigned before the first call.
Thing Spawn(string defName, int x, int z) => GenSpawn.Spawn(ThingMaker.MakeThing(ThingDef.Named(defName)), new IntVec3(x, 0, z));

void Ticks(int count)
{
    for (int i = 0; i < count; i++)
        Find.TickManager.DoSingleTick();
}

void Fly(string defName, IntVec3 target)
{
    // Spawning has to come first, because Launch takes the projectile's current cell as its
    // origin.
    Projectile projectile = (Projectile)Spawn(defName, shooter.Position.x, shooter.Position.z);
    Console.WriteLine($"{defName} flies as {projectile.GetType().Name} from {shooter.Position} at {target}");
    projectile.Launch(shooter, target);
    while (projectile.Spawned)
        Ticks(1);
    Console.WriteLine($"{defName} is gone after impact: {!projectile.Spawned}");
}

void PrintSuppression(string when)
{
    foreach (Pawn pawn in pawns)
        Console.WriteLine($"{when}: pawn at {pawn.Position}{(pawn == shooter ? " (shooter)" : "")} has suppression " +
            (pawn.hediffs.FirstOrDefault(h => h.def == suppression)?.Severity.ToString("0.00") ?? "none"));
}
