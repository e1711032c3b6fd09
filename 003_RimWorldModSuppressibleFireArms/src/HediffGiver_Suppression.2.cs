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
            // Lowers severity by 0.05 each second while the pawn is spawned; returning false means
            // nothing new is ever given.
            HealthUtility.AdjustSeverity(pawn, this.hediff, -0.05f);
            return false;
        }

    }
}
