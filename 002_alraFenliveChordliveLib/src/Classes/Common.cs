/*
 * Holds the application's process-wide state as public static fields: settings and their Default
 * counterparts, folder paths, license objects, the SQLite data connection, regexes for recognising
 * chord text, display and form references, Dropbox storage handles and plugin services. It also
 * has helpers that search that state. Nothing here locks, and fields stay null or at their
 * initialisers until other code fills them, so GetConfigValue and the KeyWord lookups return null
 * until Configuration and KeyWords are loaded. LoadQuickMessages needs ConnectToData to have set
 * songData first, and IsValidLicense needs liveChordLicense to be assigned.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;

using Infralution.Licensing;

using AppLimit.CloudComputing.SharpBox;

using alraFen.liveChord.liveLib.Data;
using alraFen.liveChord.liveLib.UI.Forms;
using alraFen.liveChord.liveLib.Classes.Presentation;
using alraFen.liveChord.liveLib.Classes.IO;
using alraFen.liveChord.liveLib.Classes.Plugins;

namespace alraFen.liveChord.liveLib.Classes
{
	public class Common
	{
		#region Public Variables

		// Program variables
		//
		public static bool Debug = false;
		public static LicenseMode licenseMode = LicenseMode.Trial;
		public static bool IsInstalling = false;
		public static Hashtable Configuration = null;
		public static List<KeyWord> KeyWords;

		// Folder / File Paths
        //
        public static string AppPath = null;
		public static string CommonDataFolder = null;
		public static string AppDataFolder = null;
		public static string LibFolder = null;
		public static string SQLitePath = null;
		public static string DBPath = null;
		public static string DBBackupFolder = null;
		public static string MediaFolder = null;
		/// <summary>
		/// Scratch folder named liveChord under the system temp path; CleanUpTempFiles deletes it
		/// along with everything inside.
		/// </summary>
		public static string TempFolder = Path.Combine(Path.GetTempPath(), "liveChord");
		public static string PluginFolder = null;

        public static EncryptedLicenseProvider LicenseProvider = null;
        public static EncryptedLicense liveChordLicense = null;
        public static SQLiteData songData = null;
		
        public static ChordPro chordPro = null;
        public static List<Scale> Scales = null;
        public static Scale NNS = null;

        /// <summary>
        /// Matches a whole line made only of chord-like tokens separated by whitespace: each token
        /// starts with a note letter a-g or A-G, a digit 1-7, a parenthesis, '|', ':' or '/', may
        /// carry accidentals and modifier letters, and must be followed by whitespace or end of
        /// line, so "G  D/F# Em7" matches while a word starting with any other letter makes the
        /// whole line fail.
        /// </summary>
        public static string sRegExChordLine = "^(?:\\s*(\\(*[abcdefgABCDEFG1234567()|:\\/][#/\\-+a-gijmnorsuxA-GIJMNORSUX0-9()|:]*\\)*)(?=$|\\s+))+\\s*$";
        /// <summary>
        /// The first alternative takes runs of '/', '|' or ':' with any trailing parentheses,
        /// digits or x; the second takes a token that starts like a chord in the pattern above.
        /// </summary>
        public static string sRegExChords = "([\\/|:]+[()0-9xX]*)|([abcdefgABCDEFG1234567()][#/\\-+a-gijmnorsuA-GIJMNORSU0-9()]*)";
        public static ArrayList SpecialCharacters = new ArrayList();

        /// <summary>
        /// Both Regex objects are built once from the pattern strings during static initialisation,
        /// which works because static fields initialise in textual order and the strings are
        /// declared above; assigning a new pattern string later leaves these objects unchanged.
        /// </summary>
        public static Regex reChordLine = new Regex(sRegExChordLine);
        public static Regex reChords = new Regex(sRegExChords); 

		public static string DefaultGenre;
		public static string DefaultTiming;
		public static string DefaultTheme;
		public static string DefaultKey;
		public static string DefaultSongAttachmentType;

		public static string NewPage = "--------------------------------------------------";
		public static string Comment = "//";

		public static string DBVersion = null;
		public static string DesktopImage = null;

		public static bool AutoSaveVolumeChange = true;
		public static bool AutoSaveKeyChange = true;
		public static string logFile = "";
		public static bool IsVistaOrAbove = false;

		#endregion

		#region Conversion Variables

		// Document IO
		//
		public static List<FileFormat> SupportedDocumentFormats = new List<FileFormat>();
		public static int LastImportFormat = 0;
		public static string LastImportLocation = "";
		public static int LastExportFormat = 0;
		public static string LastExportLocation = "";
		public static Hashtable htExcludedFileTypes = new Hashtable();

		#endregion

		#region Form / Display Variables

		// Display Management
		//
		public static Hashtable htDisplays = new Hashtable();
		public static Display PrimaryDisplay = null;

		// Main User Interface
		//
		public static Form MainForm = null; 
		public static Form OptionsForm = null;
		public static Form AddressBookForm = null;
		
		// Display management
		// 
		public static Hashtable htDisplayForms = new Hashtable();
		public static ImageList ScreenIcons = new ImageList();

		#endregion

		#region Message Popup Variables

		public static PopupLocation MessagePopupLocation = new PopupLocation(MessagePopupLocations.LowerThird);

		public static Color MessagePopupBackgroundColor = Color.Maroon;
		public static Color MessagePopupForegroundColor = Color.Wheat;
		public static int MessagePopupDuration = 4000; // in milliseconds

		#endregion
		#region Project Presentation Variables

		public static string SongFont = "Arial";
		public static Color ChordColor = Color.Yellow;
		public static Color StaffColor = Color.White;
		public static Color LyricColor = Color.White;
		public static Color SectionColor = Color.White;
		public static Color LyricBackgroundColor = Color.Black;

        public static Color mainMenuForeColorNormal = Color.White;
		public static Color mainMenuForeColorHilight = Color.Black;
		public static Color normalBackColor = Color.FromArgb(53,57,66);

		#endregion

		#region Fonts Variables

		public static List<SystemFont> SongFonts = new List<SystemFont>();
		public static bool FontsHaveBeenInstalled = false;

		#endregion

		#region Quick Message Variables

		public static Hashtable QuickMessages = new Hashtable();

		#endregion

		#region Default Variables

		public static bool ShowToolTips = true;
		public static bool ShowNashvilleNumbers = false;

		public static bool DefaultDebug = false;
		public static string DefaultMediaFolder = null;
		public static string DefaultDBBackupFolder = null;

		// Default Song fonts and colors
		//
		public static int DefaultTempo = 72;
		public static bool DefaultAutoSaveKeyChange = true;
		public static int DefaultStartVolume = 70;
		public static string DefaultSongFont = "Arial";
		public static Color DefaultLyricBackgroundColor = Color.FromArgb(53,57,66);
		public static int DefaultChordSize = 10;
		public static Color DefaultChordColor = Color.Yellow;
		public static Color DefaultStaffColor = Color.White;
		public static int DefaultLyricSize = 10;
		public static Color DefaultLyricColor = Color.White;
		public static Color DefaultSectionColor = Color.White;
		public static int DefaultSegmentTitleSize = 10;
		public static bool DefaultCenterAlign = false;
		public static bool DefaultShowMetronome = true;
		public static bool DefaultShowChords = true;
		public static bool DefaultShowStatusbar = true;
		public static bool DefaultShowSetList = true;
        public static bool DefaultShowNashvilleNumbers = false;

		// Presentation Format
		//
		public static decimal FontIncrement = 1;

		// E-Mail Settings
		//
		public static int DefaultEMailThrottle = 5;
		/// <summary>
		/// Copied from DefaultEMailThrottle once at type initialisation; later changes to the
		/// default don't flow through.
		/// </summary>
		public static int eMailThrottle = DefaultEMailThrottle;

		// Logging
		//
		public static string DefaultLogFile = "log.txt";

		// Document IO
		//
		public static int DefaultImportFormat = 0;
		public static string DefaultImportLocation = "";
		public static int DefaultExportFormat = 0;
		public static string DefaultExportLocation = "";

		public static PopupLocation DefaultMessagePopupLocation = new PopupLocation(MessagePopupLocations.LowerThird);
		public static Color DefaultMessagePopupBackgroundColor = Color.Maroon;
		public static Color DefaultMessagePopupForegroundColor = Color.White;
		public static int DefaultMessagePopupDuration = 4000; //Milliseconds
		public static bool DefaultShowToolTips = true;
		public static int DefaultMainFormSplitterPosition = 215;

		public static int DefaultSongListButtonHeight = 50;
		public static int DefaultSongListButtonMargin = 1;
		public static SearchAlphabetMode DefaultSearchAlphabetMode = SearchAlphabetMode.Index;
		public static SearchAlphabetMode SearchAlphabetMode = SearchAlphabetMode.Index;
        public static bool DefaultShowTitleMarquee = true;
        public static bool ShowTitleMarquee = DefaultShowTitleMarquee;

		public static List<string> AudioAttachmentFormats = new List<string>();
		public static List<string> VideoAttachmentFormats = new List<string>();
		public static List<string> PrintableAttachmentFormats = new List<string>();

		#endregion

		#region Dropbox Variables

		public static CloudStorage dropBoxStorage = null;
        public static ICloudStorageConfiguration dropBoxConfig = null;
        public static ICloudStorageAccessToken dropBoxAccessToken = null;
        
		#endregion
		
		#region Plugin Variables

		public static PluginServices Plugins = new PluginServices();
		
		#endregion

		#region Public Functions

		/// <summary>
		/// Returns the first Display in htDisplays whose Primary flag is set; Hashtable enumeration
		/// order is unspecified, so with several flagged the choice isn't fixed. When the table is
		/// empty or none is flagged, a new Display for Screen.AllScreens[0] named "Screen 1" is
		/// built and returned without being stored, so each such call makes a fresh one.
		/// </summary>
		public static Display GetPrimaryScreen()
		{
			Display retVal = null;

			if (htDisplays != null && htDisplays.Count > 0)
			{
				// The foreach casts each key to string, so every key in htDisplays must be a
				// string; values that aren't a Display are skipped.
				foreach(string theName in htDisplays.Keys)
				{
					Display aDisplay = htDisplays[theName] as Display;
					
					if (aDisplay != null) {
						// Check for primary screen
						if (aDisplay.Primary) {
							retVal = aDisplay;
							break;
						}
					}
				}
			}
			
			if (retVal == null) {
				retVal = new Display(Screen.AllScreens[0],"Screen 1", DisplayTypes.Master, true);
			}

			return retVal;
		}

		/// <summary>
		/// Deletes TempFolder recursively; any failure, such as a file still in use, is only
		/// logged, so Directory.Delete errors never leave this method.
		/// </summary>
		public static void CleanUpTempFiles()
		{
			if (!String.IsNullOrEmpty(TempFolder) && Directory.Exists(TempFolder))
			{
				try
				{
					Directory.Delete(TempFolder, true);
				}
				catch(Exception ex) {Logger.WriteToLog(ex.Message);}
			}
		}

		/// <summary>
		/// Returns the ConfigItemValue stored under the name; a blank name, an empty table, a
		/// missing key or an entry that isn't a ConfigItem all give null, so callers can't tell a
		/// missing item from one whose value is null.
		/// </summary>
		public static string GetConfigValue(string configName)
		{
			if (String.IsNullOrEmpty(configName)) {
				return null;
			}

			if (Configuration == null || Configuration.Count < 1) {
				return null;
			}

			ConfigItem aConfigItem = Configuration[configName] as ConfigItem;
			
			if (aConfigItem == null) {
				return null;
			}

			return aConfigItem.ConfigItemValue;
		}

		/// <summary>
		/// Each KeyWord lookup scans KeyWords in list order and returns the first entry whose field
		/// equals the argument exactly, using case-sensitive ordinal comparison; blank input or an
		/// unloaded list returns null.
		/// </summary>
		public static KeyWord GetKeyWordByEndTag(string endTag)
		{
			KeyWord retVal = null;

			if (String.IsNullOrEmpty(endTag)) {
				return retVal;
			}

			if (KeyWords == null) {
				return retVal;
			}

			foreach(KeyWord keyWord in KeyWords)
			{
				if (keyWord.KeyWordEndValue == endTag)
				{
					retVal = keyWord;
					break;
				}
			}

			return retVal;
		}

		public static KeyWord GetKeyWordByStartTag(string startTag)
		{
			KeyWord retVal = null;

			if (String.IsNullOrEmpty(startTag)) {
				return retVal;
			}

			if (KeyWords == null) {
				return retVal;
			}

			foreach(KeyWord keyWord in KeyWords)
			{
				if (keyWord.KeyWordStartValue == startTag)
				{
					retVal = keyWord;
					break;
				}
			}

			return retVal;
		}

		public static KeyWord GetKeyWordByName(string keyWordName)
		{
			KeyWord retVal = null;

			if (String.IsNullOrEmpty(keyWordName)) {
				return retVal;
			}

			if (KeyWords == null) {
				return retVal;
			}

			foreach(KeyWord keyWord in KeyWords)
			{
				if (keyWord.KeyWordName == keyWordName)
				{
					retVal = keyWord;
					break;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Creates the SQLiteData connection only on the first call; later calls keep the existing
		/// instance.
		/// </summary>
		public static void ConnectToData()
		{
			if (songData == null) {
				songData = new SQLiteData();
			}
		}

		/// <summary>
		/// Checks liveChordLicense step by step and returns 1 when every check passes; each failing
		/// check returns its own negative code, from -1 (no license) through -8, and -100 when the
		/// licensed major version differs from the running one. ProductInfo must split on '|' into
		/// at least three fields: field 1 must begin with Application.ProductName and field 2
		/// carries the version.
		/// </summary>
		public static int IsValidLicense()
		{
            int retVal = 1;

			if (liveChordLicense == null) {
                return -1;
			}

            if (String.IsNullOrEmpty(liveChordLicense.ProductInfo))
            {
                return -2;
            }

            string[] info = liveChordLicense.ProductInfo.Split('|');

            if (info == null || info.Length < 3)
            {
                return -3;
            }

            if(String.IsNullOrEmpty(info[1]))
            {
                return -4;
            }

            if (!info[1].StartsWith(Application.ProductName))
            {
                return -5;
            }

            if (String.IsNullOrEmpty(info[2]))
            {
                return -6;
            }

            Version appVersion = new Version(Application.ProductVersion);

            // When field 2 contains a '.', the text before the first '.' loses its first eight
            // characters and the rest must equal the major version; for "Release 5.2" that gives
            // "Release 5", then "5", which is compared with appVersion.Major.
            if ( info[2].Contains('.') )
            {
                string validVersion = info[2].Substring(0, info[2].IndexOf('.'));
                int index = validVersion.Length - 8;
            
                validVersion = validVersion.Substring(8, index);

                if (appVersion.Major.ToString() != validVersion)
                    return -100;

            }
            else
            {
                // Without a '.', field 2 must be exactly two space-separated words, and the second
                // must equal the major version, e.g. "Version 5" against 5; any other word count
                // returns -8.
                string[] versionInfo = info[2].Split(' ');
                if (versionInfo != null && versionInfo.Length == 2)
                {
                    string validVersion = versionInfo[1];

                    if (String.IsNullOrEmpty(validVersion))
                    {
                        return -7;
                    }

                    if (appVersion.Major.ToString() != validVersion)
                    {
                        return -100;
                    }
                }
                else
                    return -8;
                
            }




			return retVal;
		}

		/// <summary>
		/// Strips one leading '.' and compares case-insensitively against each FileExtension,
		/// returning the first match, so ".PDF" and "pdf" find the same format; the result is null
		/// when nothing matches or the list is empty. Every entry needs a non-null FileExtension
		/// for ToLower.
		/// </summary>
		public static FileFormat GetFileFormatByExtension(string extension)
		{
			FileFormat retVal = null;

			if (String.IsNullOrEmpty(extension)) {
				return null;
			}

			if (extension.StartsWith(".")) {
				extension = extension.Substring(1, extension.Length-1);
			}

			if (SupportedDocumentFormats != null && SupportedDocumentFormats.Count > 0)
			{
				for(int counter=0; retVal == null && counter < SupportedDocumentFormats.Count; counter++)
				{
					if (SupportedDocumentFormats[counter].FileExtension.ToLower() == extension.ToLower())
					{
						retVal = SupportedDocumentFormats[counter];
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Path.GetExtension keeps the dot, and GetFileFormatByExtension strips it; a name without
		/// an extension, or one whose format is unknown, can't be imported.
		/// </summary>
		public static bool CanImport(string fileName)
		{
			if (String.IsNullOrEmpty(fileName)) {
				return false;
			}

			string ext = Path.GetExtension(fileName);

			if (String.IsNullOrEmpty(ext)) {
				return false;
			}

			FileFormat ff = GetFileFormatByExtension(ext);

			if (ff == null) {
				return false;
			}

			return ff.CanImport;
		}

		/// <summary>
		/// Refills QuickMessages from the database, keyed by MessageNumber, but only when the query
		/// succeeds and returns rows; otherwise the existing table is left as it was. MainForm is
		/// then told to refresh, and it must implement ILiveChordForm, because the cast throws
		/// otherwise.
		/// </summary>
		public static void LoadQuickMessages()
		{
			if (songData != null) 
			{
				DB_Result result = songData.GetQuickMessages();

				if (result != null && result.Status == DBCommandStatus.Success && result.HasResults)
				{
					Common.QuickMessages.Clear();

					foreach(QuickMessage message in result.Results)
					{
						try
						{
							// Hashtable.Add throws on a duplicate MessageNumber; the empty catch
							// drops the later message, so the first one loaded wins.
							Common.QuickMessages.Add(
								message.MessageNumber, message);
						}
						catch{}
					}
		
					if (MainForm != null)
					{
						((ILiveChordForm)MainForm).RefreshQuickMessages();	
					}
				}
			}
		}

		/// <summary>
		/// True only when the trimmed text both starts with '(' and ends with ')', so "(G C)"
		/// counts while "(G" does not.
		/// </summary>
		public static bool IsChordGroup(string c)
		{
			if (String.IsNullOrEmpty(c)) {
				return false;
			}

			c = c.Trim();

			if (c.StartsWith("(") && c.EndsWith(")")) {
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// This is a prefix test: the result is true when the trimmed text starts with any
		/// non-empty string in SpecialCharacters, checked in list order; entries that aren't
		/// strings are ignored.
		/// </summary>
		public static bool IsSpecialCharacter(string c)
		{
			bool retVal = false;

			if (String.IsNullOrEmpty(c)) {
				return false;
			}

			c = c.Trim();

			if (SpecialCharacters == null && SpecialCharacters.Count == 0) {
				return false;
			}

			for (int i = 0; i < SpecialCharacters.Count; i++) 
			{
				string sChar = SpecialCharacters[i] as string;

				if (!String.IsNullOrEmpty(sChar) && c.StartsWith(sChar)) 
				{
					retVal = true;
					break;
				}
			}

			return retVal;
		}



		#endregion
	}
}
