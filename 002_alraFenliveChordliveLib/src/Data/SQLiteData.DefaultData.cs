/*
 * Seeds the SQLite database with its starting rows for a given schema version: configuration
 * values, lookup lists, US states, and one sample song inside one sample agenda. Everything
 * happens in PopulateDefaultData, which parses the version string and runs one of two nearly
 * identical blocks. One block runs for exactly 2.1 and the other for anything above 2.1. The later
 * block also adds quick messages and default song attributes. Each step first posts a progress
 * line to SplashScreen and then calls an Add method defined elsewhere on this partial class, so
 * the order of status text follows the order of inserts. The sample song and agenda are created
 * only when their tables are empty. The song is added to the agenda only when both were created in
 * the same call.
 */
using System;
using alraFen.liveChord.liveLib.Classes;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {
        /// <summary>
        /// Populates the database with its default data for the given version
        /// </summary>
        public bool PopulateDefaultData(string version)
        {
            // Initialize our return value
            bool dbResult = false;
            // Holds the sample song built in the above-2.1 branch. It stays null when that branch
            // is skipped or when songs already exist, and the later null check relies on that.
            Song defaultSong = null;

            // No version was passed in, return false
            if (string.IsNullOrEmpty(version))
                return false;

            // If no connection, return false
            if (dbConn == null)
                return false;

            // Parse out the version
            double dbVersion = double.Parse(version, CultureInfo.InvariantCulture);

            // This should only happen only once when the upgrade happens
            // Reload the below if the version is equal 
            // to 2.1 and the DB was upgraded
            if (dbVersion == 2.1)
            {
                // Update status
                SplashScreen.UdpateStatusText("Adding configuration values...");

                // Add default configuration values
                this.AddConfigItem(new ConfigItem("DB_Version",
                        version),
                        true);
                // The chord-line and chord regular expressions are read from the shared Common
                // class at populate time and stored as configuration strings. Changing the
                // constants in Common later does not alter rows already written by this method.
                this.AddConfigItem(new ConfigItem(
                    "RE_Chord_Line",
                    alraFen.liveChord.liveLib.Classes.Common.sRegExChordLine),
                    true);
                this.AddConfigItem(new ConfigItem(
                    "RE_Chords",
                    alraFen.liveChord.liveLib.Classes.Common.sRegExChords),
                    true);
                // Every configuration value is stored as a string, including numbers and flags
                // such as "72" and "true". Code that reads these keys has to parse them back.
                this.AddConfigItem(new ConfigItem(
                    "DefaultGenre",
                    "Worship"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultTheme",
                    "Worship"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultTiming",
                    "4/4"),
                    true);
                // The default tempo of 72 and key of E are separate from the sample song's own
                // values further down (70 and A), which are set directly on that Song.
                this.AddConfigItem(new ConfigItem("DefaultTempo",
                    "72"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultKey",
                    "E"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultMetronome",
                    "true"),
                    true);
                this.AddConfigItem(new ConfigItem("AutoSaveVolumeChange",
                    "true"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultSongAttachmentType",
                    "Original Track"),
                    true);
                // Path.Combine joins the application data folder with the logo file name, so the
                // stored value is a full path for the machine and folder in use when this runs,
                // not a relative name.
                this.AddConfigItem(new ConfigItem("DesktopImage",
                    Path.Combine(alraFen.liveChord.liveLib.Classes.Common.AppDataFolder,
                        "liveChord_DT_Logo.png")),
                    true);
                // Unlike DesktopImage, MediaFiles is stored as a bare folder name with no base
                // path joined to it.
                this.AddConfigItem(new ConfigItem("MediaFiles",
                    "media_files"),
                    true);


                // Update status
                SplashScreen.UdpateStatusText("Adding genres...");

                // Add default genres
                this.AddDefaultGenres();

                // Update status
                SplashScreen.UdpateStatusText("Adding themes...");

                // Add default Agenda Themes
                this.AddDefaultAgendaThemes();

                // Update status
                SplashScreen.UdpateStatusText("Adding timings...");

                // Add default Timings
                this.AddDefaultTimings();

                // Update status
                SplashScreen.UdpateStatusText("Adding keywords...");

                // Add default keywords
                this.AddDefaultKeyWords();

                // Update status
                SplashScreen.UdpateStatusText("Adding attachment formats...");

                // Create default attachment format
                this.AddSongAttachmentFormat(new SongAttachmentFormat(
                    "MPEG 3",
                    "mp3"),
                    true);

                // Update status
                SplashScreen.UdpateStatusText("Adding attachment types...");

                // Add default attachment types
                this.AddDefaultSongAttachmentTypes();

                // The state list is written inline here rather than through a helper like the
                // genre and timing lists, and the same 50 entries are repeated in the above-2.1
                // branch.
                SplashScreen.UdpateStatusText("Adding states...");

                // Each State takes a two-letter postal code first and the full name second. The 50
                // calls below cover the US states in alphabetical order of name.
                this.AddState(new State("AL", "Alabama"), true);
                this.AddState(new State("AK", "Alaska"), true);
                this.AddState(new State("AZ", "Arizona"), true);
                this.AddState(new State("AR", "Arkansas"), true);
                this.AddState(new State("CA", "California"), true);
                this.AddState(new State("CO", "Colorado"), true);
                this.AddState(new State("CT", "Connecticut"), true);
                this.AddState(new State("DE", "Delaware"), true);
                this.AddState(new State("FL", "Florida"), true);
                this.AddState(new State("GA", "Georgia"), true);
                this.AddState(new State("HI", "Hawaii"), true);
                this.AddState(new State("ID", "Idaho"), true);
                this.AddState(new State("IL", "Illinois"), true);
                this.AddState(new State("IN", "Indiana"), true);
                this.AddState(new State("IA", "Iowa"), true);
                this.AddState(new State("KS", "Kansas"), true);
                this.AddState(new State("KY", "Kentucky"), true);
                this.AddState(new State("LA", "Louisiana"), true);
                this.AddState(new State("ME", "Maine"), true);
                this.AddState(new State("MD", "Maryland"), true);
                this.AddState(new State("MA", "Massachusetts"), true);
                this.AddState(new State("MI", "Michigan"), true);
                this.AddState(new State("MN", "Minnesota"), true);
                this.AddState(new State("MS", "Mississippi"), true);
                this.AddState(new State("MO", "Missouri"), true);
                this.AddState(new State("MT", "Montana"), true);
                this.AddState(new State("NE", "Nebraska"), true);
                this.AddState(new State("NV", "Nevada"), true);
                this.AddState(new State("NH", "New Hampshire"), true);
                this.AddState(new State("NJ", "New Jersey"), true);
                this.AddState(new State("NM", "New Mexico"), true);
                this.AddState(new State("NY", "New York"), true);
                this.AddState(new State("NC", "North Carolina"), true);
                this.AddState(new State("ND", "North Dakota"), true);
                this.AddState(new State("OH", "Ohio"), true);
                this.AddState(new State("OK", "Oklahoma"), true);
                this.AddState(new State("OR", "Oregon"), true);
                this.AddState(new State("PA", "Pennsylvania"), true);
                this.AddState(new State("RI", "Rhode Island"), true);
                this.AddState(new State("SC", "South Carolina"), true);
                this.AddState(new State("SD", "South Dakota"), true);
                this.AddState(new State("TN", "Tennessee"), true);
                this.AddState(new State("TX", "Texas"), true);
                this.AddState(new State("UT", "Utah"), true);
                this.AddState(new State("VT", "Vermont"), true);
                this.AddState(new State("VA", "Virginia"), true);
                this.AddState(new State("WA", "Washington"), true);
                this.AddState(new State("WV", "West Virginia"), true);
                this.AddState(new State("WI", "Wisconsin"), true);
                this.AddState(new State("WY", "Wyoming"), true);

                // Update status
                SplashScreen.UdpateStatusText("Creating sample song...");
                // The sample song is local to this branch. It stays null when songs already exist,
                // and the agenda step below then creates the agenda without any song in it.
                Song songSample = null;
                // The sample is built only when the song table is empty. Calling this method again
                // on a populated database therefore adds no second copy of the sample song.
                int songCount = this.GetSongCount();
                if (songCount == 0)
                {
                    // The three size fields all use 14. Key and transpose key are both A, so the
                    // sample opens untransposed.
                    songSample = new Song();
                    songSample.CenterAlign = false;
                    songSample.ChordSize = 14;
                    songSample.Genre = "Christmas";
                    songSample.LyricSize = 14;
                    songSample.MetronomeOn = true;
                    songSample.SegmentTitleSize = 14;
                    songSample.SongKey = "A";
                    songSample.TransposeKey = "A";
                    songSample.Tempo = 70;
                    songSample.Timing = "4/4";
                    songSample.Title = "Silent Night";
                    // The body uses the app's song markup. Braced tags such as soblk and newpage
                    // mark section blocks and page breaks, and bracketed chord names sit inside
                    // the lyric text just before the syllable they fall on. Lines are joined with
                    // the DoubleReturn and SingleReturn members, so the stored separators depend
                    // on those values. A single return is used only after the newpage tag.
                    songSample.Body =
                    "{soblk:VERSE 1: }" + this.DoubleReturn +
                    "     [A]Silent Night, Holy Night [E]All Is Calm, A[A]ll Is Bright" + this.DoubleReturn +
                    "     [D]Round Yon Virgin Moth[A]er and Child " + this.DoubleReturn +
                    "     [D]Holy Infant So Tend[A]er and Mild " + this.DoubleReturn +
                    "     [Esus]Sleep in Hea[E]venly Pe[F#m]ace,  [D2]      " + this.DoubleReturn +
                    "     Sl[A]eep in He[Esus]avenl[E]y Peace[A],  [Asus]      [A] " + this.DoubleReturn +
                    this.DoubleReturn +
                    "{soblk:VERSE 2: }" + this.DoubleReturn +
                    "     [A]Silent Night, Holy Night " + this.DoubleReturn +
                    "     [E]Shepherds Quake a[A]t the Sight " + this.DoubleReturn +
                    "     [D]Glories Stream From He[A]aven Afar, " + this.DoubleReturn +
                    "     [D]Heavenly Hosts Sing Allel[A]uia   [Esus]Christ the S[E]avior is[F#m] Born; [D2]  " + this.DoubleReturn +
                    "     C[A]hrist the S[Esus]avior [E]is Born  [A]   [Asus]      [A] " + this.DoubleReturn +
                    "{newpage:}" + this.SingleReturn +
                    "{soblk:VERSE 3: }" + this.DoubleReturn +
                    "     [A]Silent Night, Holy Night [E]Son of God, Lo[A]ves Pure Light " + this.DoubleReturn +
                    "     [D]Radiant Beams From Thy [A]Holy Face " + this.DoubleReturn +
                    "     [D]With the Dawn of Redee[A]ming Grace " + this.DoubleReturn +
                    "     [Esus]Jesus, Lor[E]d, at th[F#m]y Birth;[D2] " + this.DoubleReturn +
                    "     [A]Jesus, [Esus]Lord,[E] at thy Bi[A]rth[Asus]      [A]  " + this.DoubleReturn +
                    "     [Esus]Christ, the [E]Savior is [F#m]Born  [D2]      " + this.DoubleReturn +
                    "     Ch[Esus]rist, the S[Esus-E]avior is born[A]   [Asus]      [A]";

                    // The song is inserted through AddSong, which returns a DB_Result rather than
                    // an ID. The two true flags are passed straight through to AddSong.
                    DB_Result dbResultSong = this.AddSong(songSample, true, true);

                    // The ID is taken only when ValidateResult reports a positive count. Even
                    // then, the first entry must be a Song for the pattern match to succeed. If
                    // either check fails, songSample keeps its default SongID and is still passed
                    // to the agenda step below.
                    if (DB_Result.ValidateResult(dbResultSong) > 0)
                    {
                        // Take the new song ID from the first result
                        if (dbResultSong.Results[0] is Song song)
                        {
                            // Copying the stored ID back onto the local object lets
                            // AddSongToSongSet link the row that was just inserted.
                            songSample.SongID = song.SongID;
                        }
                    }
                }

                // Update status
                SplashScreen.UdpateStatusText("Creating sample agenda...");

                // Add song set if none are present
                int songSetCount = this.GetSongSetCount();
                // The sample agenda is created only when no song sets exist. This check is
                // independent of the song count, so an empty agenda table with existing songs
                // still gets an agenda, but it gets no song.
                if (songSetCount == 0)
                {
                    // The agenda's date, theme and title are fixed literals. The title text is
                    // written out by hand and is not formatted from SongSetDate.
                    SongSet ss = new SongSet();
                    ss.SongSetDate = new DateTime(2009, 12, 25);
                    ss.Theme = "Christmas";
                    ss.Title = "Friday, December 25, 2009";

                    // AddSongSet returns the new set's ID, and -1 is the value this code treats as
                    // failure.
                    int songSetID = this.AddSongSet(ss, true);

                    if (songSetID != -1)
                    {
                        // songSample is null when songs already existed before this call, so an
                        // existing song is never added to the new agenda.
                        if (songSample != null) 
                            this.AddSongToSongSet(songSample, songSetID);
                    }
                }
            }
            // This check is separate from the one for exactly 2.1, but the two ranges cannot
            // overlap, so at most one block runs. A version below 2.1 runs neither block and falls
            // through to return false.
            if (dbVersion > 2.1)
            {
                // Update status
                SplashScreen.UdpateStatusText("Adding configuration values...");

                // Add default configuration values
                this.AddConfigItem(new ConfigItem("DB_Version",
                        version),
                        true);
                // These configuration items and values are the same as in the 2.1 block, in the
                // same order.
                this.AddConfigItem(new ConfigItem(
                    "RE_Chord_Line",
                    alraFen.liveChord.liveLib.Classes.Common.sRegExChordLine),
                    true);
                this.AddConfigItem(new ConfigItem(
                    "RE_Chords",
                    alraFen.liveChord.liveLib.Classes.Common.sRegExChords),
                    true);
                this.AddConfigItem(new ConfigItem(
                    "DefaultGenre",
                    "Worship"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultTheme",
                    "Worship"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultTiming",
                    "4/4"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultTempo",
                    "72"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultKey",
                    "E"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultMetronome",
                    "true"),
                    true);
                this.AddConfigItem(new ConfigItem("AutoSaveVolumeChange",
                    "true"),
                    true);
                this.AddConfigItem(new ConfigItem("DefaultSongAttachmentType",
                    "Original Track"),
                    true);
                this.AddConfigItem(new ConfigItem("DesktopImage",
                    Path.Combine(alraFen.liveChord.liveLib.Classes.Common.AppDataFolder,
                        "liveChord_DT_Logo.png")),
                    true);
                this.AddConfigItem(new ConfigItem("MediaFiles",
                    "media_files"),
                    true);


                // Update status
                SplashScreen.UdpateStatusText("Adding genres...");

                // Add default genres
                this.AddDefaultGenres();

                // Update status
                SplashScreen.UdpateStatusText("Adding themes...");

                // Add default Agenda Themes
                this.AddDefaultAgendaThemes();

                // Update status
                SplashScreen.UdpateStatusText("Adding timings...");

                // Add default Timings
                this.AddDefaultTimings();

                // Update status
                SplashScreen.UdpateStatusText("Adding keywords...");

                // Add default keywords
                this.AddDefaultKeyWords();

                // Each quick message is passed -1 as its first argument, a slot number cast from
                // the QuickMessage.Messages enum, and the same placeholder text. Unlike the other
                // Add calls in this method, these pass false as the final argument. Quick messages
                // and the AddDefaultSongAttributes call that follows exist only in this above-2.1
                // block.
                this.AddQuickMessage(new QuickMessage(-1,
                    (int)QuickMessage.Messages.MESSAGE_001,
                    "Type your message here."), 
                    false);

                this.AddQuickMessage(new QuickMessage(-1,
                    (int)QuickMessage.Messages.MESSAGE_002,
                    "Type your message here."),
                    false);

                this.AddQuickMessage(new QuickMessage(-1,
                    (int)QuickMessage.Messages.MESSAGE_003,
                    "Type your message here."),
                    false);

                this.AddQuickMessage(new QuickMessage(-1,
                    (int)QuickMessage.Messages.MESSAGE_004,
                    "Type your message here."),
                    false);

                this.AddQuickMessage(new QuickMessage(-1,
                    (int)QuickMessage.Messages.MESSAGE_006,
                    "Type your message here."),
                    false);

                this.AddQuickMessage(new QuickMessage(-1,
                    (int)QuickMessage.Messages.MESSAGE_007,
                    "Type your message here."),
                    false);

                this.AddQuickMessage(new QuickMessage(-1,
                    (int)QuickMessage.Messages.MESSAGE_008,
                    "Type your message here."),
                    false);

                this.AddQuickMessage(new QuickMessage(-1,
                    (int)QuickMessage.Messages.MESSAGE_009,
                    "Type your message here."),
                    false);

                this.AddQuickMessage(new QuickMessage(-1,
                    (int)QuickMessage.Messages.MESSAGE_010,
                    "Type your message here."),
                    false);

                // Update status
                SplashScreen.UdpateStatusText("Adding song attributes...");

                // Add default song attributes
                this.AddDefaultSongAttributes();

                // Update status
                SplashScreen.UdpateStatusText("Adding attachment formats...");

                // Create default attachment format
                this.AddSongAttachmentFormat(new SongAttachmentFormat(
                    "MPEG 3",
                    "mp3"),
                    true);

                // Update status
                SplashScreen.UdpateStatusText("Adding attachment types...");

                // Add default attachment types
                this.AddDefaultSongAttachmentTypes();

                // From here the steps repeat the 2.1 block: the same 50 states, then the sample
                // song and agenda under the same empty-table checks.
                SplashScreen.UdpateStatusText("Adding states...");

                // Same code-and-name pairs as the 2.1 block, in the same order.
                this.AddState(new State("AL", "Alabama"), true);
                this.AddState(new State("AK", "Alaska"), true);
                this.AddState(new State("AZ", "Arizona"), true);
                this.AddState(new State("AR", "Arkansas"), true);
                this.AddState(new State("CA", "California"), true);
                this.AddState(new State("CO", "Colorado"), true);
                this.AddState(new State("CT", "Connecticut"), true);
                this.AddState(new State("DE", "Delaware"), true);
                this.AddState(new State("FL", "Florida"), true);
                this.AddState(new State("GA", "Georgia"), true);
                this.AddState(new State("HI", "Hawaii"), true);
                this.AddState(new State("ID", "Idaho"), true);
                this.AddState(new State("IL", "Illinois"), true);
                this.AddState(new State("IN", "Indiana"), true);
                this.AddState(new State("IA", "Iowa"), true);
                this.AddState(new State("KS", "Kansas"), true);
                this.AddState(new State("KY", "Kentucky"), true);
                this.AddState(new State("LA", "Louisiana"), true);
                this.AddState(new State("ME", "Maine"), true);
                this.AddState(new State("MD", "Maryland"), true);
                this.AddState(new State("MA", "Massachusetts"), true);
                this.AddState(new State("MI", "Michigan"), true);
                this.AddState(new State("MN", "Minnesota"), true);
                this.AddState(new State("MS", "Mississippi"), true);
                this.AddState(new State("MO", "Missouri"), true);
                this.AddState(new State("MT", "Montana"), true);
                this.AddState(new State("NE", "Nebraska"), true);
                this.AddState(new State("NV", "Nevada"), true);
                this.AddState(new State("NH", "New Hampshire"), true);
                this.AddState(new State("NJ", "New Jersey"), true);
                this.AddState(new State("NM", "New Mexico"), true);
                this.AddState(new State("NY", "New York"), true);
                this.AddState(new State("NC", "North Carolina"), true);
                this.AddState(new State("ND", "North Dakota"), true);
                this.AddState(new State("OH", "Ohio"), true);
                this.AddState(new State("OK", "Oklahoma"), true);
                this.AddState(new State("OR", "Oregon"), true);
                this.AddState(new State("PA", "Pennsylvania"), true);
                this.AddState(new State("RI", "Rhode Island"), true);
                this.AddState(new State("SC", "South Carolina"), true);
                this.AddState(new State("SD", "South Dakota"), true);
                this.AddState(new State("TN", "Tennessee"), true);
                this.AddState(new State("TX", "Texas"), true);
                this.AddState(new State("UT", "Utah"), true);
                this.AddState(new State("VT", "Vermont"), true);
                this.AddState(new State("VA", "Virginia"), true);
                this.AddState(new State("WA", "Washington"), true);
                this.AddState(new State("WV", "West Virginia"), true);
                this.AddState(new State("WI", "Wisconsin"), true);
                this.AddState(new State("WY", "Wyoming"), true);

                // Update status
                SplashScreen.UdpateStatusText("Creating sample song...");
                // This is a separate local from the songCount in the 2.1 block. Each is scoped to
                // its own if block, so the names do not clash.
                int songCount = this.GetSongCount();
                if (songCount == 0)
                {
                    // This branch assigns the method-level defaultSong instead of a block local.
                    // The agenda step below reads that variable to decide whether to link the
                    // song.
                    defaultSong = new Song();
                    defaultSong.CenterAlign = false;
                    defaultSong.ChordSize = 14;
                    defaultSong.Genre = "Christmas";
                    defaultSong.LyricSize = 14;
                    defaultSong.MetronomeOn = true;
                    defaultSong.SegmentTitleSize = 14;
                    defaultSong.SongKey = "A";
                    defaultSong.TransposeKey = "A";
                    defaultSong.Tempo = 70;
                    defaultSong.Timing = "4/4";
                    defaultSong.Title = "Silent Night";
                    // The body text and separators match the 2.1 sample exactly. If the sample
                    // lyrics or markup change, both copies need the same edit.
                    defaultSong.Body =
                    "{soblk:VERSE 1: }" + this.DoubleReturn +
                    "     [A]Silent Night, Holy Night [E]All Is Calm, A[A]ll Is Bright" + this.DoubleReturn +
                    "     [D]Round Yon Virgin Moth[A]er and Child " + this.DoubleReturn +
                    "     [D]Holy Infant So Tend[A]er and Mild " + this.DoubleReturn +
                    "     [Esus]Sleep in Hea[E]venly Pe[F#m]ace,  [D2]      " + this.DoubleReturn +
                    "     Sl[A]eep in He[Esus]avenl[E]y Peace[A],  [Asus]      [A] " + this.DoubleReturn +
                    this.DoubleReturn +
                    "{soblk:VERSE 2: }" + this.DoubleReturn +
                    "     [A]Silent Night, Holy Night " + this.DoubleReturn +
                    "     [E]Shepherds Quake a[A]t the Sight " + this.DoubleReturn +
                    "     [D]Glories Stream From He[A]aven Afar, " + this.DoubleReturn +
                    "     [D]Heavenly Hosts Sing Allel[A]uia   [Esus]Christ the S[E]avior is[F#m] Born; [D2]  " + this.DoubleReturn +
                    "     C[A]hrist the S[Esus]avior [E]is Born  [A]   [Asus]      [A] " + this.DoubleReturn +
                    "{newpage:}" + this.SingleReturn +
                    "{soblk:VERSE 3: }" + this.DoubleReturn +
                    "     [A]Silent Night, Holy Night [E]Son of God, Lo[A]ves Pure Light " + this.DoubleReturn +
                    "     [D]Radiant Beams From Thy [A]Holy Face " + this.DoubleReturn +
                    "     [D]With the Dawn of Redee[A]ming Grace " + this.DoubleReturn +
                    "     [Esus]Jesus, Lor[E]d, at th[F#m]y Birth;[D2] " + this.DoubleReturn +
                    "     [A]Jesus, [Esus]Lord,[E] at thy Bi[A]rth[Asus]      [A]  " + this.DoubleReturn +
                    "     [Esus]Christ, the [E]Savior is [F#m]Born  [D2]      " + this.DoubleReturn +
                    "     Ch[Esus]rist, the S[Esus-E]avior is born[A]   [Asus]      [A]";

                    // The same AddSong call and flags as the 2.1 block, which yields a DB_Result
                    // whose first result carries the stored song.
                    DB_Result dbResultSong = this.AddSong(defaultSong, true, true);

                    // As above, the SongID is copied only when the result validates with a
                    // positive count and its first entry is a Song. Otherwise defaultSong keeps
                    // its unassigned ID.
                    if (DB_Result.ValidateResult(dbResultSong) > 0)
                    {
                        // Take the new song ID from the first result
                        if (dbResultSong.Results[0] is Song song)
                        {
                            // The stored ID must be on defaultSong before AddSongToSongSet runs,
                            // so that the link points at the inserted row.
                            defaultSong.SongID = song.SongID;
                        }
                    }
                }

                // Update status
                SplashScreen.UdpateStatusText("Creating sample agenda...");

                // Add song set if none are present
                int songSetCount = this.GetSongSetCount();
                // This check again runs independently of the song check. Existing songs with no
                // agendas give a new, empty agenda.
                if (songSetCount == 0)
                {
                    // The agenda fields use the same literal values as the 2.1 block.
                    SongSet ss = new SongSet();
                    ss.SongSetDate = new DateTime(2009, 12, 25);
                    ss.Theme = "Christmas";
                    ss.Title = "Friday, December 25, 2009";

                    // The -1 check below is the only failure signal looked at here. No result
                    // object is inspected for the song set.
                    int songSetID = this.AddSongSet(ss, true);

                    // When AddSongSet fails, the sample song stays in the database but is in no
                    // agenda.
                    if (songSetID != -1)
                    {
                        // defaultSong is null when songs already existed, which keeps this step
                        // from linking an unrelated existing song.
                        if (defaultSong != null)
                            this.AddSongToSongSet(defaultSong, songSetID);
                    }
                }
            }

            // return our result
            dbResult = dbVersion >= 2.1;
            // The return value depends only on the parsed version, not on whether any insert
            // succeeded. For example, "2.1" or "3.0" returns true even if every Add call failed,
            // and "2.0" returns false after doing nothing. Earlier exits return false for an empty
            // version or a missing connection. A version string that double.Parse cannot read
            // throws before anything is written.
            return dbResult;
        }
    }
}
