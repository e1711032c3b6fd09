/*
 * Explosive projectile whose impact only calls the base explosive's impact, adding nothing else.
 */
using RimWorld;
using Verse;

namespace RimWorldModSuppressibleFireArms
{
    class Suppressible_Projectile_Explosive : Projectile_Explosive
    {
        protected override void Impact(Thing hitThing)
        {
            base.Impact(hitThing);
        }
    }
}
