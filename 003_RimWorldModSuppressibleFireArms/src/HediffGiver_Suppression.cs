/*
 * Each second, a spawned pawn's suppression hediff loses 0.05 severity; the giver returns false
 * every time, so it never gives a hediff.
 */
using Verse;

namespace RimWorldModSuppressibleFireArms
{
    class HediffGiver_Suppression : HediffGiver
    {
        public override bool CheckGiveEverySecond(Pawn pawn)
        {
            if (!pawn.Spawned)
            {
                return false;
            }
            else
            {
                HealthUtility.AdjustSeverity(pawn, this.hediff, -0.05f);
                return false;
            }
        }
    }
}
