/*
 * On harvest, plants whose def destroys them leave a PlantWaste stack sized by species and growth,
 * then vanish; regrowing plants only reset growth and redraw.
 */
using System;
using Verse;
using RimWorld;

namespace FoodWastesMod
{
	public class PlantWithWaste : Plant
	{
		public override void PlantCollected()
		{
            if (base.def.plant.harvestDestroys)
            {
                this.SpawnPlantWasteHere();
                this.Destroy(DestroyMode.Vanish);
                return;
            }
            this.growthInt = 0.08f;
            Find.MapDrawer.MapMeshDirty(base.Position, MapMeshFlag.Things);
		}
		
		private void SpawnPlantWasteHere()
        {
        	Log.Message("try to spawn");
            // The square root softens the growth penalty: growth 0.25 gives factor 0.5, so corn's
            // 75 becomes 37 after truncation.
            float growthFactor = (float)Math.Sqrt(this.growthInt);
            
            int total_count = (int)(PlantWasteAmountOf.getAmount(this.def.defName) * growthFactor);
            // A zero base amount or very low growth truncates to nothing, so no empty stack is
            // made.
            if (total_count <= 0)
            {
                return;
            }
            
            Thing thing = ThingMaker.MakeThing(ThingDef.Named("PlantWaste"));
            thing.stackCount = total_count;
            
            Log.Message("spawn count is " + total_count);
            
            GenSpawn.Spawn(thing, base.Position);
        }
	}
}
