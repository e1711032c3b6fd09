// Stand-in for the game's defs and its start: the def types and fields that the mods and their scenes
// read, DefDatabase, and LoadedModManager, which loads Core and each mod from its folder (About/,
// compiled code, Defs/ XML) and then runs the [StaticConstructorOnStartup] classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Verse;

namespace Verse
{
    public class Def
    {
        public string defName;
    }

    public class ThingDef : Def
    {
        public Type thingClass = typeof(Thing);
        public float Altitude;
        public PlantProperties plant;
        public IngestibleProperties ingestible;
        public ProjectileProperties projectile;
        public RaceProperties race;

        public static ThingDef Named(string defName) => DefDatabase<ThingDef>.GetNamed(defName);
    }

    public class PlantProperties
    {
        public bool harvestDestroys;
    }

    public class IngestibleProperties
    {
    }

    public class ProjectileProperties
    {
        public int damageAmountBase;
        public float speed;
    }

    public class RaceProperties
    {
        public List<HediffGiverSetDef> hediffGiverSets = new List<HediffGiverSetDef>();
    }

    public class HediffDef : Def
    {
        public float maxSeverity = float.MaxValue;

        public static HediffDef Named(string defName) => DefDatabase<HediffDef>.GetNamed(defName);
    }

    public class HediffGiverSetDef : Def
    {
        public List<HediffGiver> hediffGivers;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class StaticConstructorOnStartup : Attribute
    {
    }

    public static class DefDatabase<T> where T : Def
    {
        public static IEnumerable<T> AllDefs => LoadedModManager.defs.OfType<T>();

        /// <summary>
        /// Throws when no def has the name, as First does; the game's GetNamed logs an error and
        /// returns null instead.
        /// </summary>
        public static T GetNamed(string defName) => AllDefs.First(d => d.defName == defName);
    }

    public static class LoadedModManager
    {
        internal static readonly List<Def> defs = new List<Def>();
        internal static readonly List<Assembly> modAssemblies = new List<Assembly>();
        private static readonly List<Action> crossRefs = new List<Action>();

        /// <summary>
        /// Loads Core and the given mod folders (relative to the folder that holds stubs/), once a process.
        /// </summary>
        public static void LoadAll(params string[] modFolders)
        {
            if (defs.Count > 0)
                return;
            string root = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "Core")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            List<string> folders = modFolders.Select(f => Path.Combine(root, f)).ToList();
            foreach (string folder in folders)
            {
                Log.Message("Loading mod " + XElement.Load(Path.Combine(folder, "About", "About.xml")).Element("name").Value);
                foreach (string project in Directory.GetFiles(folder, "*.csproj"))
                    modAssemblies.Add(Assembly.Load(Path.GetFileNameWithoutExtension(project)));
            }
            folders.Insert(0, Path.Combine(root, "stubs", "Core"));
            foreach (string file in folders.SelectMany(f => Directory.GetFiles(Path.Combine(f, "Defs"), "*.xml", SearchOption.AllDirectories)))
                foreach (XElement element in XElement.Load(file).Elements())
                    defs.Add((Def)Read(element, FindType(element.Name.LocalName)));
            foreach (Action resolve in crossRefs)
                resolve();
            // Runs the static constructors only of types in the mod assemblies; the game also runs
            // marked types from its own assemblies.
            foreach (Type type in ModTypes.Where(t => t.IsDefined(typeof(StaticConstructorOnStartup), false)))
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
        }

        internal static IEnumerable<Type> ModTypes => modAssemblies.SelectMany(a => a.GetTypes());

        private static Type FindType(string name) =>
            typeof(Def).Assembly.GetTypes().Concat(ModTypes).First(t => t.FullName == name || t.Name == name);

        // A def named in another def is looked up once every file is read.
        private static void Set(XElement element, Type type, Action<object> set)
        {
            if (typeof(Def).IsAssignableFrom(type))
                crossRefs.Add(() => set(defs.First(d => type.IsInstanceOfType(d) && d.defName == element.Value)));
            else
                set(Read(element, type));
        }

        private static object Read(XElement element, Type type)
        {
            string className = (string)element.Attribute("Class");
            if (className != null)
                type = FindType(className);
            if (type == typeof(Type))
                return FindType(element.Value);
            if (type == typeof(string))
                return element.Value;
            if (type.IsEnum)
                return Enum.Parse(type, element.Value);
            if (type.IsPrimitive)
                return Convert.ChangeType(element.Value, type, CultureInfo.InvariantCulture);
            object obj = Activator.CreateInstance(type);
            if (obj is IList list)
            {
                foreach (XElement li in element.Elements("li"))
                {
                    int index = list.Add(null);
                    Set(li, type.GetGenericArguments()[0], value => list[index] = value);
                }
                return obj;
            }
            foreach (XElement child in element.Elements())
            {
                // A child that names no field makes field null and throws on the next line; the
                // game's XML loader logs an error and goes on.
                FieldInfo field = type.GetField(child.Name.LocalName);
                Set(child, field.FieldType, value => field.SetValue(obj, value));
            }
            return obj;
        }
    }
}

namespace RimWorld
{
    public class SpecialThingFilterDef : Def
    {
        public Type workerClass;
        private SpecialThingFilterWorker workerInt;

        public SpecialThingFilterWorker Worker => workerInt ??= (SpecialThingFilterWorker)Activator.CreateInstance(workerClass);
    }

    public abstract class SpecialThingFilterWorker
    {
        public abstract bool Matches(Thing t);

        public virtual bool AlwaysMatches(ThingDef def) => false;
    }
}
