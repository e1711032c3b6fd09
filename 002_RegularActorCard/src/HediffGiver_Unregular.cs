/*
 * Drives the shared event manager once a second for each spawned pawn; the check always returns
 * false, so this giver never adds a hediff itself.
 */
using RimWorld;
using Verse;

namespace RegularActorCard
{
    public class HediffGiver_Unregular : HediffGiver
    {
        public override bool CheckGiveEverySecond(Pawn pawn)
        {
            if (!pawn.Spawned)
                return false;
            // Runs for every pawn, yet the manager ticks only once per game tick.
            UnregularEventManager.Inst.TryTick();

            if (UnregularEventManager.Inst.CanTriggerSuperUnfortune())
            {
                UnregularEventManager.Inst.SuperUnfortuneEvent(pawn);
            }

            if (!UnregularEventManager.Inst.CanTriggerUnfortune()) 
                return false;
            UnregularEventManager.Inst.UnfortuneEvent(pawn);

            return false;
        }
    }
}
