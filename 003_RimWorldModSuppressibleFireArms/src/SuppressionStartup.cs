/*
 * Runs once after the defs load: in every ThingDef, the game's bullet, explosive shell and
 * doomsday rocket classes are swapped for the mod's suppressible subclasses. Every race def also
 * gets the SuppressionRecovery giver set.
 */
using RimWorld;
using Verse;

namespace RimWorldModSuppressibleFireArms
{
    /// <summary>
    /// Makes the game's projectiles the suppressible ones and gives every race the giver that
    /// lowers suppression.
    /// </summary>
    [StaticConstructorOnStartup]
    public static class SuppressionStartup
    {
        static SuppressionStartup()
        {
            HediffGiverSetDef recovery = DefDatabase<HediffGiverSetDef>.GetNamed("SuppressionRecovery");
            foreach (ThingDef def in DefDatabase<ThingDef>.AllDefs)
            {
                // Only exact class matches are swapped, so a def whose class already subclasses
                // one of these keeps it, and the else chain allows at most one swap per def.
                if (def.thingClass == typeof(Bullet))
                {
                    def.thingClass = typeof(Suppressible_Bullet);
                }
                else if (def.thingClass == typeof(Projectile_Explosive))
                {
                    def.thingClass = typeof(Suppressible_Projectile_Explosive);
                }
                else if (def.thingClass == typeof(Projectile_DoomsdayRocket))
                {
                    def.thingClass = typeof(Suppressible_Projectile_DoomsdayRocket);
                }
                if (def.race != null)
                {
                    def.race.hediffGiverSets.Add(recovery);
                }
            }
        }
    }
}
