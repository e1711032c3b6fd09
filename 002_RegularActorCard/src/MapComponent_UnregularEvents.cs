using Verse;

namespace RegularActorCard
{
    /// <summary>
    /// Saves and loads the event switches with the game.
    /// </summary>
    public class MapComponent_UnregularEvents : MapComponent
    {
        public override void ExposeData()
        {
            UnregularEventManager.Inst.ExposeData();
        }
    }
}
