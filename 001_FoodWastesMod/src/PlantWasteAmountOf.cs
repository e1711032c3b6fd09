/*
 * Looks up how much plant waste a harvested plant species leaves, keyed by its def name;
 * PlantWithWaste scales this base amount by growth before spawning a waste stack.
 */
namespace FoodWastesMod
{
	public static class PlantWasteAmountOf
	{
		/// <summary>
		/// Matching is exact and case-sensitive, and a null name falls through to the default.
		/// </summary>
		public static int getAmount(string defname){
			switch(defname){
				case "PlantPotato":
					return 25;
				case "PlantCorn":
					return 75;
				case "PlantRice":
					return 50;
				case "PlantHaygrass":
					// Zero makes the spawner skip haygrass entirely, whatever its growth.
					return 0;
				case "PlantStrawberry":
					return 25;
				case "PlantRose":
					return 25;
				case "PlantDaylily":
					return 25;
				case "PlantCotton":
					return 25;
				case "PlantDevilstrand":
					return 25;
				case "PlantHealroot":
					return 25;
				case "PlantHops":
					return 50;
				case "PlantAgave":
					return 25;
				case "PlantSaguaroCactus":
					return 50;
				case "PlantPincushionCactus":
					return 50;
				case "PlantRaspberry":
					return 25;
				case "PlantBush":
					return 25;
				case "PlantGrass":
					return 25;
				case "PlantDandelion":
					return 25;
				case "PlantAstragalus":
					return 25;
				case "PlantMoss":
					return 25;
				case "PlantTreeOak":
					return 75;
				case "PlantTreePoplar":
					return 75;
				case "PlantTreePine":
					return 75;
				case "PlantTreeBirch":
					return 75;
				case "PlantTallGrass":
					return 25;
				case "PlantTreeTeak":
					return 75;
				case "PlantTreeCecropia":
					return 75;
				// Any species not listed gets 25.
				default:
					return 25;
			}
		}
	}
}
