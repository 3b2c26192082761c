using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SapsCommonResources;

namespace InstructorApplication
{
    /// <summary>
    /// Finds "Plugin_*.dll" libraries next to the executing assembly and makes a pane for each
    /// exported type that implements an interface named like IPlugin.
    /// </summary>
    class PluginManager
    {
        List<PluginPane> plugins = new List<PluginPane>();
        const string PluginPrefix = "Plugin_";
        const string PluginExtension = ".dll";

        public void Load()
        {
            string myFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string[] files = Directory.GetFiles(myFolder, PluginPrefix + "*" + PluginExtension);
            foreach (string file in files)
            {
                try
                {
                    Assembly pluginAssembly = Assembly.LoadFile(file);
                    string name = Path.GetFileNameWithoutExtension(file);
                    // The pane name is the file name without the prefix, so "Plugin_Foo.dll" gives
                    // "Foo".
                    name = name.Substring(PluginPrefix.Length);

                    foreach (Type pluginType in pluginAssembly.GetExportedTypes())
                    {
                        // Type name matching is faster but failed (!?) with AutoMonitorModel since it uses a nested base class.
                        // Same thing happened with GetCustomAttributes, so nothing left but to use interface matching.
                        bool isPlugin = false;
                        Type[] interfaces = pluginType.GetInterfaces();
                        string pluginTypeName = typeof(IPlugin).Name;
                        foreach (Type pluginInterface in interfaces)
                        {
                            // Matched by simple name only, so an interface with the same name from
                            // another assembly or namespace also counts.
                            if (pluginInterface.Name.ToString() == pluginTypeName)
                            {
                                isPlugin = true;
                                break;
                            }
                        }
                        if (isPlugin)
                        {
                            // Needs a public parameterless constructor; one plugin file can add
                            // several panes.
                            object plugin = pluginAssembly.CreateInstance(pluginType.ToString());

                            // Can't pass IPlugin down to another assembly without all assemblies using the same version of SapsData.dll, so wrap it and use reflection
                            plugins.Add(new PluginPane(new PluginWrapper(plugin), name));

                        }
                    }
                }
                catch (Exception ex)
                {
                    // One bad plugin stops the whole load, and any panes added from earlier files
                    // stay in the list.
                    throw new ApplicationException(string.Format("Unable to load plugin '{0}', please remove or replace. Exception: {1}", file, ex.ToString()));
                }
            }
        }

        public IEnumerable<PluginPane> Plugins
        {
            get
            {
                return plugins;
            }
        }

        /// <summary>
        /// Copies the plugins from the "from" directory to the "to" directory.
        /// </summary>
        /// <param name="from">Source directory</param>
        /// <param name="to">Destination directory.</param>
        public static void CopyPlugins(string from, string to)
        {
            // Copy errors are written to the console and skipped, so a single locked file does not
            // stop the rest from being copied.
            string[] files = Directory.GetFiles(from, PluginPrefix + "*" + PluginExtension);
            foreach (string file in files)
            {
                try
                {
                    File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
                }
                catch (Exception ex)
                {
                    // window not created yet
                    Console.WriteLine(ex);
                }
            }

            try
            {
                // The simulator API library is copied too, only when it exists in the source
                // folder.
                string simulatorApi = Path.Combine(from, "LordaLor.dll");
                if (File.Exists(simulatorApi))
                {
                    File.Copy(simulatorApi, Path.Combine(to, Path.GetFileName(simulatorApi)), true);
                }
            }
            catch (Exception ex)
            {
                // window not created yet
                Console.WriteLine(ex);
            }
        }
    }
}
