// Stand-in for the game's save and load: a save file holds what each map component's ExposeData
// keeps, each value as text under its label.
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Verse
{
    public interface IExposable
    {
        void ExposeData();
    }

    public enum LoadSaveMode
    {
        Inactive,
        Saving,
        LoadingVars
    }

    public static class Scribe
    {
        public static LoadSaveMode mode;
        internal static XElement curParent;

        /// <summary>
        /// Writes only what the current map's components expose, while the game's save also holds
        /// the world, the map's things and the rest of the game state.
        /// </summary>
        public static void SaveGame(string path)
        {
            curParent = new XElement("savegame");
            ExposeMap(LoadSaveMode.Saving);
            curParent.Save(path);
        }

        public static void LoadGame(string path)
        {
            curParent = XElement.Load(path);
            ExposeMap(LoadSaveMode.LoadingVars);
        }

        private static void ExposeMap(LoadSaveMode runMode)
        {
            mode = runMode;
            foreach (MapComponent component in Find.Map.components)
                component.ExposeData();
            mode = LoadSaveMode.Inactive;
        }
    }

    public static class Scribe_Values
    {
        public static void LookValue<T>(ref T value, string label, T defaultValue = default, bool forceSave = false)
        {
            if (Scribe.mode == LoadSaveMode.Saving && (forceSave || !Equals(value, defaultValue)))
            {
                Scribe.curParent.Add(new XElement(label, value));
            }
            else if (Scribe.mode == LoadSaveMode.LoadingVars)
            {
                XElement node = Scribe.curParent.Element(label);
                value = node == null ? defaultValue : (T)Convert.ChangeType(node.Value, typeof(T), CultureInfo.InvariantCulture);
            }
        }
    }
}
