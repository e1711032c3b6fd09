using Verse;
using Xunit;

// The stand-in's game state is static, like the game's.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    // Core and the three mods load once a process, as in the game; each scene gets a new map.
    public static void NewMap()
    {
        LoadedModManager.LoadAll("001_FoodWastesMod", "002_RegularActorCard", "003_RimWorldModSuppressibleFireArms");
        Find.Map = new Map(40);
    }

    public static T Spawn<T>(string defName, int x, int z) where T : Thing =>
        (T)GenSpawn.Spawn(ThingMaker.MakeThing(ThingDef.Named(defName)), new IntVec3(x, 0, z));

    public static void Ticks(int count)
    {
        for (int i = 0; i < count; i++)
            Find.TickManager.DoSingleTick();
    }
}
