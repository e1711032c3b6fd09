using Verse;
using RimWorld;

namespace RimWorldModSuppressibleFireArms
{
    class HediffGiver_Suppression : HediffGiver
    {
        public override bool CheckGiveEverySecond(Pawn pawn)
        {
            // Returning false means the periodic check never applies this giver's effect to any
            // pawn.
            return false;
        }
    }
}
