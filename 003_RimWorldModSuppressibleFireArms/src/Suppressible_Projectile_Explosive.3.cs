using Verse;
using RimWorld;

namespace RimWorldModSuppressibleFireArms
{
    class Suppressible_Projectile_Explosive : Projectile_Explosive
    {
        /// <summary>
        /// Only forwards to the base impact, so the explosion matches the stock explosive
        /// projectile.
        /// </summary>
        protected override void Impact(Thing hitThing)
        {
            base.Impact(hitThing);
        }
    }
}
