/*
 * Opens the application's SQLite database at Common.DBPath, creating the file first when it is
 * missing, and keeps the open connection in the shared dbConn field for the class's other methods.
 * A newly created file may be seeded from a legacy data file under the application folder, then
 * receives default data and a DB_Version config entry. For an existing file, the stored DB_Version
 * is compared with CurrentDbVersion. On a mismatch the file is copied to the backup folder, and
 * for stored versions 2.1, 2.2 and 2.3 a transaction adds the columns, tables, view and triggers
 * that version lacks, then stamps the new version.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using System.Data.SQLite;

using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {
        



        #region Public Methods 

        /// <summary>
        /// Must run before anything that uses dbConn, because the connection is created and opened
        /// only here. It throws when no path is configured or when the file is still absent after
        /// the create step. An upgrade failure is rolled back and rethrown wrapped, and dbConn is
        /// left open.
        /// </summary>
        public void Open()
        {
            // Set only from CreateSQLiteDB's return value, and it picks between the seeding path
            // and the version-check path below. A file that already existed, or one whose creation
            // returned false but still exists, goes to the version check.
            bool blnNewDB = false;
            // Holds the stored DB_Version text. It stays empty unless the config row is found, and
            // it is both the value compared with CurrentDbVersion and the suffix in the backup
            // file name.
            string strDBVer = "";

            // A null or empty path counts as unconfigured and ends in the exception at the bottom,
            // so no blank or relative file is opened.
            if (!String.IsNullOrEmpty(Common.DBPath))
            {
                // A missing file is treated as a first run: IsInstalling is raised and the splash
                // text is updated before the file is created.
                if (!File.Exists(Common.DBPath))
                {
                    Common.IsInstalling = true;
                    SplashScreen.UdpateStatusText("Creating liveChord data...");
                    blnNewDB = CreateSQLiteDB(Common.DBPath);
                }

                // Checked again rather than trusting blnNewDB, so a create step that leaves no
                // file falls through to the "Unable to access" exception.
                if (File.Exists(Common.DBPath))
                {

                    // The builder is kept in the connBldr field. Only the data source and, when
                    // present, the password are put into the connection string.
                    connBldr = new SQLiteConnectionStringBuilder();
                    connBldr.DataSource = Common.DBPath;

                    // With an empty PASSWORD no Password key is written, so the file is opened
                    // without one.
                    if (!string.IsNullOrEmpty(PASSWORD))
                    {
                        connBldr.Password = PASSWORD;
                    }

                    dbConn = new SQLiteConnection(connBldr.ToString());
                    // Opened before any seeding, config lookup or upgrade below. The upgrade
                    // transactions are begun on this same connection.
                    dbConn.Open();

                    // New database: optional import from a legacy file, then default rows, then
                    // the version stamp. Because the stamp comes last, the next Open finds a
                    // matching version and skips every upgrade branch.
                    if (blnNewDB)
                    {
                       // liveChord.spd is preferred. alraFen.spd is tried only when liveChord.spd
                       // is absent, so at most one older file is imported.
                       OldDbFile = Path.Combine(Common.AppPath, @"Data\liveChord.spd");

                        if (!File.Exists(OldDbFile))
                        {
                            OldDbFile = Path.Combine(Common.AppPath, @"Data\alraFen.spd");
                        }
                        
                       // If neither legacy file exists, the import is skipped and the database
                       // gets only default data. OldDbFile is a field rather than a local, and
                       // CopyOldData takes no arguments, so the chosen path is left in that field
                       // when the import runs.
                       if (File.Exists(OldDbFile))
                        {
                            CopyOldData();
                        }

                        // Default data goes in after any import, with CurrentDbVersion passed
                        // along.
                        PopulateDefaultData(CurrentDbVersion);

                        UpdateConfigItem("DB_Version", CurrentDbVersion);
                    }
                    else //Existing Database, check Database version
                    {
                       // Every nested check below must pass: a non-null result, Success status, at
                       // least one row, and a first row that casts to ConfigItem. If any check
                       // fails, Open returns with the connection open and no version comparison or
                       // upgrade done.
                       DB_Result drLoader = GetConfigItem("DB_Version");
                        if (drLoader != null)
                        {
                            if (drLoader.Status == DBCommandStatus.Success)
                            {
                                if (drLoader.HasResults)
                                {

                                    // Only the first result row is read. The "as" cast yields null
                                    // rather than throwing when the row is of another type.
                                    ConfigItem ciDbVer = drLoader.Results[0] as ConfigItem;
                                    if (ciDbVer != null)
                                    {
                                        strDBVer = ciDbVer.ConfigItemValue;

                                        // This is an exact string comparison, so "2.2" and "2.20"
                                        // count as different. A differing stored version with no
                                        // branch below still gets IsInstalling and the backup, but
                                        // no schema change, and it keeps its old DB_Version.
                                        if (CurrentDbVersion != strDBVer)
                                        {

                                            // Raised for any version mismatch, before the backup,
                                            // and never cleared in this method.
                                            Common.IsInstalling = true;

                                            //Backup to old db
                                            string strOldDBName = Path.GetFileName(Common.DBPath);
                                            string strFilename = Path.GetFileNameWithoutExtension(strOldDBName);
                                            string strExt = Path.GetExtension(strOldDBName);

                                            // The stored version goes between the base name and
                                            // the extension. A DBPath ending in songs.db3 with
                                            // stored version 2.2 gives songs_2.2.db3 in
                                            // DefaultDBBackupFolder, so backups taken from
                                            // different old versions get different names.
                                            strOldDBName = strFilename + "_" + strDBVer.ToString() + strExt;


                                            string strOldDBPath = Path.Combine(Common.DefaultDBBackupFolder, strOldDBName);

                                            // A null result and an unsuccessful result are both
                                            // only logged. The upgrade goes ahead without a backup
                                            // in either case.
                                            var ar = Utils.CopyDBFile(Common.DBPath, strOldDBPath);
                                            if (ar != null)
                                            {
                                                if (ar.Successful != true)
                                                {
                                                    Logger.WriteToLog("Failed to backup the database during upgrade." + Environment.NewLine + ar.Message);
                                                }
                                            }
                                            else
                                            {
                                                Logger.WriteToLog("Failed to backup the database during upgrade.");
                                            }


                                            //Upgrade structure
                                            if (strDBVer == "2.1")
                                            {
                                                // The 2.1 upgrade runs in one transaction. SQLite
                                                // transactions belong to the connection, so commands
                                                // created on dbConn run inside it, and any exception
                                                // reaches the catch below before Commit.
                                                SQLiteTransaction spdTrans = dbConn.BeginTransaction();
                                                try
                                                {

                                                    SQLiteCommand spdCmd = new SQLiteCommand(dbConn);
                                                    // Adds descriptive columns and generic string,
                                                    // boolean and integer slots to Song. Each
                                                    // semicolon-separated statement in the text is run
                                                    // in turn, and none of the new columns is NOT NULL,
                                                    // so existing rows simply read NULL.
                                                    spdCmd.CommandText = "ALTER TABLE [Song] Add Column [Artist] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [Album] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [Track] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [Year] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [StrAtt1] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [StrAtt2] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [StrAtt3] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [StrAtt4] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [StrAtt5] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [BoolAtt1] BOOLEAN; " +
                                                        "ALTER TABLE [Song] Add Column [BoolAtt2] BOOLEAN; " +
                                                        "ALTER TABLE [Song] Add Column [BoolAtt3] BOOLEAN; " +
                                                        "ALTER TABLE [Song] Add Column [BoolAtt4] BOOLEAN; " +
                                                        "ALTER TABLE [Song] Add Column [BoolAtt5] BOOLEAN; " +
                                                        "ALTER TABLE [Song] Add Column [IntAtt1] INTEGER; " +
                                                        "ALTER TABLE [Song] Add Column [IntAtt2] INTEGER; " +
                                                        "ALTER TABLE [Song] Add Column [IntAtt3] INTEGER; " +
                                                        "ALTER TABLE [Song] Add Column [IntAtt4] INTEGER; " +
                                                        "ALTER TABLE [Song] Add Column [IntAtt5] INTEGER;";
                                                    spdCmd.ExecuteNonQuery();


                                                    // The same pattern for EmailSettings, starting with
                                                    // the SMTP_SSL flag and followed by generic
                                                    // attribute columns.
                                                    spdCmd.CommandText = "ALTER TABLE [EmailSettings] Add Column [SMTP_SSL] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [StrAtt2] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [StrAtt3] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [StrAtt4] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [StrAtt5] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt1] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt2] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt3] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt4] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt5] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt1] INTEGER; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt2] INTEGER; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt3] INTEGER; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt4] INTEGER; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt5] INTEGER;";
                                                    spdCmd.ExecuteNonQuery();



                                                    // SongAlternate rows tie to a song through SongID
                                                    // and to a display through DisplayID. Each carries
                                                    // its own key, sizes, alignment, text, comments and
                                                    // the same attribute columns as Song.
                                                    spdCmd.CommandText = "CREATE TABLE [SongAlternate] ([SongAlternateID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, " +
                                                        "[SongID] INTEGER NOT NULL, [DisplayID] VARCHAR(32) NOT NULL, [SongKey] VARCHAR(10) NULL, " +
                                                        "[LyricSize] INTEGER NULL, [ChordSize] INTEGER NULL, [SegmentTitleSize] INTEGER  NULL, " +
                                                        "[CenterAlign] BOOLEAN NULL, [SongText] TEXT NULL, [Comments] NVARCHAR(1024) NULL, " +
                                                        "[Artist] VARCHAR(256) NULL, [Album] VARCHAR(256) NULL, [Track] VARCHAR(256) NULL, [Year] VARCHAR(256) NULL, " +
                                                        "[StrAtt1] VARCHAR(256) NULL, [StrAtt2] VARCHAR(256) NULL, [StrAtt3] VARCHAR(256) NULL, [StrAtt4] VARCHAR(256) NULL, [StrAtt5] VARCHAR(256) NULL, " +
                                                        "[BoolAtt1] BOOLEAN, [BoolAtt2] BOOLEAN, [BoolAtt3] BOOLEAN, [BoolAtt4] BOOLEAN, [BoolAtt5] BOOLEAN, " +
                                                        "[IntAtt1] INTEGER, [IntAtt2] INTEGER, [IntAtt3] INTEGER, [IntAtt4] INTEGER, [IntAtt5] INTEGER)";
                                                    spdCmd.ExecuteNonQuery();



                                                    // In SongSetAlternateSongs, SongSetAlternateSongID
                                                    // points at a Song row, which both the view below
                                                    // and the Song delete trigger rely on. Each entry
                                                    // has its own key, tempo, sizes, metronome flag,
                                                    // timing, order, default flag and notes.
                                                    spdCmd.CommandText = "CREATE TABLE [SongSetAlternateSongs] ([Object_ID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[SongSetID] INTEGER NOT NULL,[SongSetAlternateSongID] INTEGER NOT NULL,[SongSetSongKey] VARCHAR(10) NULL,[SongSetSongTempo] INTEGER  NULL,[SongSetSongLyricSize] INTEGER  NULL,[SongSetSongChordSize] INTEGER  NULL,[SongSetSongSegmentTitleSize] INTEGER  NULL,[SongSetSongShowMetronome] BOOLEAN  NULL,[SongSetSongTiming] VARCHAR(10)  NULL,[SongSetSongOrder] INTEGER  NULL,[SongSetSongDefault] BOOLEAN NULL,[SongSetSongNotes] NVARCHAR(1024) NULL)";
                                                    spdCmd.ExecuteNonQuery();



                                                    spdCmd.CommandText = "CREATE VIEW [vSongSetAlternateSongs] AS select ssas.*, s.Title AS SongTitle, s.SongText AS SongText, s.SongKey AS SongKey, s.Copyright AS Copyright, s.Copyright2 AS Copyright2, s.Copyright3 AS Copyright3, s.Comments AS Comments from SongSetAlternateSongs ssas inner join song s on s.SongID = ssas.SongSetAlternateSongID";
                                                    spdCmd.ExecuteNonQuery();



                                                    // Existing members read the new mr_include_chords
                                                    // column as NULL.
                                                    spdCmd.CommandText = "ALTER TABLE [Member] Add Column [mr_include_chords] BOOLEAN;";
                                                    spdCmd.ExecuteNonQuery();


                                                    // DisplayName must be unique. Rows carry visibility
                                                    // and layout flags plus generic Bool, Int and Str
                                                    // slots.
                                                    spdCmd.CommandText = "CREATE TABLE [Displays] ( [DisplayID] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL, [DisplayName] NVARCHAR(64)  UNIQUE NOT NULL, [DisplayFriendlyName] NVARCHAR(16)  NOT NULL, [PrimaryDisplay] BOOLEAN  NULL, [ShowChords] BOOLEAN  NULL, [ImageIndex] INTEGER  NULL, [ShowMetronome] BOOLEAN  NULL, [ShowStatusBar] BOOLEAN  NULL, [ShowSetList] BOOLEAN NULL, [Visible] BOOLEAN NULL, [Bool1] BOOLEAN  NULL, [Bool2] BOOLEAN  NULL, [Bool3] BOOLEAN  NULL, [Bool4] BOOLEAN  NULL, [Bool5] BOOLEAN  NULL, [Int1] INTEGER  NULL, [Int2] INTEGER  NULL, [Int3] INTEGER  NULL, [Int4] INTEGER  NULL, [Int5] INTEGER  NULL, [Str1] NVARCHAR(32)  NULL, [Str2] NVARCHAR(32)  NULL, [Str3] NVARCHAR(32)  NULL, [Str4] NVARCHAR(32)  NULL, [Str5] NVARCHAR(32)  NULL)";
                                                    spdCmd.ExecuteNonQuery();

                                                    // MessageNumber is UNIQUE NOT NULL, so each number
                                                    // can hold at most one message.
                                                    spdCmd.CommandText = "CREATE TABLE [QuickMessages] ([MessageID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, [MessageNumber] INTEGER UNIQUE NOT NULL, [Message] NVARCHAR(140))";
                                                    spdCmd.ExecuteNonQuery();

                                                    // SongAttribute names are unique. SongAttributes is
                                                    // the link table pairing a SongID with a
                                                    // SongAttributeID; it has no key or constraint of
                                                    // its own, so the table itself does not reject
                                                    // duplicate pairs.
                                                    spdCmd.CommandText = "CREATE TABLE [SongAttribute] ( [SongAttributeID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [SongAttributeName] NVARCHAR(32)  UNIQUE NOT NULL, [SongAttributeComments] NVARCHAR(1024)  NULL)";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TABLE [SongAttributes] ( [SongID] INTEGER NOT NULL, [SongAttributeID] INTEGER NOT NULL)";
                                                    spdCmd.ExecuteNonQuery();



                                                    // Deleting a display first deletes every
                                                    // SongAlternate row that references it.
                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_DISPLAYS_DELETE]   BEFORE DELETE ON [Displays]   FOR EACH ROW   BEGIN   DELETE FROM SongAlternate WHERE DisplayID = old.DisplayID;   END";
                                                    spdCmd.ExecuteNonQuery();

                                                    // Deleting an attribute first removes its links from
                                                    // SongAttributes. The Environment.NewLine pieces are
                                                    // only whitespace to SQLite.
                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGATTRIBUTE_DELETE] " + Environment.NewLine +
                                                        "BEFORE DELETE ON [SongAttribute] " + Environment.NewLine +
                                                        "FOR EACH ROW " + Environment.NewLine +
                                                        "BEGIN " + Environment.NewLine +
                                                        "DELETE FROM SongAttributes WHERE " + Environment.NewLine +
                                                        "SongAttributes.SongAttributeID = old.SongAttributeID; " + Environment.NewLine +
                                                        "END ";
                                                    spdCmd.ExecuteNonQuery();

                                                    // Deleting a song first clears the rows that
                                                    // reference it: attribute links, attachments,
                                                    // alternates, set entries and alternate set entries.
                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONG_DELETE] BEFORE DELETE ON [Song] FOR EACH ROW  BEGIN  DELETE FROM SongAttributes where SongAttributes.SongID = old.SongID;  DELETE FROM SongAttachment where SongAttachment.SongAttachmentSongID = old.SongID;  DELETE FROM SongAlternate where SongAlternate.SongID = old.SongID;  DELETE FROM SongSetSongs where SongSetSongs.SongSetSongID = old.SongID;  DELETE FROM SongSetAlternateSongs where SongSetAlternateSongs.SongSetAlternateSongID = old.SongID; END";
                                                    spdCmd.ExecuteNonQuery();



                                                    // Deleting a song set removes its SongSetSongs rows.
                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGSETS_DELETE]  BEFORE DELETE ON [SongSets]  FOR EACH ROW  BEGIN  DELETE FROM SongSetSongs WHERE SongSetSongs.SongSetID = old.SongSetID;  END";
                                                    spdCmd.ExecuteNonQuery();

                                                    // This trigger and the next five reset values rather
                                                    // than delete rows. A removed theme becomes
                                                    // "Unknown" on song sets and a removed genre becomes
                                                    // "Unknown" on songs. Removed attachment types and
                                                    // formats become -1, and a removed timing reverts
                                                    // songs to "4/4". Theme, genre and timing are
                                                    // matched by name; attachment types and formats by
                                                    // ID.
                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_AGENDATHEME_DELETE] BEFORE DELETE ON [AgendaTheme] FOR EACH ROW BEGIN UPDATE SongSets Set SongSetTheme = 'Unknown' WHERE SongSetTheme = old.AgendaThemeName; END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_GENRE_DELETE]   BEFORE DELETE ON [Genre]   FOR EACH ROW   BEGIN   UPDATE Song Set Genre = 'Unknown'   WHERE Genre = old.GenreName;   END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGATTACHMENTTYPE_DELETE]   BEFORE DELETE ON [SongAttachmentType]   FOR EACH ROW   BEGIN   UPDATE SongAttachment SET SongAttachmentTypeID = -1   WHERE SongAttachmentTypeID = old.SongAttachmentTypeID;   END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGATTACHMENTFORMAT_DELETE] BEFORE DELETE ON [SongAttachmentFormat] FOR EACH ROW BEGIN UPDATE SongAttachment SET SongAttachmentFormatID = -1 WHERE SongAttachmentFormatID = old.SongAttachmentFormatID; END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_TIMINGS_DELETE] BEFORE DELETE ON [Timings] FOR EACH ROW BEGIN UPDATE Song Set Timing = '4/4' WHERE Timing = old.TimingName; END";
                                                    spdCmd.ExecuteNonQuery();

                                                    // Deleting a group, or a member in the next trigger,
                                                    // removes the matching GroupMembers rows, so no
                                                    // membership row points at a deleted group or
                                                    // member.
                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_MEMBERGROUPS_DELETE] BEFORE DELETE ON [MemberGroups] FOR EACH ROW BEGIN DELETE FROM GroupMembers WHERE mr_group_id = old.mr_group_id; END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_MEMBER_DELETE]   BEFORE DELETE ON [Member]   FOR EACH ROW   BEGIN   DELETE FROM GroupMembers WHERE mr_id = old.mr_id;   END";
                                                    spdCmd.ExecuteNonQuery();

                                                    // Deleting a state sets mr_state_cd on the members
                                                    // that used it to an empty string, not NULL.
                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_STATES_DELETE]  BEFORE DELETE ON [States]  FOR EACH ROW  BEGIN  UPDATE Member Set mr_state_cd = '' WHERE mr_state_cd = old.StateID;  END";
                                                    spdCmd.ExecuteNonQuery();


                                                    // Seed rows are added only after SongAttribute and
                                                    // QuickMessages exist, and before the version stamp.
                                                    AddDefaultSongAttributes();

                                                    //Quick Messages
                                                    AddQuickMessage(new QuickMessage(-1, 0, "Type your message here."), false);
                                                    // Together with the call above, nine placeholder
                                                    // messages are added, numbered 0 to 3 and 5 to 9.
                                                    // Each passes -1 as the first argument and false as
                                                    // the flag.
                                                    AddQuickMessage(new QuickMessage(-1, 1, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 2, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 3, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 5, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 6, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 7, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 8, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 9, "Type your message here."), false);


                                                    // Reached only when every statement above has
                                                    // succeeded. An earlier exception jumps to the catch
                                                    // without stamping the version.
                                                    UpdateConfigItem("DB_Version", CurrentDbVersion.ToString());
                                                    spdTrans.Commit();




                                                }
                                                catch (Exception ex)
                                                {
                                                    // Rollback undoes the statements run on dbConn in
                                                    // this transaction, including the table and trigger
                                                    // changes, since SQLite schema changes are
                                                    // transactional. The original message is logged,
                                                    // then wrapped so callers see one upgrade error with
                                                    // the cause as InnerException.
                                                    spdTrans.Rollback();
                                                    Logger.WriteToLog(ex.Message);
                                                    throw new Exception("An error occurred upgrading the liveChord database.", ex);
                                                }
                                            }
                                            else if (strDBVer == "2.2")
                                            {

                                                // The 2.2 upgrade: EmailSettings columns,
                                                // QuickMessages, descriptive columns on Song and
                                                // SongAlternate, the attribute tables, a rebuilt
                                                // Displays table and the delete triggers. It ends
                                                // with the same seeding and stamp as the 2.1 branch.
                                                SQLiteTransaction spdTrans = dbConn.BeginTransaction();
                                                try {

                                                    SQLiteCommand spdCmd = new SQLiteCommand(dbConn);

                                                    // The same EmailSettings columns as in the 2.1
                                                    // branch.
                                                    spdCmd.CommandText = "ALTER TABLE [EmailSettings] Add Column [SMTP_SSL] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [StrAtt2] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [StrAtt3] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [StrAtt4] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [StrAtt5] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt1] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt2] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt3] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt4] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [BoolAtt5] BOOLEAN; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt1] INTEGER; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt2] INTEGER; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt3] INTEGER; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt4] INTEGER; " +
                                                        "ALTER TABLE [EmailSettings] Add Column [IntAtt5] INTEGER;";
                                                    spdCmd.ExecuteNonQuery();

                                                    // QuickMessages is created here too, so the seeding
                                                    // below has its table.
                                                    spdCmd.CommandText = "CREATE TABLE [QuickMessages] ([MessageID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, [MessageNumber] INTEGER UNIQUE NOT NULL, [Message] NVARCHAR(140))";
                                                    spdCmd.ExecuteNonQuery();

                                                    // Only Artist, Album, Track and Year are added to
                                                    // Song and SongAlternate here; the generic attribute
                                                    // columns of the 2.1 branch are not part of this
                                                    // block.
                                                    spdCmd.CommandText = "ALTER TABLE [Song] Add Column [Artist] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [Album] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [Track] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [Year] VARCHAR(256) NULL; ";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "ALTER TABLE [SongAlternate] Add Column [Artist] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [SongAlternate] Add Column [Album] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [SongAlternate] Add Column [Track] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [SongAlternate] Add Column [Year] VARCHAR(256) NULL; ";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TABLE [SongAttribute] ( [SongAttributeID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [SongAttributeName] NVARCHAR(32)  UNIQUE NOT NULL, [SongAttributeComments] NVARCHAR(1024)  NULL)";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TABLE [SongAttributes] ( [SongID] INTEGER NOT NULL, [SongAttributeID] INTEGER NOT NULL)";
                                                    spdCmd.ExecuteNonQuery();

                                                    // Dropping Displays discards its existing rows and,
                                                    // in SQLite, any triggers on it. That is why
                                                    // ON_TBL_DISPLAYS_DELETE is created again after the
                                                    // new table.
                                                    spdCmd.CommandText = "DROP TABLE [Displays];";
                                                    spdCmd.ExecuteNonQuery();

                                                    // The new Displays definition is identical to the
                                                    // one created in the 2.1 branch.
                                                    spdCmd.CommandText = "CREATE TABLE [Displays] ( [DisplayID] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL, [DisplayName] NVARCHAR(64)  UNIQUE NOT NULL, [DisplayFriendlyName] NVARCHAR(16)  NOT NULL, [PrimaryDisplay] BOOLEAN  NULL, [ShowChords] BOOLEAN  NULL, [ImageIndex] INTEGER  NULL, [ShowMetronome] BOOLEAN  NULL, [ShowStatusBar] BOOLEAN  NULL, [ShowSetList] BOOLEAN NULL, [Visible] BOOLEAN NULL, [Bool1] BOOLEAN  NULL, [Bool2] BOOLEAN  NULL, [Bool3] BOOLEAN  NULL, [Bool4] BOOLEAN  NULL, [Bool5] BOOLEAN  NULL, [Int1] INTEGER  NULL, [Int2] INTEGER  NULL, [Int3] INTEGER  NULL, [Int4] INTEGER  NULL, [Int5] INTEGER  NULL, [Str1] NVARCHAR(32)  NULL, [Str2] NVARCHAR(32)  NULL, [Str3] NVARCHAR(32)  NULL, [Str4] NVARCHAR(32)  NULL, [Str5] NVARCHAR(32)  NULL)";
                                                    spdCmd.ExecuteNonQuery();

                                                    // The triggers from here on match the 2.1 branch
                                                    // statement for statement.
                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_DISPLAYS_DELETE]   BEFORE DELETE ON [Displays]   FOR EACH ROW   BEGIN   DELETE FROM SongAlternate WHERE DisplayID = old.DisplayID;   END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGATTRIBUTE_DELETE] " + Environment.NewLine +
                                                        "BEFORE DELETE ON [SongAttribute] " + Environment.NewLine +
                                                        "FOR EACH ROW " + Environment.NewLine +
                                                        "BEGIN " + Environment.NewLine +
                                                        "DELETE FROM SongAttributes WHERE " + Environment.NewLine +
                                                        "SongAttributes.SongAttributeID = old.SongAttributeID; " + Environment.NewLine +
                                                        "END ";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONG_DELETE] BEFORE DELETE ON [Song] FOR EACH ROW  BEGIN  DELETE FROM SongAttributes where SongAttributes.SongID = old.SongID;  DELETE FROM SongAttachment where SongAttachment.SongAttachmentSongID = old.SongID;  DELETE FROM SongAlternate where SongAlternate.SongID = old.SongID;  DELETE FROM SongSetSongs where SongSetSongs.SongSetSongID = old.SongID;  DELETE FROM SongSetAlternateSongs where SongSetAlternateSongs.SongSetAlternateSongID = old.SongID; END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGSETS_DELETE]  BEFORE DELETE ON [SongSets]  FOR EACH ROW  BEGIN  DELETE FROM SongSetSongs WHERE SongSetSongs.SongSetID = old.SongSetID;  END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_AGENDATHEME_DELETE] BEFORE DELETE ON [AgendaTheme] FOR EACH ROW BEGIN UPDATE SongSets Set SongSetTheme = 'Unknown' WHERE SongSetTheme = old.AgendaThemeName; END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_GENRE_DELETE]   BEFORE DELETE ON [Genre]   FOR EACH ROW   BEGIN   UPDATE Song Set Genre = 'Unknown'   WHERE Genre = old.GenreName;   END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGATTACHMENTTYPE_DELETE]   BEFORE DELETE ON [SongAttachmentType]   FOR EACH ROW   BEGIN   UPDATE SongAttachment SET SongAttachmentTypeID = -1   WHERE SongAttachmentTypeID = old.SongAttachmentTypeID;   END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGATTACHMENTFORMAT_DELETE] BEFORE DELETE ON [SongAttachmentFormat] FOR EACH ROW BEGIN UPDATE SongAttachment SET SongAttachmentFormatID = -1 WHERE SongAttachmentFormatID = old.SongAttachmentFormatID; END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_TIMINGS_DELETE] BEFORE DELETE ON [Timings] FOR EACH ROW BEGIN UPDATE Song Set Timing = '4/4' WHERE Timing = old.TimingName; END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_MEMBERGROUPS_DELETE] BEFORE DELETE ON [MemberGroups] FOR EACH ROW BEGIN DELETE FROM GroupMembers WHERE mr_group_id = old.mr_group_id; END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_MEMBER_DELETE]   BEFORE DELETE ON [Member]   FOR EACH ROW   BEGIN   DELETE FROM GroupMembers WHERE mr_id = old.mr_id;   END";
                                                    spdCmd.ExecuteNonQuery();

                                                    spdCmd.CommandText = "CREATE TRIGGER [ON_TBL_STATES_DELETE]  BEFORE DELETE ON [States]  FOR EACH ROW  BEGIN  UPDATE Member Set mr_state_cd = '' WHERE mr_state_cd = old.StateID;  END";
                                                    spdCmd.ExecuteNonQuery();


                                                    // The same seeding as in the 2.1 branch, again after
                                                    // the tables it needs have been created.
                                                    AddDefaultSongAttributes();

                                                    //Quick Messages
                                                    AddQuickMessage(new QuickMessage(-1, 0, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 1, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 2, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 3, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 5, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 6, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 7, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 8, "Type your message here."), false);
                                                    AddQuickMessage(new QuickMessage(-1, 9, "Type your message here."), false);


                                                    // As in the 2.1 branch, the version is stamped just
                                                    // before Commit, so a failure above leaves this step
                                                    // undone.
                                                    UpdateConfigItem("DB_Version", CurrentDbVersion.ToString());
                                                    spdTrans.Commit();

                                                }
                                                catch (Exception ex)
                                                {
                                                    spdTrans.Rollback();
                                                    Logger.WriteToLog(ex.Message);
                                                    throw new Exception("An error occurred upgrading the liveChord database.", ex);
                                                }

                                            }
                                            else if (strDBVer == "2.3")
                                            {

                                                // The 2.3 upgrade needs only the four descriptive
                                                // Song columns, then the version stamp, in its own
                                                // transaction.
                                                SQLiteTransaction spdTrans = dbConn.BeginTransaction();
                                                try
                                                {
                                                    SQLiteCommand spdCmd = new SQLiteCommand(dbConn);

                                                    spdCmd.CommandText = "ALTER TABLE [Song] Add Column [Artist] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [Album] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [Track] VARCHAR(256) NULL; " +
                                                        "ALTER TABLE [Song] Add Column [Year] VARCHAR(256) NULL;";
                                                    spdCmd.ExecuteNonQuery();

                                                    UpdateConfigItem("DB_Version", CurrentDbVersion.ToString());
                                                    spdTrans.Commit();



                                                }
                                                catch (Exception ex)
                                                {
                                                    // The same rollback, log and wrap as in the other
                                                    // upgrade branches.
                                                    spdTrans.Rollback();
                                                    Logger.WriteToLog(ex.Message);
                                                    throw new Exception("An error occurred upgrading the liveChord database.", ex);
                                                }

                                         


                                            }

                                        }//Different db version
                                    }//Config Item DB Ver
                                }//Has Results
                            }//Query ok
                        }//Null results
                    }//Existing DB
                }//File exists
                else
                {
                    // Reached when the file is still missing after the create step.
                    throw new Exception("Unable to access the liveChord data file.");
                }
            }//DB Path not null
            else
            {
                // Reached when Common.DBPath is null or empty; nothing is created or opened.
                throw new Exception("Application data has not been configured.");
            }
        }
        #endregion
    }
}
