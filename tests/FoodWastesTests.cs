/*
 * Checks the plant waste mod on a fresh map for each test: a harvested corn plant is replaced by a
 * PlantWaste stack, harvesting haygrass or raspberry adds nothing, and the AllowMeatWaste filter
 * tells MeatWaste from PlantWaste.
 */
using RimWorld;
using Verse;
using Xunit;

public class FoodWastesTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own map while the defs
    /// load only once.
    /// </summary>
    public FoodWastesTests() => Scene.NewMap();

    [Fact]
    public void HarvestedCornLeavesWasteAndIsGone()
    {
        Plant corn = Scene.Spawn<Plant>("PlantCorn", 5, 5);
        corn.Growth = 0.5f;
        corn.PlantCollected();
        // Single also proves that the corn itself has left the cell.
        Thing waste = Assert.Single(corn.Position.GetThingList());
        Assert.Equal("PlantWaste", waste.def.defName);
        Assert.Equal(53, waste.stackCount);
        Assert.False(corn.Spawned);
    }

    [Fact]
    public void HarvestLeavesNothingForZeroCountOrASurvivingPlant()
    {
        Plant haygrass = Scene.Spawn<Plant>("PlantHaygrass", 5, 5);
        haygrass.Growth = 1f;
        haygrass.PlantCollected();
        Assert.Empty(haygrass.Position.GetThingList());

        Plant raspberry = Scene.Spawn<Plant>("PlantRaspberry", 6, 5);
        raspberry.Growth = 1f;
        raspberry.PlantCollected();
        Assert.Equal(0.08f, raspberry.Growth);
        Assert.Equal(new Thing[] { raspberry }, raspberry.Position.GetThingList());
    }

    [Fact]
    public void MeatWasteFilterMatchesOnlyMeatWaste()
    {
        SpecialThingFilterWorker worker = DefDatabase<SpecialThingFilterDef>.GetNamed("AllowMeatWaste").Worker;
        Assert.True(worker.Matches(ThingMaker.MakeThing(ThingDef.Named("MeatWaste"))));
        Assert.False(worker.Matches(ThingMaker.MakeThing(ThingDef.Named("PlantWaste"))));
    }
}
