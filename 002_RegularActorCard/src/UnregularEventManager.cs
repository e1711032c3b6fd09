/*
 * Keeps one lazily created manager that all callers share. Two saved flags decide whether the
 * unfortune and super-unfortune events may fire, and TryTick limits Tick to once per game tick.
 */
using RimWorld;
using Verse;
using Verse.AI;

namespace RegularActorCard
{
    public class UnregularEventManager : IExposable
    {
        public static UnregularEventManager Inst
        {
            get
            {
                if (instance == null)
		        {
                    instance = new UnregularEventManager();
		        }
		        return instance;
            }
        }
        public UnregularEventManager(){}
        private static UnregularEventManager instance = null;
        /// <summary>
        /// Starts at -1 so the first TryTick call at tick 0 or later runs Tick.
        /// </summary>
        private int lastTick = -1;

        private bool bTriggerUnfortune = false;
        private bool bTriggerSuperUnfortune = false;

        public bool CanTriggerUnfortune()
        {
            // Rand.Int % 3 is zero about one time in three, negative values included, so even with
            // the flag set only about a third of calls pass.
            if(Rand.Int % 3 != 0) return false;
            return bTriggerUnfortune;
        }

        public bool CanTriggerSuperUnfortune()
        {
            return bTriggerSuperUnfortune;
        }

        public void TryTick()
        {
            if (lastTick < Find.TickManager.TicksGame)
            {
                lastTick = Find.TickManager.TicksGame;
                Tick();
            }
        }

        public void Tick()
        {
        }

        public void UnfortuneEvent(Pawn victim)
        {
        }

        public void SuperUnfortuneEvent(Pawn initiator)
        {
        }

        public void ExposeData()
        {
            // Only the two flags are saved, each defaulting to false; lastTick is not.
            Scribe_Values.LookValue(ref this.bTriggerUnfortune, "bTriggerUnfortune", false, false);
            Scribe_Values.LookValue(ref this.bTriggerSuperUnfortune, "bTriggerSuperUnfortune", false, false);
        }
    }
}
