/*
 * Manages a SQLite product database whose password is optional. Open can delete and rebuild the
 * file through CreateSQLiteDB, then opens one shared connection and, for a new file, records the
 * schema version through PopulateDefaultData. Every later instance call runs on that connection
 * and shares one transaction field. AddUsage and AddMedia start that transaction, commit only
 * after reading back the id of the row they inserted, and roll back otherwise; the query methods
 * join it when it is set. Outcomes return as AppResult or DB_Result objects with a status and
 * message rather than as exceptions, and GetScales builds its key list in memory without touching
 * a table.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Microsoft.Win32;

namespace alraFen.liveChord.liveLib.Data
{
	/// <summary>
	/// Summary description for ProductData.
	/// </summary>
	public partial class ProductData
	{
		/// <summary>
		/// The schema version Open passes to PopulateDefaultData for a freshly built file. It is
		/// parsed with the invariant culture, so it must stay a dot-decimal number.
		/// </summary>
		private const string CurrentDbVersion                                    = "2.3";

		/// <summary>
		/// Kept after Open; it holds the path and, when one is set, the password used for the
		/// shared connection.
		/// </summary>
		private SQLiteConnectionStringBuilder connBldr                           = null;
		/// <summary>
		/// The one connection every instance method runs on. It is null until Open succeeds, so
		/// Close and the data methods need a prior Open.
		/// </summary>
		private SQLiteConnection dbConn                                          = null;
		private SQLiteCommand dbCommand                                          = null;

		/// <summary>
		/// The pending transaction, or null. StartTransaction replaces it and Commit or Rollback
		/// clear it, so only one can be tracked at a time; query methods attach it to their
		/// commands whenever it is not null.
		/// </summary>
		private SQLiteTransaction transaction                                    = null;

		private string SingleReturn                                              = Environment.NewLine;
		private string DoubleReturn                                              = Environment.NewLine+Environment.NewLine;
		private string TripleReturn                                              = Environment.NewLine+Environment.NewLine+Environment.NewLine;



		/// <summary>
		/// Does no work; the instance cannot be used until Open assigns the connection.
		/// </summary>
		public ProductData()
		{
			
		}

		
		#region General Methods

		/// <summary>
		/// Opens the product database.
		/// </summary>
		/// <param name="dbPath">The full path to the sqlite database file.</param>
		/// <param name="create">Whether to create the database file, replacing any existing one.</param>
		/// <returns></returns>
		public liveChord.liveLib.Classes.AppResult Open(string dbPath, bool create)
		{
			// Every branch below sets Successful and Message explicitly, so the defaults of
			// AppResult are never what the caller sees.
			liveChord.liveLib.Classes.AppResult result              = new liveChord.liveLib.Classes.AppResult();

			// Set only when this call builds a new file, so the version row is written once and
			// only after the connection is open.
			bool populate                                            = false;

			try
			{
				if(!string.IsNullOrEmpty(dbPath))
				{
					// With create true an existing file is deleted first, so the next check finds
					// no file and rebuilds it. With create false the file is left untouched.
					if(File.Exists(dbPath))
					{
						if(create)
						{
							liveChord.liveLib.Classes.Utils.DeleteFile(dbPath);
						}
					}
					if(!File.Exists(dbPath))
					{
						if(create)
						{
							// CreateSQLiteDB throws if building the schema fails; the catch below
							// turns that into an unsuccessful result carrying the exception
							// message.
							populate = CreateSQLiteDB(dbPath);
						}
					}
					// With create false and no file, this test fails and the "does not exist"
					// message is returned, so Open never makes a file unless asked.
					if(File.Exists(dbPath))
					{
						this.connBldr                                    = new SQLiteConnectionStringBuilder();
						
						this.connBldr.DataSource                         = dbPath;
						// Uses the same password rule as CreateSQLiteDB, so a file built with a
						// password can be reopened here.
						if(!string.IsNullOrEmpty(ProductData.PASSWORD))
						{
							this.connBldr.Password                       = ProductData.PASSWORD;
						}
						
						this.dbConn                                      = new SQLiteConnection(this.connBldr.ToString());
						
						this.dbConn.Open();

						// Runs only after the connection opens, because PopulateDefaultData
						// returns early while dbConn is null.
						if(populate)
						{
							// For example, CurrentDbVersion "2.3" parses to 2.3, which is above
							// 2.1, so a DB_Version config item with value "2.3" is added.
							PopulateDefaultData(CurrentDbVersion);
						}

						result.Successful                                = true;
						result.Message                                   = "Successfully opened the product db.";
						// ResultValue carries the path back so the caller can tell which file was
						// opened.
						result.ResultValue                               = dbPath;

					}
					else
					{
						result.Message                                   = "The specified file does not exist.";
						result.Successful                                = false;
					}
				}
				else
				{
					result.Message                                       = "No file path was provided.";
					result.Successful                                    = false;
				}
			}
			catch(Exception ex)
			{
				// Any exception from deleting, creating, opening or populating ends up here. When
				// the failure comes from populating, dbConn is already assigned and open.
				result.Message                                           = ex.Message;
				result.Successful                                        = false;
			}

			return result;
		}

		/// <summary>
		/// Needs a successful Open first, since dbConn is only assigned there. After this call the
		/// instance needs another Open before further use.
		/// </summary>
		public void Close()
		{
			this.dbConn.Close();
			this.dbConn.Dispose();
		}

		/// <summary>
		/// Builds a new database file at dbPath with every table and trigger the class uses, and
		/// returns true only when the whole script ran on an open connection. A null or empty path
		/// returns false without touching disk. A failure part way deletes the half-built file and
		/// throws, so Open never finds a partial schema.
		/// </summary>
		public static bool CreateSQLiteDB(string dbPath)
		{
			bool result                                           = false;

			if(!string.IsNullOrEmpty(dbPath))
			{
				try
				{
					// Errors from this delete, such as a missing file, are ignored so creation
					// goes ahead either way.
					File.Delete(dbPath);
				}
				catch { }
				
				// create a new database file
				SQLiteConnection.CreateFile(dbPath);
				if(File.Exists(dbPath))
				{
					// create the db
					try
					{
						// Uses a local builder and connection, separate from the instance fields,
						// so this static method can run before Open.
						SQLiteConnectionStringBuilder connBldr          = new SQLiteConnectionStringBuilder();
						
						connBldr.DataSource                             = dbPath;
						if(!string.IsNullOrEmpty(ProductData.PASSWORD))
						{
							connBldr.Password                            = ProductData.PASSWORD;
						}
						
						SQLiteConnection dbConn                         = new SQLiteConnection(connBldr.ToString());
						dbConn.Open();

						// If the connection did not reach the Open state, no table is made and
						// result stays false.
						if(dbConn.State == System.Data.ConnectionState.Open)
						{
							SQLiteCommand dbCommand                      = new SQLiteCommand(dbConn);
							
							#region UsageTbl

							// One command object is reused throughout: its text is replaced and
							// executed in turn, and the first failing statement jumps to the catch
							// below.
							dbCommand.CommandText                        = "CREATE TABLE [Usage] "
								+ "([UsageID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, "
								+ "[UsageLicenseID] nvarchar(256) NULL, [UsageDate] DATE NULL)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region MediaTbl

							// MediaData holds the raw bytes that AddMedia binds as a binary
							// parameter, and MediaAttachmentID ties each blob to an attachment.
							dbCommand.CommandText                        = "CREATE TABLE [Media] "
								+ "([MediaID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, "
								+ "[MediaName] nvarchar(256) NULL, "
								+ "[MediaType] nvarchar(16) NULL, "
								+ "[MediaAttachmentID] INTEGER NULL, "
								+ "[MediaData] blob)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region ConfigTbl

							// Config rows are name/value pairs; PopulateDefaultData adds the
							// DB_Version row here.
							dbCommand.CommandText                        = "CREATE TABLE [Config] "
								+ "([ConfigID] INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL, "
								+ "[ConfigName] nvarchar(128)  NULL, "
								+ "[ConfigValue] NVARCHAR(512) NULL)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region Genre

							dbCommand.CommandText                        = "CREATE TABLE [Genre] (" 
								+ "[GenreID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, "
								+ "[GenreName] NVARCHAR(64) NOT NULL, "
								+ "[GenreDesc] NVARCHAR(1024) NULL)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region Timing

							// TimingName is unique because Song.Timing stores the name as text and
							// the Timings delete trigger matches on that name.
							dbCommand.CommandText                        = "CREATE TABLE [Timings] "
								+"([TimingID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, "
								+ "[TimingName] NVARCHAR(32) UNIQUE NOT NULL, "
								+ "[TimingDesc] NVARCHAR(1024) NULL)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region KeyWord 

							dbCommand.CommandText                        = "CREATE TABLE [KeyWords] "
								+ "([KeyWordID] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL, "
								+ "[KeyWordName] NVARCHAR(128) UNIQUE NOT NULL, "
								+ "[KeyWordStartValue] NVARCHAR(128)  NULL, "
								+ "[KeyWordEndValue] NVARCHAR(128) NULL)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region SongTbl

							// Song keeps genre and timing as text values rather than ids, which is
							// why the Genre and Timings delete triggers below match by name.
							dbCommand.CommandText                        = "CREATE TABLE [Song] ("
								+ "[SongID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, "
								+ "[Title] VARCHAR(128)  NOT NULL, "
								+ "[SongKey] VARCHAR(10)  NULL, "
								+ "[Tempo] INTEGER  NULL, "
								+ "[ShowMetronome] BOOLEAN  NULL, "
								+ "[Timing] VARCHAR(10)  NULL, "
								+ "[Category] VARCHAR(128)  NULL, "
								+ "[LyricSize] INTEGER  NULL, "
								+ "[ChordSize] INTEGER  NULL, "
								+ "[SegmentTitleSize] INTEGER  NULL, "
								+ "[CenterAlign] BOOLEAN  NULL, "
								+ "[SongText] TEXT  NULL, "
								+ "[Genre] TEXT  NULL, "
								+ "[Copyright] NVARCHAR(1024)  NULL, "
								+ "[Copyright2] NVARCHAR(1024)  NULL, "
								+ "[Copyright3] NVARCHAR(1024)  NULL, "
								+ "[Comments] NVARCHAR(1024) NULL, "
								+ "[Artist] VARCHAR(256) NULL, "
								+ "[Album] VARCHAR(256) NULL, "
								+ "[Track] VARCHAR(256) NULL, "
								+ "[Year] VARCHAR(256) NULL, "
								+ "[StrAtt1] VARCHAR(256) NULL, "
								+ "[StrAtt2] VARCHAR(256) NULL, "
								+ "[StrAtt3] VARCHAR(256) NULL, "
								+ "[StrAtt4] VARCHAR(256) NULL, "
								+ "[StrAtt5] VARCHAR(256) NULL, "
								+ "[BoolAtt1] BOOLEAN, "
								+ "[BoolAtt2] BOOLEAN, "
								+ "[BoolAtt3] BOOLEAN, "
								+ "[BoolAtt4] BOOLEAN, "
								+ "[BoolAtt5] BOOLEAN, "
								+ "[IntAtt1] INTEGER, "
								+ "[IntAtt2] INTEGER, "
								+ "[IntAtt3] INTEGER, "
								+ "[IntAtt4] INTEGER, "
								+ "[IntAtt5] INTEGER)";

							dbCommand.ExecuteNonQuery();

							// Deleting a song first removes its rows from five dependent tables.
							// SQLite resolves the table names in a trigger body when the trigger
							// fires, so creating it before those tables exist succeeds.
							dbCommand.CommandText                        = "CREATE TRIGGER [ON_TBL_SONG_DELETE] BEFORE DELETE ON [Song] FOR EACH ROW " 
				                                                         + " BEGIN "
										                                 + " DELETE FROM SongAttributes where SongAttributes.SongID = old.SongID; "
										                                 + " DELETE FROM SongAttachment where SongAttachment.SongAttachmentSongID = old.SongID; "
										                                 + " DELETE FROM SongAlternate where SongAlternate.SongID = old.SongID; "
										                                 + " DELETE FROM SongSetSongs where SongSetSongs.SongSetSongID = old.SongID; "
										                                 + " DELETE FROM SongSetAlternateSongs where SongSetAlternateSongs.SongSetAlternateSongID = old.SongID; END";
							
							dbCommand.ExecuteNonQuery();
							
							#endregion

							#region SongSetSongs

							// The set tables the song trigger and RemoveSongFromSongSets clear.
							dbCommand.CommandText                        = "CREATE TABLE [SongSetSongs] ([Object_ID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[SongSetID] INTEGER  NULL,[SongSetSongID] INTEGER  NULL,[SongSetSongKey] VARCHAR(10)  NULL,[SongSetSongTempo] INTEGER  NULL,[SongSetSongLyricSize] INTEGER  NULL,[SongSetSongChordSize] INTEGER  NULL,[SongSetSongSegmentTitleSize] INTEGER  NULL,[SongSetSongShowMetronome] BOOLEAN  NULL,[SongSetSongTiming] VARCHAR(10)  NULL,[SongSetSongOrder] INTEGER  NULL,[SongSetSongDefault] BOOLEAN NULL,[SongSetSongNotes] NVARCHAR(1024) NULL)";

							dbCommand.ExecuteNonQuery();

							// Has the same columns as SongSetSongs, except that the song column is
							// SongSetAlternateSongID and both ids are NOT NULL.
							dbCommand.CommandText                        = "CREATE TABLE [SongSetAlternateSongs] ([Object_ID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT,[SongSetID] INTEGER NOT NULL,[SongSetAlternateSongID] INTEGER NOT NULL,[SongSetSongKey] VARCHAR(10) NULL,[SongSetSongTempo] INTEGER  NULL,[SongSetSongLyricSize] INTEGER  NULL,[SongSetSongChordSize] INTEGER  NULL,[SongSetSongSegmentTitleSize] INTEGER  NULL,[SongSetSongShowMetronome] BOOLEAN  NULL,[SongSetSongTiming] VARCHAR(10)  NULL,[SongSetSongOrder] INTEGER  NULL,[SongSetSongDefault] BOOLEAN NULL,[SongSetSongNotes] NVARCHAR(1024) NULL)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region SongAttribute

							// Attribute names must be unique; the song-to-attribute links live in
							// SongAttributes below.
							dbCommand.CommandText                        = "CREATE TABLE [SongAttribute] ( "
								+ "[SongAttributeID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, "
								+ "[SongAttributeName] NVARCHAR(32)  UNIQUE NOT NULL, "
								+ "[SongAttributeComments] NVARCHAR(1024)  NULL)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region SongAttributes

							// A link table with no key of its own. The Song and SongAttribute
							// delete triggers remove its rows when either side is deleted.
							dbCommand.CommandText                        = "CREATE TABLE [SongAttributes] ( "
								+ "[SongID] INTEGER NOT NULL, "
								+ "[SongAttributeID] INTEGER NOT NULL)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region SongAlternate

							// Holds alternate versions of a song, tied by SongID, with their own
							// display and attribute columns. The Song delete trigger removes them
							// together with their song.
							dbCommand.CommandText                        = "CREATE TABLE [SongAlternate] ("
								+ "[SongAlternateID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT, "
								+ "[SongID] INTEGER NOT NULL, "
								+ "[DisplayID] VARCHAR(32) NOT NULL, "
								+ "[SongKey] VARCHAR(10) NULL, "
								+ "[LyricSize] INTEGER NULL, "
								+ "[ChordSize] INTEGER NULL, "
								+ "[SegmentTitleSize] INTEGER  NULL, "
								+ "[CenterAlign] BOOLEAN NULL, "
								+ "[SongText] TEXT NULL, "
								+ "[Comments] NVARCHAR(1024) NULL, "
								+ "[StrAtt1] VARCHAR(256) NULL, "
								+ "[StrAtt2] VARCHAR(256) NULL, "
								+ "[StrAtt3] VARCHAR(256) NULL, "
								+ "[StrAtt4] VARCHAR(256) NULL, "
								+ "[StrAtt5] VARCHAR(256) NULL, "
								+ "[BoolAtt1] BOOLEAN, "
								+ "[BoolAtt2] BOOLEAN, "
								+ "[BoolAtt3] BOOLEAN, "
								+ "[BoolAtt4] BOOLEAN, "
								+ "[BoolAtt5] BOOLEAN, "
								+ "[IntAtt1] INTEGER, "
								+ "[IntAtt2] INTEGER, "
								+ "[IntAtt3] INTEGER, "
								+ "[IntAtt4] INTEGER, "
								+ "[IntAtt5] INTEGER)";
							
							dbCommand.ExecuteNonQuery();

							#endregion

							#region SongAttachment

							// SongAttachmentTypeID and SongAttachmentFormatID refer to the two
							// tables that follow, whose delete triggers reset them to -1.
							dbCommand.CommandText                        = "CREATE TABLE [SongAttachment] ( " +
								"[SongAttachmentID] INTEGER  PRIMARY KEY AUTOINCREMENT NOT NULL, " +
								"[SongAttachmentSongID] INTEGER  NULL, " +
								"[SongAttachmentName] VARCHAR(128)  NULL, " +
								"[SongAttachmentFileName] VARCHAR(255)  NULL, " +
								"[SongAttachmentTypeID] INTEGER  NULL, " +
								"[SongAttachmentFormatID] INTEGER  NULL, " +
								"[SongAttachmentDefault] BOOLEAN  NULL, " +
								"[SongAttachmentStartVolume] INTEGER  NULL, " +
								"[SongAttachmentMuted] BOOLEAN DEFAULT 'false' NULL)";

							dbCommand.ExecuteNonQuery();
							#endregion

							#region SongAttachmentFormat

							dbCommand.CommandText                        = "CREATE TABLE [SongAttachmentFormat] (" +
								"[SongAttachmentFormatID] INTEGER  NOT NULL PRIMARY KEY AUTOINCREMENT," +
								"[SongAttachmentFormatName] VARCHAR(128)  NULL," +
								"[SongAttachmentFormatAbbrv] NVARCHAR(10)  NULL," +
								"[SongAttachmentFormatImage] VARCHAR(255)  NULL)";

							dbCommand.ExecuteNonQuery();
							#endregion

							#region SongAttachmentType



							dbCommand.CommandText                        = "CREATE TABLE [SongAttachmentType] ( " +
								"[SongAttachmentTypeID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, " +
								"[SongAttachmentTypeName] VARCHAR(128) NULL, " +
								"[SongAttachmentTypeDesc] NVARCHAR(1024) NULL, " +
								"[SongAttachmentTypeImage] VARCHAR(255) NULL)";

							dbCommand.ExecuteNonQuery();

							#endregion

							#region Triggers

							// Deleting a genre relabels its songs as 'Unknown' instead of leaving
							// them with a name that has no Genre row.
							dbCommand.CommandText                        = "CREATE TRIGGER [ON_TBL_GENRE_DELETE] "
									+ "  BEFORE DELETE ON [Genre] "
									+ "  FOR EACH ROW "
									+ "  BEGIN "
									+ "  UPDATE Song Set Genre = 'Unknown' "
									+ "  WHERE Genre = old.GenreName; "
									+ "  END";

							dbCommand.ExecuteNonQuery();

							// -1 marks an attachment whose type row was deleted; the format
							// trigger below does the same for formats.
							dbCommand.CommandText                        = "CREATE TRIGGER [ON_TBL_SONGATTACHMENTTYPE_DELETE] "
									+ "  BEFORE DELETE ON [SongAttachmentType] "
									+ "  FOR EACH ROW "
									+ "  BEGIN "
									+ "  UPDATE SongAttachment SET SongAttachmentTypeID = -1 "
									+ "  WHERE SongAttachmentTypeID = old.SongAttachmentTypeID; "
									+ "  END";

							dbCommand.ExecuteNonQuery();

							dbCommand.CommandText                        = "CREATE TRIGGER [ON_TBL_SONGATTACHMENTFORMAT_DELETE] " +
								"BEFORE DELETE ON [SongAttachmentFormat] " +
								"FOR EACH ROW " +
								"BEGIN " +
								"UPDATE SongAttachment SET SongAttachmentFormatID = -1 " +
								"WHERE SongAttachmentFormatID = old.SongAttachmentFormatID; " +
								"END";

							dbCommand.ExecuteNonQuery();

							// Songs that use a deleted timing fall back to '4/4'.
							dbCommand.CommandText                        = "CREATE TRIGGER [ON_TBL_TIMINGS_DELETE] " +
								"BEFORE DELETE ON [Timings] " +
								"FOR EACH ROW " +
								"BEGIN " +
								"UPDATE Song Set Timing = '4/4' " +
								"WHERE Timing = old.TimingName; " +
								"END";

							dbCommand.ExecuteNonQuery();

							// Removing an attribute definition drops every song link to it.
							dbCommand.CommandText                        = "CREATE TRIGGER [ON_TBL_SONGATTRIBUTE_DELETE] " + Environment.NewLine
								+ "BEFORE DELETE ON [SongAttribute] " + Environment.NewLine
								+ "FOR EACH ROW " + Environment.NewLine
								+ "BEGIN " + Environment.NewLine
								+ "DELETE FROM SongAttributes WHERE " + Environment.NewLine
								+ "SongAttributes.SongAttributeID = old.SongAttributeID; " + Environment.NewLine
								+ "END ";

							dbCommand.ExecuteNonQuery();

							#endregion

							result                                       = true;
						}
						// Closed here so that Open can reopen the file with its own connection.
						dbConn.Close();
					}
					catch(Exception ex)
					{
						// The cleanup is best effort. The exception is rethrown wrapped, with its
						// message kept, whether or not the delete worked.
						try
						{
							File.Delete(dbPath);
						}
						catch { }

						throw new Exception(ex.Message, ex);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Writes the default rows for a newly created database on the open connection. It returns
		/// false at once for an empty version or when no connection has been opened.
		/// </summary>
		public bool PopulateDefaultData(string version)
		{
			bool result                                                  = false;

			if(string.IsNullOrEmpty(version))
			{
				return false;
			}
			if(this.dbConn == null)
			{
				return false;
			}

			// The invariant culture keeps "2.3" meaning 2.3 on systems that use a comma as the
			// decimal separator. A value that is not a number throws FormatException to the
			// caller.
			double dbVersion                                             = double.Parse(version, System.Globalization.CultureInfo.InvariantCulture);

			// Versions up to 2.1 get no DB_Version row. For example, "2.1" parses to 2.1, fails
			// the test, and nothing is written.
			if(dbVersion > 2.1)
			{
				AddConfigItem(new alraFen.liveChord.liveLib.Classes.ConfigItem("DB_Version", version), true);
			}

			return result;
		}


		// Transaction Management

		public void StartTransaction()
		{
			// Needs an open connection. Calling it again before Commit or Rollback overwrites the
			// field, and the earlier transaction can no longer be reached through Commit or
			// Rollback.
			this.transaction                                = this.dbConn.BeginTransaction();
		}

		public void Commit()
		{
			// With no transaction pending, both Commit and Rollback do nothing. This lets the
			// catch blocks in AddUsage and AddMedia call Rollback safely when no transaction is
			// pending.
			if(this.transaction != null)
			{
				this.transaction.Commit();
				// Cleared so that later queries stop attaching a finished transaction.
				this.transaction                            = null;
			}
		}

		public void Rollback()
		{
			if(this.transaction != null)
			{
				this.transaction.Rollback();
				this.transaction                            = null;
			}

		}
		#endregion

		#region Background Methods

		/// <summary>
		/// Doubles each single quote so the text can sit inside a quoted SQL literal; for example,
		/// it's becomes it''s. Null or empty input gives an empty string rather than null.
		/// </summary>
		private string MakeSqlSafe(string inString)
		{
			string result                                        = "";

			if(!string.IsNullOrEmpty(inString))
			{
				result                                           = inString.Replace("'", "''");
			}

			return result;
		}
		#endregion

		#region Scale Methods

		/// <summary>
		/// Returns a scale for each key name, in both sharp and flat spellings, with an "Any Key"
		/// entry first. Each string lists the twelve notes starting at that key, separated by
		/// commas, and the Scale constructor works from that list.
		/// </summary>
		public List<liveChord.liveLib.Classes.Scale> GetScales()
		{
			List<liveChord.liveLib.Classes.Scale> results        = new List<liveChord.liveLib.Classes.Scale>();

			results.Add(new liveChord.liveLib.Classes.Scale("Ab", "Ab,A,Bb,B,C,Db,D,Eb,E,F,Gb,G"));
			results.Add(new liveChord.liveLib.Classes.Scale("A", "A,A#,B,C,C#,D,D#,E,F,F#,G,G#"));
			results.Add(new liveChord.liveLib.Classes.Scale("A#", "A#,B,C,C#,D,D#,E,F,F#,G,G#,A"));
			results.Add(new liveChord.liveLib.Classes.Scale("Bb", "Bb,B,C,Db,D,Eb,E,F,Gb,G,Ab,A"));
			results.Add(new liveChord.liveLib.Classes.Scale("B", "B,C,C#,D,D#,E,F,F#,G,G#,A,A#"));
			results.Add(new liveChord.liveLib.Classes.Scale("C", "C,C#,D,D#,E,F,F#,G,G#,A,A#,B"));
			results.Add(new liveChord.liveLib.Classes.Scale("C#", "C#,D,D#,E,F,F#,G,G#,A,A#,B,C"));
			results.Add(new liveChord.liveLib.Classes.Scale("Db", "Db,D,Eb,E,F,Gb,G,Ab,A,Bb,B,C"));
			results.Add(new liveChord.liveLib.Classes.Scale("D", "D,D#,E,F,F#,G,G#,A,A#,B,C,C#"));
			results.Add(new liveChord.liveLib.Classes.Scale("D#", "D#,E,F,F#,G,G#,A,A#,B,C,C#,D"));
			results.Add(new liveChord.liveLib.Classes.Scale("Eb", "Eb,E,F,Gb,G,Ab,A,Bb,B,C,Db,D"));
			results.Add(new liveChord.liveLib.Classes.Scale("E", "E,F,F#,G,G#,A,A#,B,C,C#,D,D#"));
			results.Add(new liveChord.liveLib.Classes.Scale("F", "F,F#,G,Ab,A,Bb,B,C,C#,D,D#,E"));
			results.Add(new liveChord.liveLib.Classes.Scale("F#", "F#,G,G#,A,A#,B,C,C#,D,D#,E,F"));
			results.Add(new liveChord.liveLib.Classes.Scale("Gb", "Gb,G,Ab,A,Bb,B,C,Db,D,Eb,E,F"));
			results.Add(new liveChord.liveLib.Classes.Scale("G", "G,G#,A,A#,B,C,C#,D,D#,E,F,F#"));
			results.Add(new liveChord.liveLib.Classes.Scale("G#", "G#,A,A#,B,C,C#,D,D#,E,F,F#,G"));

			// Sorts by Scale's own comparison. It runs before the insert below, so "Any Key" is
			// not moved out of first place.
			results.Sort();

			liveChord.liveLib.Classes.Key anyKey                 = new liveChord.liveLib.Classes.Key("Any Key");
			// KeyIndex -1 sets this placeholder apart from the real keys, and it is given no
			// chords.
			anyKey.KeyIndex                                      = -1;
			liveChord.liveLib.Classes.Scale anyScale             = new liveChord.liveLib.Classes.Scale(anyKey, (liveChord.liveLib.Classes.Chord[])null);
			// Inserted at index 0, so the list holds 18 entries: the placeholder followed by the
			// 17 sorted scales.
			results.Insert(0, anyScale);

			return results;
		}
		#endregion


		#region Product Usage Methods

		/// <summary>
		/// Adds the supplied product usage to the usage table.
		/// </summary>
		/// <param name="productUsage">The product usage to add.</param>
		/// <returns></returns>
		public DB_Result AddUsage(ProductUsage productUsage)
		{
			// Adds one usage row per license id. If a row with that id already exists, it is
			// returned with Success and nothing is written, so repeat calls are harmless.
			// Otherwise the insert, the id lookup and a read-back of the new row all run in one
			// transaction. That transaction is committed only when the read-back finds the row;
			// every other path rolls back and returns Failed.
			DB_Result result                                        = new DB_Result();

			try
			{
				if(productUsage == null)
				{
					// Validation errors are thrown so that the catch below builds the Failed
					// result; this call has not yet started a transaction at that point.
					throw(new Exception("No product usage information was provided."));
				}
				if(string.IsNullOrEmpty(productUsage.LicenseID))
				{
					throw(new Exception("No license id was provided."));
				}

				// Runs before StartTransaction, so the duplicate check is not part of the insert's
				// transaction.
				DB_Result existResult                              = GetProductUsageByLicenseID(productUsage.LicenseID);

				if(DB_Result.ValidateResult(existResult) > 0)
				{
					result.Status                                   = liveChord.liveLib.Classes.DBCommandStatus.Success;
					result.Comments                                 = "The product usage record already exists.";
					result.Results.Add(existResult.Results[0]);
					return result;
				}

				SQLiteCommand dbCommand                            = new SQLiteCommand();
				dbCommand.Connection                               = this.dbConn;

				string sqlCommand                                  = "INSERT INTO [Usage] (UsageLicenseID, UsageDate) VALUES (@LICENSE_ID, @USAGE_DATE)";

				dbCommand.CommandText                              = sqlCommand;
				dbCommand.Parameters.AddWithValue("LICENSE_ID", productUsage.LicenseID);
				// The stored date is the local clock time at the moment of insert.
				dbCommand.Parameters.AddWithValue("USAGE_DATE", System.DateTime.Now);

				// Starting the transaction only after the command is built keeps validation and
				// the duplicate check out of it.
				StartTransaction();
				if(transaction != null)
				{
					dbCommand.Transaction                            = transaction;
				}
				int outcome                                          = dbCommand.ExecuteNonQuery();

				// A single-row insert reports 1; any other count is treated as a failure and
				// rolled back.
				if(outcome == 1)
				{
					// last_insert_rowid() gives the same value on every selected row, so the first
					// cell from ExecuteScalar is the id of the row just inserted on this
					// connection.
					sqlCommand                                       = "SELECT last_insert_rowid() FROM Usage";
					dbCommand.CommandText                            = sqlCommand;

					object obj                                       = dbCommand.ExecuteScalar();

					if(obj != null)
					{
						// GetProductUsageByID joins the still-open transaction, so it can read the
						// uncommitted row.
						DB_Result rsltByID                           = GetProductUsageByID(liveChord.liveLib.Classes.Utils.getInt32Value(obj));
						
						if(DB_Result.ValidateResult(rsltByID) > 0)
						{
							// Commit happens only after the read-back, so a caller never gets a
							// committed row without its record in the result.
							Commit();

							result.Results.Add(rsltByID.Results[0]);
							result.Status                            = liveChord.liveLib.Classes.DBCommandStatus.Success;
							result.Comments                          = "Successfully stored the product usage data.";
						
						}
						else
						{
							result.Status                            = liveChord.liveLib.Classes.DBCommandStatus.Failed;
							result.Comments                          = "Unable to store the product usage data.  Failed to locate the product usage record.";
							this.Rollback();
						}
					}
					else
					{
						result.Status                                = liveChord.liveLib.Classes.DBCommandStatus.Failed;
						result.Comments                              = "Unable to store the product usage data.  Failed to locate the record after it was inserted.";
						this.Rollback();
					}
				}
				else
				{
					result.Status                                    = liveChord.liveLib.Classes.DBCommandStatus.Failed;
					result.Comments                                  = "Unable to store the product usage data.  No records were affected.";
					this.Rollback();
				}
			}
			catch(Exception ex)
			{
				this.Rollback();
				result.Status                                        = liveChord.liveLib.Classes.DBCommandStatus.Failed;
				result.Comments                                      = "Unable to store the product usage data.\n\n" + ex.Message + "\n\n" + ex.StackTrace;
			}

			return result;
		}

		/// <summary>
		/// Gets the Product Usage, by key.
		/// </summary>
		/// <param name="usageID">The key of the Product Usage to get.</param>
		/// <returns>A DB_Result holding the Product Usage, if found.</returns>
		public DB_Result GetProductUsageByID(int usageID)
		{
			// Returns the usage whose primary key matches. The key is unique, so Results holds at
			// most one record. It is empty when nothing matches, and Failed carries the error text
			// when the query throws.
			DB_Result result                                               = new DB_Result();

			SQLiteDataReader dr                                             = null;

			try
			{
				string sqlCommand                                          = "SELECT * FROM Usage "
					+ "WHERE UsageID = @USAGE_ID";

				SQLiteCommand sqlCmd                                       = new SQLiteCommand(sqlCommand, this.dbConn);
				sqlCmd.Parameters.AddWithValue("USAGE_ID", usageID);

				// Joining the pending transaction lets AddUsage read the row it just inserted
				// before committing.
				if(transaction != null)
				{
					sqlCmd.Transaction                                     = transaction;
				}
				dr                                                         = sqlCmd.ExecuteReader();

				if(dr != null && dr.HasRows)
				{
					while(dr.Read())
					{
						ProductUsage productUsage                         = new ProductUsage();
						productUsage.UsageID                              = liveChord.liveLib.Classes.Utils.getInt32Value(dr["UsageID"]);
						productUsage.LicenseID                            = liveChord.liveLib.Classes.Utils.getStringValue(dr["UsageLicenseID"]);
						productUsage.UsageDate                            = liveChord.liveLib.Classes.Utils.getDateTimeValue(dr["UsageDate"]);
						
						result.Results.Add(productUsage);
						result.Comments                                   = "Got the Product Usage.";
					}
				}
			}
			catch(Exception ex)
			{
				result.Status                                           = liveChord.liveLib.Classes.DBCommandStatus.Failed;
				result.Comments                                         = "Failed to get the Product Usage for id: " + usageID + "." + System.Environment.NewLine + ex.Message;
			}
			finally
			{
				// The reader is closed in finally, so it is released whether the read succeeded or
				// threw.
				if(dr != null)
				{
					dr.Close();
				}
			}

			return result;
		}


		/// <summary>
		/// Gets the Product Usage, by license id.
		/// </summary>
		/// <param name="licenseID">The license id of the Product Usage to get.</param>
		/// <returns>A DB_Result holding the Product Usage record, if found.</returns>
		public DB_Result GetProductUsageByLicenseID(string licenseID)
		{
			// Looks up usage by license id. The column has no unique constraint, so every matching
			// row is added; AddUsage keeps one row per id by checking here first and then using
			// Results[0].
			DB_Result result                                               = new DB_Result();

			SQLiteDataReader dr                                             = null;

			try
			{
				string sqlCommand                                          = "SELECT * FROM Usage "
					+ "WHERE UsageLicenseID = @USAGE_LICENSE_ID";
				SQLiteCommand sqlCmd                                       = new SQLiteCommand(sqlCommand, this.dbConn);
				sqlCmd.Parameters.AddWithValue("USAGE_LICENSE_ID", licenseID);

				if(transaction != null)
				{
					sqlCmd.Transaction                                     = transaction;
				}
				dr                                                         = sqlCmd.ExecuteReader();

				if(dr != null && dr.HasRows)
				{
					while(dr.Read())
					{
						ProductUsage productUsage                         = new ProductUsage();
						productUsage.UsageID                              = liveChord.liveLib.Classes.Utils.getInt32Value(dr["UsageID"]);
						productUsage.LicenseID                            = liveChord.liveLib.Classes.Utils.getStringValue(dr["UsageLicenseID"]);
						productUsage.UsageDate                            = liveChord.liveLib.Classes.Utils.getDateTimeValue(dr["UsageDate"]);
						
						result.Results.Add(productUsage);
						result.Comments                                   = "Got the product usage record.";
					}
				}
			}
			catch(Exception ex)
			{
				result.Status                                           = liveChord.liveLib.Classes.DBCommandStatus.Failed;
				result.Comments                                         = "Failed to get the Product Usage for id: " + licenseID + "." + System.Environment.NewLine + ex.Message;
			}
			finally
			{
				if(dr != null)
				{
					dr.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the Product Usages.
		/// </summary>
		/// <returns> DB_Result object.</returns>
		public DB_Result GetProductUsages()
		{
			// Reads every usage row, in the order SQLite returns them, into a fresh sortable list.
			// When the table is empty, Results keeps whatever DB_Result set up.
			DB_Result result                                        = new DB_Result();

			SQLiteDataReader dr                                     = null;
			
			SQLiteCommand sqlCmd                                    = null;
			string sqlCommand                                       = "";
			try
			{
				sqlCommand                                          = "SELECT * FROM Usage";
				sqlCmd                                              = new SQLiteCommand(sqlCommand, this.dbConn);

				if(transaction != null)
				{
					sqlCmd.Transaction                              = transaction;
				}
				dr                                                  = sqlCmd.ExecuteReader();

				if(dr != null)
				{
					if(dr.HasRows)
					{
						//Create the search results object
						result.Results                              = new liveChord.liveLib.Classes.SortablSearchableBindingList<object>();
						// The new list replaces Results only when the reader has rows.
						Hashtable ht                                = new Hashtable();

						while(dr.Read())
						{
							ProductUsage productUsage               = new ProductUsage();
							productUsage.UsageID                    = liveChord.liveLib.Classes.Utils.getInt32Value(dr["UsageID"]);
							productUsage.LicenseID                  = liveChord.liveLib.Classes.Utils.getStringValue(dr["UsageLicenseID"]);
							productUsage.UsageDate                  = liveChord.liveLib.Classes.Utils.getDateTimeValue(dr["UsageDate"]);

							result.Results.Add(productUsage) ;
						}
					}
					dr.Close();
				}
			}
			catch(Exception ex)
			{
				result.Status                                       = liveChord.liveLib.Classes.DBCommandStatus.Failed;
				result.Comments                                     = ex.Message;
			}
			finally
			{
				if(dr != null)
				{
					dr.Close();
				}
			}

			return result;
		}
		#endregion


		#region Media Methods

		/// <summary>
		/// Adds the supplied media parameters to the media table.
		/// </summary>
		/// <param name="name">The name of the media.</param>
		/// <param name="mediaType">The type of the media.</param>
		/// <param name="attachmentID">The attachment the media belongs to.</param>
		/// <param name="mediaBytes">The media data.</param>
		/// <returns></returns>
		public DB_Result AddMedia(string name, ProductMediaTypes mediaType, int attachmentID, byte[] mediaBytes)
		{
			// Stores one media blob and returns its new MediaID in Results. Empty data or an empty
			// name is rejected before any transaction starts. The insert and the id lookup run in
			// one transaction, committed only when a usable id comes back.
			DB_Result result                                        = new DB_Result();

			try
			{
				if(mediaBytes == null || mediaBytes.Length < 1)
				{
					throw(new Exception("No media information was provided."));
				}
				if(string.IsNullOrEmpty(name))
				{
					throw(new Exception("No name was provided for the media."));
				}

				SQLiteCommand dbCommand                                 = new SQLiteCommand();
				dbCommand.Connection                                    = this.dbConn;

				string sqlCommand                                       = "INSERT INTO [Media] (MediaName, MediaType, MediaAttachmentID, MediaData) VALUES (@MEDIA_NAME, @MEDIA_TYPE, @ATTACHMENT_ID, @MEDIA_DATA)";

				dbCommand.CommandText                                   = sqlCommand;
				dbCommand.Parameters.AddWithValue("MEDIA_NAME", name);
				// The enum is stored by its name, so renaming a ProductMediaTypes member changes
				// what new rows hold.
				dbCommand.Parameters.AddWithValue("MEDIA_TYPE", mediaType.ToString());
				dbCommand.Parameters.AddWithValue("ATTACHMENT_ID", attachmentID);

				// The bytes are bound through an explicit Binary parameter so they land in the
				// blob column as raw data.
				SQLiteParameter param                                   = new SQLiteParameter("@MEDIA_DATA", System.Data.DbType.Binary);
				param.Value                                             = mediaBytes;
				dbCommand.Parameters.Add(param);
				
				StartTransaction();

				if(transaction != null)
				{
					dbCommand.Transaction                               = transaction;
				}

				int outcome                                             = dbCommand.ExecuteNonQuery();

				if(outcome == 1)
				{
					// Uses the same last_insert_rowid() pattern as AddUsage, but no read-back of
					// the stored row is done here.
					sqlCommand                                          = "SELECT last_insert_rowid() FROM Media";
					dbCommand.CommandText                               = sqlCommand;

					object obj                                          = dbCommand.ExecuteScalar();

					if(obj != null)
					{
						// songID holds the new MediaID; -1 is treated as no id found, and the
						// insert is rolled back.
						int songID                                      = liveChord.liveLib.Classes.Utils.getInt32Value(obj, -1);
						
						if(songID != -1)
						{
							Commit();

							// Results receives the bare id, not a record object.
							result.Results.Add(songID);
							result.Status                               = liveChord.liveLib.Classes.DBCommandStatus.Success;
							result.Comments                             = "Successfully stored the media data.";
						}
						else
						{
							result.Status                               = liveChord.liveLib.Classes.DBCommandStatus.Failed;
							result.Comments                             = "Unable to store the media data.  Unable to find las record inserted.";
							this.Rollback();
						}
					}
					else
					{
						result.Status                                    = liveChord.liveLib.Classes.DBCommandStatus.Failed;
						result.Comments                                  = "Unable to store the media data.  Unable to find las record inserted.";
						this.Rollback();
					}
				}
				else
				{
					result.Status                                       = liveChord.liveLib.Classes.DBCommandStatus.Failed;
					result.Comments                                     = "Unable to store the media data.  No records were affected.";
					this.Rollback();
				}
			}
			catch(Exception ex)
			{
				this.Rollback();
				result.Status                                           = liveChord.liveLib.Classes.DBCommandStatus.Failed;
				result.Comments                                         = "Unable to store the media data.\n\n" + ex.Message  + "\n\n" + ex.StackTrace;
			}

			return result;
		}
		#endregion

	}
}
