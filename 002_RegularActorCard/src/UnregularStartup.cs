using RimWorld;
using Verse;

namespace RegularActorCard
{
    /// <summary>
    /// Gives every race of the game the unregular giver set, so each spawned pawn drives the events.
    /// </summary>
    [StaticConstructorOnStartup]
    public static class UnregularStartup
    {
        static UnregularStartup()
        {
            HediffGiverSetDef unregular = DefDatabase<HediffGiverSetDef>.GetNamed("Unregular");
            foreach (ThingDef def in DefDatabase<ThingDef>.AllDefs)
            {
                if (def.race != null)
                {
                    def.race.hediffGiverSets.Add(unregular);
                }
            }
        }
    }
}
