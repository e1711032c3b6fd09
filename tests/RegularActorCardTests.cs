/*
 * Checks the unregular event switches: the startup adds the giver to the Human race, giver runs
 * record the tick without adding hediffs, and the two switches survive a save, fall to false when
 * absent and gate the trigger checks.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using RegularActorCard;
using Verse;
using Xunit;

public class RegularActorCardTests
{
    private readonly string save = Path.GetTempFileName();

    public RegularActorCardTests() => Scene.NewMap();

    /// <summary>
    /// Any switch missing from values is reset on load, because LookValue gives the default for an
    /// absent label.
    /// </summary>
    private void LoadSwitches(string values)
    {
        File.WriteAllText(save, "<savegame>" + values + "</savegame>");
        Scribe.LoadGame(save);
    }

    [Fact]
    public void PawnsRunTheUnregularGiverWithoutAHediff()
    {
        Assert.Contains(ThingDef.Named("Human").race.hediffGiverSets.SelectMany(s => s.hediffGivers), g => g is HediffGiver_Unregular);
        Pawn pawn = Scene.Spawn<Pawn>("Human", 10, 10);
        Scene.Ticks(60);
        // After 60 ticks, the pawn's first giver run has stored the current tick in this private
        // field.
        FieldInfo lastTick = typeof(UnregularEventManager).GetField("lastTick", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(Find.TickManager.TicksGame, lastTick.GetValue(UnregularEventManager.Inst));
        Assert.Empty(pawn.hediffs);
    }

    [Fact]
    public void SwitchesComeBackFromASaveAndAreFalseWhenMissing()
    {
        LoadSwitches("<bTriggerUnfortune>true</bTriggerUnfortune><bTriggerSuperUnfortune>true</bTriggerSuperUnfortune>");
        Scribe.SaveGame(save);
        Assert.Equal(new[] { "true", "true" }, new[] { "bTriggerUnfortune", "bTriggerSuperUnfortune" }
            .Select(label => (string)XElement.Load(save).Element(label)));

        LoadSwitches("");
        Assert.False(UnregularEventManager.Inst.CanTriggerSuperUnfortune());
        Scribe.SaveGame(save);
        // Nothing is written when both switches are false, since LookValue skips values that equal
        // their default.
        Assert.Empty(XElement.Load(save).Elements());
    }

    [Fact]
    public void TriggersFollowTheirSwitches()
    {
        LoadSwitches("<bTriggerSuperUnfortune>true</bTriggerSuperUnfortune>");
        Assert.DoesNotContain(true, Enumerable.Range(0, 100).Select(_ => UnregularEventManager.Inst.CanTriggerUnfortune()));
        Assert.True(UnregularEventManager.Inst.CanTriggerSuperUnfortune());

        LoadSwitches("<bTriggerUnfortune>true</bTriggerUnfortune>");
        // A hundred rolls that hold both outcomes show the check is random rather than fixed while
        // its switch is on.
        bool[] rolls = Enumerable.Range(0, 100).Select(_ => UnregularEventManager.Inst.CanTriggerUnfortune()).ToArray();
        Assert.Contains(true, rolls);
        Assert.Contains(false, rolls);
        Assert.False(UnregularEventManager.Inst.CanTriggerSuperUnfortune());
    }
}
