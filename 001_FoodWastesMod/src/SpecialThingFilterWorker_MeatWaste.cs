/*
 * Thing filter that accepts only the ingestible def named MeatWaste; per-thing checks defer to the
 * def test.
 */
using RimWorld;
using Verse;

namespace FoodWastesMod
{
	public class SpecialThingFilterWorker_MeatWaste : SpecialThingFilterWorker
	{
		public override bool Matches(Thing t)
		{
			return this.AlwaysMatches(t.def);
		}

		public override bool AlwaysMatches(ThingDef def)
		{
			return def.ingestible != null && def.defName == "MeatWaste";
		}
	}
}
