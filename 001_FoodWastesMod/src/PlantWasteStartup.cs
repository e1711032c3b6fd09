using RimWorld;
using Verse;

namespace FoodWastesMod
{
	/// <summary>
	/// Makes every plant of the game a PlantWithWaste, so that harvesting leaves waste.
	/// </summary>
	[StaticConstructorOnStartup]
	public static class PlantWasteStartup
	{
		static PlantWasteStartup()
		{
			foreach (ThingDef def in DefDatabase<ThingDef>.AllDefs)
			{
				if (def.thingClass == typeof(Plant))
				{
					def.thingClass = typeof(PlantWithWaste);
				}
			}
		}
	}
}
