/*
 * Starts the program and builds the shared state in Common that every window reads. Main sets up
 * Windows Forms and a handler for UI-thread exceptions, shows the splash, calls Initialize and
 * builds and runs the main window. Initialize must run first, in its set order: SetFolders
 * supplies the paths, ConnectToData opens the database, LoadConfiguration reads the saved
 * settings, and then come the displays, formats and licence mode. A failure during startup closes
 * the splash, is logged and reported, and the finally block closes plugins and removes temp files
 * however Main ends.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infralution.Licensing;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Classes.Presentation;
using alraFen.liveChord.liveLib.Data;
using alraFen.liveChord.UI.Forms;
using SplashScreen = alraFen.liveChord.liveLib.Classes.SplashScreen;

namespace alraFen.liveChord
{
    public static class Program
    {
        /// <summary>
        /// Shows the splash while the data is opened and loaded, then runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Mono's WebBrowser takes its HTML engine from this setting (stubs/WebEngine).
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
            // These two calls must come before any window, the splash included, is created;
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Handles exceptions raised on the UI thread while the message loop runs, so the
            // program logs and reports them and keeps running; exceptions thrown before
            // Application.Run reach the catch below instead.
            Application.ThreadException += (sender, e) =>
            {
                Logger.WriteToLog(e.Exception);
                MessageBox.Show(e.Exception.Message, "liveChord", MessageBoxButtons.OK, MessageBoxIcon.Error);
            };

            try
            {
                SplashScreen.ShowSplashScreen();
                Initialize();

                // The window registers itself as Common.MainForm before it makes the extra displays.
                MainForm mainForm = new MainForm();
                // The splash is closed only after MainForm is built, so it stays up through the
                // window's own construction work.
                SplashScreen.CloseForm();

                Application.Run(mainForm);
            }
            catch (Exception ex)
            {
                // The exception may come from Initialize or the MainForm constructor, before the
                // splash was closed above, so it is closed again here.
                SplashScreen.CloseForm();
                Logger.WriteToLog(ex);
                // The log path is set by SetFolders; if startup failed before that, Common.logFile
                // may still be null, and C# concatenation turns null into an empty string.
                MessageBox.Show("liveChord could not start." + Environment.NewLine + ex.Message + Environment.NewLine
                                + "More information may be available in the application log at: " + Common.logFile + ".",
                                "liveChord", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // A finally block runs both after Application.Run returns and after a startup
                // failure, so plugins are closed and temp files removed in either case.
                Common.Plugins.ClosePlugins();
                Common.CleanUpTempFiles();
            }
        }

        /// <summary>
        /// Sets the folders, opens or creates the database and loads what the windows read from
        /// Common.
        /// </summary>
        public static void Initialize()
        {
            // The folders and DBPath are set up before the database is opened.
            SetFolders();

            SplashScreen.UdpateStatusText("Opening liveChord data...");
            Common.ConnectToData();

            SplashScreen.UdpateStatusText("Loading settings...");
            // Configuration is read from songData, so it needs the connection opened just above.
            LoadConfiguration();

            Common.KeyWords = Common.songData.GetKeyWords();
            Common.Scales = new ProductData().GetScales();
            // The NN scale is built from twelve comma-separated degrees in one string.
            Common.NNS = new Scale("NN", "1,2b,2,3b,3,4,5b,5,6b,6,7b,7");
            Common.chordPro = new ChordPro();
            Common.LoadQuickMessages();

            // The media player sets the volume on the Core Audio endpoint from Vista on (the audio
            // stand-ins give that endpoint elsewhere), and through the XP mixer before.
            Common.IsVistaOrAbove = Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major >= 6;

            SplashScreen.UdpateStatusText("Loading displays...");
            // Displays are matched to database records, so this also needs the open connection.
            LoadDisplays();
            LoadFormats();

            // The licence provider has no licence to give here, so the program stays in trial mode.
            Common.LicenseProvider = new EncryptedLicenseProvider();
            Common.liveChordLicense = Common.LicenseProvider.GetLicense();
            // Any result of IsValidLicense above zero gives Licensed; zero or a negative result
            // gives Trial.
            Common.licenseMode = Common.IsValidLicense() > 0 ? LicenseMode.Licensed : LicenseMode.Trial;
        }

        static void SetFolders()
        {
            // AppPath is later used to find the bundled Resources folder.
            Common.AppPath = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            Common.AppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "liveChord");
            // Each default folder and its current value start equal; LoadConfiguration may later
            // move MediaFolder away from DefaultMediaFolder.
            Common.CommonDataFolder = Common.AppDataFolder;
            Common.DefaultDBBackupFolder = Path.Combine(Common.AppDataFolder, "Backup");
            Common.DBBackupFolder = Common.DefaultDBBackupFolder;
            Common.DefaultMediaFolder = Path.Combine(Common.AppDataFolder, "media_files");
            Common.MediaFolder = Common.DefaultMediaFolder;
            Common.PluginFolder = Path.Combine(Common.AppDataFolder, "Plugins");
            Common.TempFolder = Path.Combine(Common.AppDataFolder, "Temp");
            Common.DBPath = Path.Combine(Common.AppDataFolder, "liveChord.db");

            // Directory.CreateDirectory does nothing for a folder that exists and creates any
            // missing parents, so this is safe to repeat on every start.
            foreach (string folder in new[] { Common.AppDataFolder, Common.DBBackupFolder, Common.MediaFolder, Common.PluginFolder, Common.TempFolder })
            {
                Directory.CreateDirectory(folder);
            }

            Common.logFile = Path.Combine(Common.AppDataFolder, Common.DefaultLogFile);
            // A log file is created, holding only a timestamp line, when none exists; an existing
            // log is left as it is.
            if (!File.Exists(Common.logFile))
            {
                File.WriteAllText(Common.logFile, DateTime.Now.ToString() + Environment.NewLine);
            }
        }

        static void LoadConfiguration()
        {
            // Keyed by ConfigItemName; if two items share a name, the later one replaces the
            // earlier.
            Common.Configuration = new Hashtable();
            foreach (ConfigItem item in Common.songData.GetConfigItems())
            {
                Common.Configuration[item.ConfigItemName] = item;
            }

            Common.DBVersion = Common.GetConfigValue("DB_Version");
            Common.DefaultTheme = Common.GetConfigValue("DefaultTheme");
            Common.DefaultTiming = Common.GetConfigValue("DefaultTiming");
            Common.DefaultGenre = Common.GetConfigValue("DefaultGenre");
            // Typed settings go through Utils with the value Common already holds as the second
            // argument; text settings are stored as read.
            Common.DefaultTempo = Utils.getInt32Value(Common.GetConfigValue("DefaultTempo"), Common.DefaultTempo);
            Common.DefaultKey = Common.GetConfigValue("DefaultKey");
            Common.DefaultShowMetronome = Utils.getBoolValue(Common.GetConfigValue("DefaultMetronome"), Common.DefaultShowMetronome);
            Common.AutoSaveVolumeChange = Utils.getBoolValue(Common.GetConfigValue("AutoSaveVolumeChange"), Common.AutoSaveVolumeChange);
            Common.DefaultSongAttachmentType = Common.GetConfigValue("DefaultSongAttachmentType");
            // The ?? operator replaces only null, so an empty SongFont setting stays empty.
            Common.SongFont = Common.GetConfigValue("SongFont") ?? Common.DefaultSongFont;
            Common.ChordColor = Utils.getColorValue(Common.GetConfigValue("ChordColor"), Common.DefaultChordColor);
            Common.StaffColor = Utils.getColorValue(Common.GetConfigValue("StaffColor"), Common.DefaultStaffColor);
            Common.LyricColor = Utils.getColorValue(Common.GetConfigValue("LyricColor"), Common.DefaultLyricColor);
            Common.SectionColor = Utils.getColorValue(Common.GetConfigValue("SectionColor"), Common.DefaultSectionColor);
            Common.LyricBackgroundColor = Utils.getColorValue(Common.GetConfigValue("LyricBackgroundColor"), Common.DefaultLyricBackgroundColor);

            string mediaFiles = Common.GetConfigValue("MediaFiles");
            if (!String.IsNullOrEmpty(mediaFiles))
            {
                // A relative setting such as "Songs" gives the Songs folder under AppDataFolder; a
                // rooted path is returned unchanged by Path.Combine.
                Common.MediaFolder = Path.Combine(Common.AppDataFolder, mediaFiles);
                Directory.CreateDirectory(Common.MediaFolder);
            }

            // The desktop image the extra displays show with no song open; a blank one is placed
            // where the setting points when it is missing.
            Common.DesktopImage = Common.GetConfigValue("DesktopImage");
            // The logo is copied only when a path is set and no file is there; File.Copy throws if
            // the target folder is missing, and that error ends up in Main's catch.
            if (!String.IsNullOrEmpty(Common.DesktopImage) && !File.Exists(Common.DesktopImage))
            {
                File.Copy(Path.Combine(Common.AppPath, "Resources", "liveChord_DT_Logo.png"), Common.DesktopImage);
            }

            // The song fonts the program brings (see GlobalUtils.InstallFonts).
            Common.SongFonts.Clear();
            // Each of the twelve names fills three SystemFont slots and, with ".ttf" added, its
            // file name.
            foreach (string font in new[] { "Anonymous", "Arial", "Everson Latin", "Excalibur", "Newport Gothic", "Verdana", "Georgia", "BPmono", "Liberation Mono", "MODENINE", "saxMono", "SV Basic Manual" })
            {
                Common.SongFonts.Add(new SystemFont(font, font, font + ".ttf", font));
            }
        }

        /// <summary>
        /// One Display per screen, read from the database or added to it; the primary screen is
        /// the master.
        /// </summary>
        static void LoadDisplays()
        {
            // Cleared first so that a repeat call does not keep displays for screens that are
            // gone.
            Common.htDisplays.Clear();

            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                Screen screen = Screen.AllScreens[i];
                string systemName = screen.DeviceName;
                // DeviceName can carry trailing null characters; only the part before the first
                // one is used as the lookup key.
                int ndx = systemName.IndexOf("\0");
                if (ndx != -1)
                {
                    systemName = systemName.Substring(0, ndx);
                }

                // The default name counts from one, so the screen at index 0 is "Screen 1".
                Display display = new Display(screen, "Screen " + (i + 1), screen.Primary ? DisplayTypes.Master : DisplayTypes.Slave, true);
                DB_Result result = Common.songData.GetDisplay(systemName);
                // A result below 1 is taken as not found, and the display is added; a successful
                // lookup or add replaces the built display with the returned record, unless that
                // record is not a Display.
                if (DB_Result.ValidateResult(result) < 1)
                {
                    result = Common.songData.AddDisplay(display, true);
                }
                if (DB_Result.ValidateResult(result) > 0)
                {
                    display = result.Results[0] as Display ?? display;
                }

                // Geometry and role are always taken from the live screen, so a stored record
                // cannot hold old bounds or the wrong master.
                display.Bounds = screen.Bounds;
                display.WorkingArea = screen.WorkingArea;
                display.Primary = screen.Primary;
                display.DisplayType = screen.Primary ? DisplayTypes.Master : DisplayTypes.Slave;

                // Keyed by FriendlyName, which may come from the database rather than "Screen n";
                // two displays with the same name leave only the later one.
                Common.htDisplays[display.FriendlyName] = display;
                if (display.Primary)
                {
                    Common.PrimaryDisplay = display;
                }
            }
        }

        static void LoadFormats()
        {
            // Cleared before the eight formats are added, so a repeat call does not duplicate
            // them; two entries share the name "Word" and differ by extension.
            Common.SupportedDocumentFormats.Clear();
            Common.SupportedDocumentFormats.Add(new FileFormat("liveChord Song", "Song", "liveChord song file", "1.1", "sng", true, true));
            Common.SupportedDocumentFormats.Add(new FileFormat("liveChord Chart Package", "Chart", "liveChord chart package", "1.0", "lcc", true, false));
            Common.SupportedDocumentFormats.Add(new FileFormat("ChordPro", "ChordPro", "ChordPro song file", "1.0", "cho", true, false));
            Common.SupportedDocumentFormats.Add(new FileFormat("Adobe PDF", "PDF", "Portable Document Format", "1.4", "pdf", true, true));
            Common.SupportedDocumentFormats.Add(new FileFormat("Rich Text", "RTF", "Rich Text Format", "1.0", "rtf", true, true));
            Common.SupportedDocumentFormats.Add(new FileFormat("Text", "Text", "Plain text", "1.0", "txt", true, true));
            Common.SupportedDocumentFormats.Add(new FileFormat("Microsoft Word", "Word", "Word document", "2007", "docx", true, false));
            Common.SupportedDocumentFormats.Add(new FileFormat("Microsoft Word 97-2003", "Word", "Word 97-2003 document", "97", "doc", true, false));
        }
    }
}
