/*
 * Doomsday rocket whose impact only calls the base rocket's impact, adding nothing else.
 */
using RimWorld;
using Verse;

namespace RimWorldModSuppressibleFireArms
{
    class Suppressible_Projectile_DoomsdayRocket : Projectile_DoomsdayRocket
    {
        protected override void Impact(Thing hitThing)
        {
            base.Impact(hitThing);
        }
    }
}
