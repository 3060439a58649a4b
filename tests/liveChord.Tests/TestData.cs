using System;
using System.IO;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace liveChord.Tests
{
    /// <summary>
    /// A fresh song database in its own temporary folder, set up the way the program's start sets
    /// the library's folders.
    /// </summary>
    public static class TestData
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "liveChordTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Starts the program's initialisation on an empty home folder, as a first start does.
        /// </summary>
        public static void StartOnEmptyHome()
        {
            string home = NewFolder();
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            Common.songData = null;
            alraFen.liveChord.Program.Initialize();
        }

        public static SQLiteData NewDatabase()
        {
            string folder = NewFolder();
            Common.AppPath = folder;
            Common.AppDataFolder = folder;
            Common.CommonDataFolder = folder;
            Common.DBPath = Path.Combine(folder, "liveChord.db");
            Common.DefaultDBBackupFolder = Path.Combine(folder, "Backup");
            Common.MediaFolder = Path.Combine(folder, "Media");
            Common.logFile = Path.Combine(folder, "log.txt");
            Common.songData = new SQLiteData();
            return Common.songData;
        }
    }
}
