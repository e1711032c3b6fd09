// Stand-in for the game's pawn health: hediffs, hediff givers and HealthUtility.AdjustSeverity.
using System;
using System.Linq;

namespace Verse
{
    public class Hediff
    {
        public HediffDef def;
        public float Severity;
    }

    public class HediffGiver
    {
        public HediffDef hediff;

        public virtual bool CheckGiveEverySecond(Pawn pawn) => false;
    }

    public static class HealthUtility
    {
        // Adds the hediff only when the pawn has none and the offset is positive; removes it at 0.
        public static void AdjustSeverity(Pawn pawn, HediffDef hdDef, float sevOffset)
        {
            Hediff hediff = pawn.hediffs.FirstOrDefault(h => h.def == hdDef);
            if (hediff == null)
            {
                if (sevOffset > 0f)
                    pawn.hediffs.Add(new Hediff { def = hdDef, Severity = Math.Min(sevOffset, hdDef.maxSeverity) });
                return;
            }
            hediff.Severity = Math.Min(hediff.Severity + sevOffset, hdDef.maxSeverity);
            if (hediff.Severity <= 0f)
                pawn.hediffs.Remove(hediff);
        }
    }
}
