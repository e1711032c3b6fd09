using Verse;
using RimWorld;
using UnityEngine;

namespace RimWorldModSuppressibleFireArms
{
    class Suppressible_Projectile_DoomsdayRocket : Projectile_DoomsdayRocket
    {
        /// <summary>
        /// Only forwards to the base impact, so the rocket behaves exactly as the stock one.
        /// </summary>
        protected override void Impact(Thing hitThing)
        {
            base.Impact(hitThing);
        }
    }
}
