/*
 * Builds a new SQLite database file for songs, set lists, displays, members and settings, and
 * offers Close to shut the instance's connection. CreateSQLiteDB removes any file at the given
 * path and creates an empty one. It opens the file, using the class-level PASSWORD when set, and
 * runs a fixed sequence of CREATE TABLE, CREATE TRIGGER and CREATE VIEW statements through one
 * reused command. The tables declare no foreign keys, so BEFORE DELETE triggers keep related rows
 * consistent by deleting dependents or resetting references to a fallback value. A failure during
 * the build deletes the partial file and rethrows.
 */
#region Imposta NameSpaces
using System;

using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.IO;

using System.Data.SQLite;
using alraFen.liveChord.liveLib.Classes;
#endregion

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {
        #region Imposta oggetti privati

        #endregion
        #region Advanced Functions
        /// <summary>
        /// Closes and then disposes the instance connection field, not the local connection that
        /// CreateSQLiteDB opens, so call it only when the object is done with the database.
        /// </summary>
        public void Close()
        {
            dbConn.Close();
            dbConn.Dispose();
        }
        /// <summary>
        /// Static, so it uses no instance connection; returns false for a null or empty path, when
        /// no file exists after creation, or when the connection does not reach the Open state, and
        /// throws after deleting the file if any statement fails.
        /// </summary>
        public static bool CreateSQLiteDB(string dbPath)
        {
            // Stays false on every path except the one that runs the whole schema, so callers can
            // tell a skipped build from a finished one.
            bool retVal = false;
            // A null or empty path skips all work, touches no file and yields false.
            if (!string.IsNullOrEmpty(dbPath))
            {
                //Delete Existing File
                try
                {
                    // Clears any existing database so the CREATE statements never meet tables that
                    // already exist; File.Delete does nothing for a missing file, and the empty
                    // catch lets a failed delete fall through to CreateFile.
                    File.Delete(dbPath);
                }
                catch { }
                //Create Database File
                SQLiteConnection.CreateFile(dbPath);

                // Guards against CreateFile leaving nothing behind; in that case the method
                // returns false without throwing.
                if (File.Exists(dbPath))
                {
                    // Everything from opening the connection to the last statement sits inside
                    // this try, so a failure anywhere in between reaches the cleanup below.
                    try
                    {
                        //Connect to Database
                        SQLiteConnectionStringBuilder cns = new SQLiteConnectionStringBuilder();
                        cns.DataSource = dbPath;
                        // The password is set only when PASSWORD is non-empty; when it is set,
                        // later connections to this file must supply the same password.
                        if (!string.IsNullOrEmpty(PASSWORD))
                        {
                            cns.Password = PASSWORD;
                        }
                        // This local connection belongs to this method alone and is separate from
                        // the instance field that Close shuts.
                        SQLiteConnection dbConn = new SQLiteConnection(cns.ToString());
                        dbConn.Open();
                        // If the connection is not open, no statement runs and retVal stays false,
                        // while the empty file created above remains on disk.
                        if (dbConn.State == ConnectionState.Open)
                        {
                            // One command object is reused: each step replaces CommandText and
                            // runs it. No transaction encloses the statements, so a failure
                            // partway leaves earlier tables in the file, which is why the catch
                            // deletes the whole file.
                            SQLiteCommand dbCmd = new SQLiteCommand(dbConn);

                            //Create Tables
                            #region Configurations and Global Information
                              //Create Config Table
                              dbCmd.CommandText = "CREATE TABLE [Config] ([ConfigID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, [ConfigName] nvarchar(128)  NULL, [ConfigValue] NVARCHAR(512) NULL)";
                              // ConfigName carries no unique constraint, so the table itself
                              // accepts several rows with the same name.
                              dbCmd.ExecuteNonQuery();

                              //Create Displays Table
                              dbCmd.CommandText = "CREATE TABLE [Displays] ( [DisplayID] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL, [DisplayName] NVARCHAR(64)  UNIQUE NOT NULL, [DisplayFriendlyName] NVARCHAR(16)  NOT NULL, [PrimaryDisplay] BOOLEAN  NULL, [ShowChords] BOOLEAN  NULL, [ImageIndex] INTEGER  NULL, [ShowMetronome] BOOLEAN  NULL, [ShowStatusBar] BOOLEAN  NULL, [ShowSetList] BOOLEAN NULL, [Visible] BOOLEAN NULL, [Bool1] BOOLEAN  NULL, [Bool2] BOOLEAN  NULL, [Bool3] BOOLEAN  NULL, [Bool4] BOOLEAN  NULL, [Bool5] BOOLEAN  NULL, [Int1] INTEGER  NULL, [Int2] INTEGER  NULL, [Int3] INTEGER  NULL, [Int4] INTEGER  NULL, [Int5] INTEGER  NULL, [Str1] NVARCHAR(32)  NULL, [Str2] NVARCHAR(32)  NULL, [Str3] NVARCHAR(32)  NULL, [Str4] NVARCHAR(32)  NULL, [Str5] NVARCHAR(32)  NULL)";
                              // DisplayName is UNIQUE, so inserting a second display with an
                              // existing name fails; rows deleted here also remove their
                              // SongAlternate rows through ON_TBL_DISPLAYS_DELETE.
                              dbCmd.ExecuteNonQuery();

                              //Create Genres Table
                              dbCmd.CommandText = "CREATE TABLE [Genre] ([GenreID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, [GenreName] NVARCHAR(64) NOT NULL, [GenreDesc] NVARCHAR(1024) NULL)";
                              // Genre rows are referred to by name, not ID: Song.Genre holds the
                              // name text, and ON_TBL_GENRE_DELETE matches on it.
                              dbCmd.ExecuteNonQuery();

                              //Create AgendaThemes Table
                              dbCmd.CommandText = "CREATE TABLE [AgendaTheme] ([AgendaThemeID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, [AgendaThemeName] NVARCHAR(64) NOT NULL, [AgendaThemeDesc] NVARCHAR(1024) NULL)";
                              // SongSets.SongSetTheme stores an AgendaThemeName as text, which
                              // ON_TBL_AGENDATHEME_DELETE matches when a theme is removed.
                              dbCmd.ExecuteNonQuery();

                              //Create Timings Table
                              dbCmd.CommandText = "CREATE TABLE [Timings] ([TimingID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, [TimingName] NVARCHAR(32) UNIQUE NOT NULL, [TimingDesc] NVARCHAR(1024) NULL)";
                              // TimingName is UNIQUE; Song.Timing stores the timing text, and
                              // deleting a Timings row resets matching songs to '4/4'.
                              dbCmd.ExecuteNonQuery();
                              
                              //Create KeyWords Table
                              dbCmd.CommandText = "CREATE TABLE [KeyWords] ([KeyWordID] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL, [KeyWordName] NVARCHAR(128) UNIQUE NOT NULL, [KeyWordStartValue] NVARCHAR(128)  NULL, [KeyWordEndValue] NVARCHAR(128) NULL)";
                              // KeyWordName is UNIQUE, so each keyword name can be stored once,
                              // with optional start and end values.
                              dbCmd.ExecuteNonQuery();

                              //Create QuickMessages Table
                              dbCmd.CommandText = "CREATE TABLE [QuickMessages] ([MessageID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, [MessageNumber] INTEGER UNIQUE NOT NULL, [Message] NVARCHAR(140))";
                              // MessageNumber is UNIQUE, so each number maps to at most one
                              // message.
                              dbCmd.ExecuteNonQuery();
                              #endregion

                            #region Songs
                              //Create Song Table
                              dbCmd.CommandText = "CREATE TABLE [Song] ([SongID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [Title] VARCHAR(128)  NOT NULL, [SongKey] VARCHAR(10)  NULL, [Tempo] INTEGER  NULL, [ShowMetronome] BOOLEAN  NULL, [Timing] VARCHAR(10)  NULL, [Category] VARCHAR(128)  NULL, [LyricSize] INTEGER  NULL, [ChordSize] INTEGER  NULL, [SegmentTitleSize] INTEGER  NULL, [CenterAlign] BOOLEAN  NULL, [SongText] TEXT  NULL, [Genre] TEXT  NULL, [Copyright] NVARCHAR(1024)  NULL, [Copyright2] NVARCHAR(1024)  NULL, [Copyright3] NVARCHAR(1024)  NULL, [Comments] NVARCHAR(1024) NULL, [Artist] VARCHAR(256) NULL, [Album] VARCHAR(256) NULL, [Track] VARCHAR(256) NULL, [Year] VARCHAR(256) NULL, [StrAtt1] VARCHAR(256) NULL, [StrAtt2] VARCHAR(256) NULL, [StrAtt3] VARCHAR(256) NULL, [StrAtt4] VARCHAR(256) NULL, [StrAtt5] VARCHAR(256) NULL, [BoolAtt1] BOOLEAN, [BoolAtt2] BOOLEAN, [BoolAtt3] BOOLEAN, [BoolAtt4] BOOLEAN, [BoolAtt5] BOOLEAN, [IntAtt1] INTEGER, [IntAtt2] INTEGER, [IntAtt3] INTEGER, [IntAtt4] INTEGER, [IntAtt5] INTEGER)";
                              // Song must exist before a trigger attached to it can be created, so
                              // this statement has to stay ahead of ON_TBL_SONG_DELETE.
                              dbCmd.ExecuteNonQuery();

                              //Create Song Delete Trigger
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONG_DELETE] BEFORE DELETE ON [Song] FOR EACH ROW " +
                                  " BEGIN " +
                                      " DELETE FROM SongAttributes where SongAttributes.SongID = old.SongID; " +
                                      " DELETE FROM SongAttachment where SongAttachment.SongAttachmentSongID = old.SongID; " +
                                      " DELETE FROM SongAlternate where SongAlternate.SongID = old.SongID; " +
                                      " DELETE FROM SongSetSongs where SongSetSongs.SongSetSongID = old.SongID; " +
                                      " DELETE FROM SongSetAlternateSongs where SongSetAlternateSongs.SongSetAlternateSongID = old.SongID; " +
                                      "END";
                              // Before a song row is removed, the trigger deletes its rows in five
                              // dependent tables; for example, deleting SongID 7 also deletes
                              // every SongSetSongs row whose SongSetSongID is 7, so the song drops
                              // out of all set lists.
                              dbCmd.ExecuteNonQuery();

                              //Create SongAttributes Table
                              dbCmd.CommandText = "CREATE TABLE [SongAttribute] ( [SongAttributeID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [SongAttributeName] NVARCHAR(32)  UNIQUE NOT NULL, [SongAttributeComments] NVARCHAR(1024)  NULL)";
                              dbCmd.ExecuteNonQuery();

                              //Create SongAttributes Related Table
                              dbCmd.CommandText = "CREATE TABLE [SongAttributes] ( [SongID] INTEGER NOT NULL, [SongAttributeID] INTEGER NOT NULL)";
                              // A link table between Song and SongAttribute with no key or
                              // uniqueness, so the same pair can be stored twice; its rows are
                              // cleared by both the song and the attribute delete triggers.
                              dbCmd.ExecuteNonQuery();

                              //Create SongAlternates Table
                              dbCmd.CommandText = "CREATE TABLE [SongAlternate] ([SongAlternateID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, [SongID] INTEGER NOT NULL, [DisplayID] VARCHAR(32) NOT NULL, [SongKey] VARCHAR(10) NULL, [LyricSize] INTEGER NULL, [ChordSize] INTEGER NULL, [SegmentTitleSize] INTEGER  NULL, [CenterAlign] BOOLEAN NULL, [SongText] TEXT NULL, [Comments] NVARCHAR(1024) NULL, [StrAtt1] VARCHAR(256) NULL, [StrAtt2] VARCHAR(256) NULL, [StrAtt3] VARCHAR(256) NULL, [StrAtt4] VARCHAR(256) NULL, [StrAtt5] VARCHAR(256) NULL, [BoolAtt1] BOOLEAN, [BoolAtt2] BOOLEAN, [BoolAtt3] BOOLEAN, [BoolAtt4] BOOLEAN, [BoolAtt5] BOOLEAN, [IntAtt1] INTEGER, [IntAtt2] INTEGER, [IntAtt3] INTEGER, [IntAtt4] INTEGER, [IntAtt5] INTEGER)";
                              // Holds per-display variants of a song; rows go when their song is
                              // deleted and when their display is deleted.
                              dbCmd.ExecuteNonQuery();

                              //Create Song Attachment Table
                              dbCmd.CommandText = "CREATE TABLE [SongAttachment] ( [SongAttachmentID] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL, [SongAttachmentSongID] INTEGER  NULL, [SongAttachmentName] VARCHAR(128)  NULL, [SongAttachmentFileName] VARCHAR(255)  NULL, [SongAttachmentTypeID] INTEGER  NULL, [SongAttachmentFormatID] INTEGER  NULL, [SongAttachmentDefault] BOOLEAN  NULL, [SongAttachmentStartVolume] INTEGER  NULL, [SongAttachmentMuted] BOOLEAN DEFAULT 'false' NULL)";
                              // The type and format IDs point at the two tables created next;
                              // deleting a type or format sets these columns to -1 instead of
                              // removing the attachment. SongAttachmentMuted defaults to the text
                              // 'false'.
                              dbCmd.ExecuteNonQuery();

                              //Create SongAttachmentFormat Table
                              dbCmd.CommandText = "CREATE TABLE [SongAttachmentFormat] ([SongAttachmentFormatID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[SongAttachmentFormatName] VARCHAR(128)  NULL,[SongAttachmentFormatAbbrv] NVARCHAR(10)  NULL,[SongAttachmentFormatImage] VARCHAR(255)  NULL)";
                              dbCmd.ExecuteNonQuery();

                              //Create SongAttachmentType Table
                              dbCmd.CommandText = "CREATE TABLE [SongAttachmentType] ( [SongAttachmentTypeID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, [SongAttachmentTypeName] VARCHAR(128) NULL, [SongAttachmentTypeDesc] NVARCHAR(1024) NULL, [SongAttachmentTypeImage] VARCHAR(255) NULL)";
                              dbCmd.ExecuteNonQuery();
                              #endregion
                            
                            #region SongSets
                              //Create SongSets Table
                              dbCmd.CommandText = "CREATE TABLE [SongSets] ([SongSetID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[SongSetDate] DATE  NULL,[SongSetTitle] VARCHAR(128)  NULL,[SongSetTheme] VARCHAR(128)  NULL,[SongSetComments] TEXT  NULL)";
                              // SongSetTheme holds a theme name as text and is rewritten to
                              // 'Unknown' when that AgendaTheme row is deleted.
                              dbCmd.ExecuteNonQuery();

                              //Create SongSetSongs Table
                              dbCmd.CommandText = "CREATE TABLE [SongSetSongs] ([Object_ID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[SongSetID] INTEGER  NULL,[SongSetSongID] INTEGER  NULL,[SongSetSongKey] VARCHAR(10)  NULL,[SongSetSongTempo] INTEGER  NULL,[SongSetSongLyricSize] INTEGER  NULL,[SongSetSongChordSize] INTEGER  NULL,[SongSetSongSegmentTitleSize] INTEGER  NULL,[SongSetSongShowMetronome] BOOLEAN  NULL,[SongSetSongTiming] VARCHAR(10)  NULL,[SongSetSongOrder] INTEGER  NULL,[SongSetSongDefault] BOOLEAN NULL,[SongSetSongNotes] NVARCHAR(1024) NULL)";
                              // Each row places one song in one set with per-set overrides such as
                              // key, tempo, sizes and SongSetSongOrder; Object_ID is its own key,
                              // so the same song can appear in a set more than once.
                              dbCmd.ExecuteNonQuery();

                              //Create SongSetAlternateSongs Table
                              dbCmd.CommandText = "CREATE TABLE [SongSetAlternateSongs] ([Object_ID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[SongSetID] INTEGER NOT NULL,[SongSetAlternateSongID] INTEGER NOT NULL,[SongSetSongKey] VARCHAR(10) NULL,[SongSetSongTempo] INTEGER  NULL,[SongSetSongLyricSize] INTEGER  NULL,[SongSetSongChordSize] INTEGER  NULL,[SongSetSongSegmentTitleSize] INTEGER  NULL,[SongSetSongShowMetronome] BOOLEAN  NULL,[SongSetSongTiming] VARCHAR(10)  NULL,[SongSetSongOrder] INTEGER  NULL,[SongSetSongDefault] BOOLEAN NULL,[SongSetSongNotes] NVARCHAR(1024) NULL)";
                              // Same column layout as SongSetSongs, but SongSetID and
                              // SongSetAlternateSongID are NOT NULL, and rows are removed when
                              // their song is deleted.
                              dbCmd.ExecuteNonQuery();

                              //Create vSongSetSongs VIEW
                              dbCmd.CommandText = "CREATE VIEW [vSongSetSongs] AS select sss.*, s.Title AS SongTitle, s.SongText AS SongText, s.SongKey AS SongKey, s.Copyright AS Copyright, s.Copyright2 AS Copyright2, s.Copyright3 AS Copyright3, s.Comments AS Comments from SongSetSongs sss inner join song s on s.SongID = sss.SongSetSongID";
                              // Returns every SongSetSongs column plus song details under aliases
                              // such as SongTitle; the inner join leaves out set entries whose
                              // song row no longer exists.
                              dbCmd.ExecuteNonQuery();

                              //Create vSongSetAlternateSongs VIEW
                              dbCmd.CommandText = "CREATE VIEW [vSongSetAlternateSongs] AS select ssas.*, s.Title AS SongTitle, s.SongText AS SongText, s.SongKey AS SongKey, s.Copyright AS Copyright, s.Copyright2 AS Copyright2, s.Copyright3 AS Copyright3, s.Comments AS Comments from SongSetAlternateSongs ssas inner join song s on s.SongID = ssas.SongSetAlternateSongID";
                              // Mirrors vSongSetSongs for alternate songs, joining on
                              // SongSetAlternateSongID, with the same exclusion of rows lacking a
                              // song.
                              dbCmd.ExecuteNonQuery();
                            #endregion

                            #region Member Management
                              //Create EmailSettings Table
                              dbCmd.CommandText = "CREATE TABLE [EmailSettings] ([SMTP_Account_ID] INTEGER NOT NULL PRIMARY KEY, [SMTP_Host] VARCHAR(128) NOT NULL, [SMTP_Port] INTEGER, [SMTP_UID] VARCHAR(32), [SMTP_PWD] VARCHAR(32), [SMTP_FROM] VARCHAR(256), [SMTP_DISPLAY_NAME] VARCHAR(256), [SMTP_SSL] BOOLEAN, [StrAtt2] VARCHAR(256) NULL, [StrAtt3] VARCHAR(256) NULL, [StrAtt4] VARCHAR(256) NULL, [StrAtt5] VARCHAR(256) NULL, [BoolAtt1] BOOLEAN, [BoolAtt2] BOOLEAN, [BoolAtt3] BOOLEAN, [BoolAtt4] BOOLEAN, [BoolAtt5] BOOLEAN, [IntAtt1] INTEGER, [IntAtt2] INTEGER, [IntAtt3] INTEGER, [IntAtt4] INTEGER, [IntAtt5] INTEGER)";
                              // Rows are keyed by SMTP_Account_ID and must have SMTP_Host; the
                              // other settings columns accept NULL.
                              dbCmd.ExecuteNonQuery();

                              //Create Member Table
                              dbCmd.CommandText = "CREATE TABLE [Member] ([mr_id] INTEGER NOT NULL PRIMARY KEY, [mr_email_address] VARCHAR(256) NOT NULL, [mr_last_name] VARCHAR(128) NOT NULL, [mr_first_name] VARCHAR(128) NOT NULL, [mr_address1] VARCHAR(128), [mr_address2] VARCHAR(128), [mr_address3] VARCHAR(128), [mr_city] VARCHAR(128), [mr_state_cd] CHAR(4), [mr_postal_cd] VARCHAR(32), [mr_country_cd] CHAR(6), [mr_phone_1] VARCHAR(64), [mr_phone_2] VARCHAR(64), [mr_birthday] DATE, [mr_comments] TEXT, [mr_include_chords] BOOLEAN)";
                              // E-mail address, last name and first name are required; mr_state_cd
                              // holds a code that ON_TBL_STATES_DELETE blanks when its state is
                              // removed.
                              dbCmd.ExecuteNonQuery();

                              //Create MemberGroup Table
                              dbCmd.CommandText = "CREATE TABLE [MemberGroups] ([mr_group_id] INTEGER NOT NULL PRIMARY KEY, [mr_group_name] VARCHAR(128) NOT NULL, [mr_group_desc] TEXT)";
                              dbCmd.ExecuteNonQuery();

                              //Create GroupMember Table
                              dbCmd.CommandText = "CREATE TABLE [GroupMembers] ([mr_group_id] INTEGER NOT NULL, [mr_id] INTEGER NOT NULL, PRIMARY KEY ([mr_group_id], [mr_id]))";
                              // The composite primary key lets each member belong to a given group
                              // only once; inserting the same (mr_group_id, mr_id) pair again
                              // fails.
                              dbCmd.ExecuteNonQuery();

                              //Create State Table
                              dbCmd.CommandText = "CREATE TABLE [States] ([StateID] VARCHAR(4)  UNIQUE NOT NULL PRIMARY KEY, [StateName] VARCHAR(128) NULL)";
                              // StateID is the text key that Member.mr_state_cd is matched
                              // against.
                              dbCmd.ExecuteNonQuery();

                              //Create Triggers
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGSETS_DELETE]  BEFORE DELETE ON [SongSets]  FOR EACH ROW  BEGIN  DELETE FROM SongSetSongs WHERE SongSetSongs.SongSetID = old.SongSetID;  END";
                              // Triggers come after the tables they are attached to; deleting a
                              // set first removes its SongSetSongs rows.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_AGENDATHEME_DELETE] BEFORE DELETE ON [AgendaTheme] FOR EACH ROW BEGIN UPDATE SongSets Set SongSetTheme = 'Unknown' WHERE SongSetTheme = old.AgendaThemeName; END";
                              // Example: deleting the theme named 'Advent' changes every set whose
                              // SongSetTheme is 'Advent' to 'Unknown'; the sets themselves are
                              // kept.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_GENRE_DELETE]   BEFORE DELETE ON [Genre]   FOR EACH ROW   BEGIN   UPDATE Song Set Genre = 'Unknown'   WHERE Genre = old.GenreName;   END";
                              // The match is on the exact GenreName text, so only songs whose
                              // Genre equals the deleted name become 'Unknown'.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGATTACHMENTTYPE_DELETE]   BEFORE DELETE ON [SongAttachmentType]   FOR EACH ROW   BEGIN   UPDATE SongAttachment SET SongAttachmentTypeID = -1   WHERE SongAttachmentTypeID = old.SongAttachmentTypeID;   END";
                              // Attachments of the deleted type are kept and marked with -1 in
                              // SongAttachmentTypeID.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGATTACHMENTFORMAT_DELETE] BEFORE DELETE ON [SongAttachmentFormat] FOR EACH ROW BEGIN UPDATE SongAttachment SET SongAttachmentFormatID = -1 WHERE SongAttachmentFormatID = old.SongAttachmentFormatID; END";
                              // Attachments of the deleted format are kept and marked with -1 in
                              // SongAttachmentFormatID.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_TIMINGS_DELETE] BEFORE DELETE ON [Timings] FOR EACH ROW BEGIN UPDATE Song Set Timing = '4/4' WHERE Timing = old.TimingName; END";
                              // '4/4' is written as the fallback whether or not a Timings row with
                              // that name exists.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_MEMBERGROUPS_DELETE] BEFORE DELETE ON [MemberGroups] FOR EACH ROW BEGIN DELETE FROM GroupMembers WHERE mr_group_id = old.mr_group_id; END";
                              // Deleting a group removes its membership rows but leaves the
                              // members themselves.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_MEMBER_DELETE]   BEFORE DELETE ON [Member]   FOR EACH ROW   BEGIN   DELETE FROM GroupMembers WHERE mr_id = old.mr_id;   END";
                              // Deleting a member removes that member from every group.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_DISPLAYS_DELETE]   BEFORE DELETE ON [Displays]   FOR EACH ROW   BEGIN   DELETE FROM SongAlternate WHERE DisplayID = old.DisplayID;   END";
                              // Removes every SongAlternate row whose DisplayID equals the deleted
                              // display's ID.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_STATES_DELETE]  BEFORE DELETE ON [States]  FOR EACH ROW  BEGIN  UPDATE Member Set mr_state_cd = '' WHERE mr_state_cd = old.StateID;  END";
                              // Members in the deleted state keep their record and get an empty
                              // state code.
                              dbCmd.ExecuteNonQuery();
                              dbCmd.CommandText = "CREATE TRIGGER [ON_TBL_SONGATTRIBUTE_DELETE] " + Environment.NewLine +
                                                  "BEFORE DELETE ON [SongAttribute] " + Environment.NewLine +
                                                  "FOR EACH ROW " + Environment.NewLine +
                                                  "BEGIN " + Environment.NewLine +
                                                      "DELETE FROM SongAttributes WHERE " + Environment.NewLine +
                                                      "SongAttributes.SongAttributeID = old.SongAttributeID; " + Environment.NewLine +
                                                  "END ";
                              // Deleting an attribute definition removes every link to it in
                              // SongAttributes, leaving the songs unchanged.
                              dbCmd.ExecuteNonQuery();
                            #endregion
                              // Reached only after every statement above has run without error.
                              retVal = true;
                        }
                        // Closes the local connection on both the success path and the not-open
                        // path.
                        dbConn.Close();
                    }
                    catch (Exception ex)
                    {
                        //Delete the Partially Created DB if it exists
                        try
                        {
                            // Removes the partly built file so a later call starts clean; a failed
                            // delete is ignored, and the original error is then rethrown as a new
                            // Exception with the same message and the original as InnerException.
                            File.Delete(dbPath);
                        }
                        catch { }
                        //Throw the Exception
                        throw new Exception(ex.Message, ex);
                    }
                }
            }

            // Returns false or true as set above; nothing is returned when an exception was
            // rethrown.
            return retVal;
        }

        #endregion
    }
}
