using RimWorld;
using Verse;

namespace RimWorldModSuppressibleFireArms
{
    class Suppressible_Projectile_DoomsdayRocket : Projectile_DoomsdayRocket
    {

        /// <summary>
        /// Adds nothing beyond the base rocket impact.
        /// </summary>
        protected override void Impact(Thing hitThing)
        {
            base.Impact(hitThing);
        }
    }
}
