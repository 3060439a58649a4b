/*
 * Plugin contract: a plugin gives its name, description, author, version and a UserControl, and
 * has Initialize and Dispose. Its settable Host is an IPluginHost, which searches songs, returns
 * the current set list and reads or updates configuration items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace alraFen.liveChord.liveLib.Classes.Plugins
{
    public interface IPlugin
    {
        IPluginHost Host { get; set; }

        String Name { get; }
        String Description { get; }
        String Author { get; }
        String Version { get; }
        UserControl MainInterface { get; }

        void Initialize();
        void Dispose();
    }

    public interface IPluginHost
    {
        List<Song> SearchSongs();
        SongSet GetCurrentSetList();
        ConfigItem GetConfigurationItem(String configKey);
        ConfigItem UpdateConfigurationItem(String configKey, String configValue);
    }
}
