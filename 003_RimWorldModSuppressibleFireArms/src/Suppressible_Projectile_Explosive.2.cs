using RimWorld;
using Verse;

namespace RimWorldModSuppressibleFireArms
{
    class Suppressible_Projectile_Explosive : Projectile_Explosive
    {

        /// <summary>
        /// Adds nothing beyond the base explosive impact.
        /// </summary>
        protected override void Impact(Thing hitThing)
        {
            base.Impact(hitThing);
        }
    }
}
