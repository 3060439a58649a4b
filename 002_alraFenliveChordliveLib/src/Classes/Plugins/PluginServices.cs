/*
 * Loads plugin assemblies from a folder and keeps one created instance of each public, concrete
 * IPlugin type in AvailablePlugins. ClosePlugins disposes those instances and empties the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace alraFen.liveChord.liveLib.Classes.Plugins
{
    /// <summary>
    /// Finds the IPlugin classes in the assemblies of a plugin folder and keeps one instance of each.
    /// </summary>
    public class PluginServices
    {
        public List<IPlugin> AvailablePlugins = new List<IPlugin>();

        public void FindPlugins(string path)
        {
            // Each search starts from an empty list, so an empty or missing path leaves no
            // plugins.
            AvailablePlugins.Clear();

            if (String.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return;
            }

            foreach (string fileName in Directory.GetFiles(path, "*.dll"))
            {
                try
                {
                    // One failure in a file (a load error, a type-load error or a throwing
                    // constructor) is logged and skips the rest of that file. Instances already
                    // added from that file stay in the list.
                    foreach (Type pluginType in Assembly.LoadFrom(fileName).GetTypes())
                    {
                        if (pluginType.IsPublic && !pluginType.IsAbstract && typeof(IPlugin).IsAssignableFrom(pluginType))
                        {
                            // Activator needs a public parameterless constructor; a plugin type
                            // without one throws and is logged.
                            AvailablePlugins.Add((IPlugin)Activator.CreateInstance(pluginType));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteToLog("Failed to load plugin " + fileName + Environment.NewLine + ex.Message);
                }
            }
        }

        public void ClosePlugins()
        {
            foreach (IPlugin plugin in AvailablePlugins)
            {
                plugin.Dispose();
            }

            AvailablePlugins.Clear();
        }
    }
}
