using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace IPSxCore
{
    /// <summary>
    /// Loads the plug-in assemblies (DraneTia.*.dll) from the application folder, makes one
    /// instance of each PluginFactory they hold and finds them by their description name.
    /// </summary>
    public static class PluginManager
    {
        /// <summary>The file names LoadAll takes from the folder.</summary>
        public const string PluginPattern = "DraneTia*.dll";

        private static readonly object Sync = new object();
        private static readonly Dictionary<string, PluginFactory> Factories = new Dictionary<string, PluginFactory>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> LoadedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static string folder;

        /// <summary>The hosting program; plug-ins send their events to it.</summary>
        public static IApplication Application { get; set; }

        /// <summary>Where plug-ins are loaded from (default: the application folder).</summary>
        public static string Folder
        {
            get => folder ?? SystemVariables.GetApplicationDir();
            set => folder = value;
        }

        public static IEnumerable<PluginFactory> AllFactories
        {
            get
            {
                lock (Sync)
                    return Factories.Values.ToList();
            }
        }

        /// <summary>Loads every plug-in assembly of the folder not loaded yet.</summary>
        public static void LoadAll()
        {
            var directory = Folder;
            if (!Directory.Exists(directory))
            {
                Log.TraceWarning($"Plug-in folder {directory} not found");
                return;
            }
            foreach (var file in Directory.GetFiles(directory, PluginPattern).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                Load(file);
        }

        /// <summary>
        /// Loads one plug-in assembly (a name is taken in Folder) and registers its factories;
        /// false when the file cannot be loaded. A file already loaded is not loaded again.
        /// </summary>
        public static bool Load(string file)
        {
            var path = Path.IsPathRooted(file) ? file : Path.Combine(Folder, file);
            path = Path.GetFullPath(path);
            lock (Sync)
            {
                if (LoadedFiles.Contains(path))
                    return true;
                LoadedFiles.Add(path);
            }

            Assembly assembly;
            try
            {
                assembly = Assembly.LoadFrom(path);
            }
            catch (Exception e)
            {
                Log.TraceException(e, "Loading plug-in " + path);
                return false;
            }

            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Types that need assemblies missing here (WPF under Mono...) are left out.
                types = e.Types.Where(t => t != null).ToArray();
                foreach (var loaderException in e.LoaderExceptions.Take(3))
                    Log.TraceWarning(path + ": " + loaderException?.Message);
            }

            foreach (var type in types)
            {
                try
                {
                    // A type whose base classes can't be set up here (WPF under Mono) fails this check: it is left out.
                    if (type.IsAbstract || !typeof(PluginFactory).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                        continue;
                    AddFactory((PluginFactory)Activator.CreateInstance(type), path, false);
                }
                catch (Exception e)
                {
                    Log.TraceException(e, "Creating plug-in factory " + type.FullName);
                }
            }
            return true;
        }

        /// <summary>
        /// Registers a factory under its description name. An existing factory of that name is
        /// replaced only when replace is true.
        /// </summary>
        public static void AddFactory(PluginFactory factory, string file, bool replace)
        {
            var name = factory?.Name;
            if (string.IsNullOrEmpty(name))
            {
                Log.TraceWarning($"Plug-in factory {factory?.GetType().FullName} has no name and is ignored");
                return;
            }
            lock (Sync)
            {
                if (Factories.ContainsKey(name) && !replace)
                    return;
                factory.File = file;
                Factories[name] = factory;
                if (file != null)
                    LoadedFiles.Add(Path.GetFullPath(file));
            }
        }

        /// <summary>The factory of that name, or null.</summary>
        public static PluginFactory GetFactory(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            lock (Sync)
                return Factories.TryGetValue(name, out var factory) ? factory : null;
        }

        /// <summary>New settings of the named plug-in, or null when it is not loaded.</summary>
        public static Settings CreateSettings(string name)
        {
            return GetFactory(name)?.CreateSettings();
        }

        /// <summary>A new plug-in instance of the factory, initialized with the application.</summary>
        public static Plugin GetPlugin(PluginFactory factory)
        {
            var plugin = factory?.CreateInstance(null);
            plugin?.Initialize(Application);
            return plugin;
        }

        /// <summary>Hands the event to the application; without one it stays unhandled.</summary>
        public static void SendEvent(AppEvent appEvent)
        {
            Application?.SendEvent(appEvent);
        }
    }
}
