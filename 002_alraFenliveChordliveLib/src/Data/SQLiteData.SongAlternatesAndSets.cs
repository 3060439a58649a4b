/*
 * Reads and writes song alternates, song sets (agendas), the song entries of those sets, and song
 * attachments in a SQLite database, using the class's shared connection dbConn. Reads build a
 * SQLiteCommand, walk a reader and map each row into a domain object collected in a DB_Result.
 * GetAllSongSets and GetAllSongSetSongs accept their own connection and transaction and otherwise
 * fall back to the shared ones. Most writes call StartTransaction and run an INSERT or UPDATE.
 * They then read the row back, using MAX of the key for inserts, before calling Commit, and call
 * Rollback when the row count is not one or an exception is thrown. UpdateSongAlternate hands off
 * to AddSongAlternate when no row with the given id exists.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {

        /// <summary>
        /// Loads one SongAlternate by its id. On success the result holds that single object with
        /// Status Success. An empty query, a null from GetSongAlternateFromReader, or an exception
        /// each produce Failed with a reason in Comments.
        /// </summary>
        public DB_Result GetSongAlternateById(int songAlternateID)
        {
            DB_Result dbResult = new DB_Result();
            SQLiteCommand command = null;
            SQLiteDataReader reader = null;

            try
            {
                // The integer id is appended to the SQL text, so an id of 42 gives "SELECT * from
                // SongAlternate WHERE SongAlternateID = 42".
                string commandString = "SELECT * from SongAlternate WHERE SongAlternateID = " + songAlternateID;
                command = new SQLiteCommand(commandString, this.dbConn);
                reader = command.ExecuteReader();
                // Only the first row is read and any further rows are ignored; HasRows false and
                // Read false both fall to the "no records" branch.
                if ((reader != null) && (reader.HasRows) && (reader.Read()))
                {
                    SongAlternate songAlternate = GetSongAlternateFromReader(reader);
                    if (songAlternate != null)
                    {
                        dbResult.Status = DBCommandStatus.Success;
                        dbResult.Results.Add(songAlternate);
                    }
                    else
                    {
                        dbResult.Status = DBCommandStatus.Failed;
                        dbResult.Comments = "The result returned was not a SongAlternate.";
                    }
                }
                else
                {
                    dbResult.Status = DBCommandStatus.Failed;
                    dbResult.Comments = "The query returned no records.";
                }
            }
            catch (Exception e)
            {
                // The user-facing message points to Common.logFile, while only the exception
                // message, not its stack trace, is written to the log.
                string message = "Sorry!  An error occurred getting song alternate." + Environment.NewLine +
                    "More information may be found in the application log located at: " +
                    Environment.NewLine +
                    Common.logFile;
                dbResult.Status = DBCommandStatus.Failed;
                dbResult.Comments = message;
                Logger.WriteToLog(e.Message);
            }
            finally
            {
                // Closing the reader in finally releases it whether the read succeeded, found
                // nothing or threw.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Returns every SongAlternate row that matches all the given column/value pairs, ordered
        /// by SongAlternateID. Each parameter adds one equality test and the tests are joined with
        /// AND, so an empty list returns the whole table. Rows that GetSongAlternateFromReader
        /// turns into null are skipped. Status is set only in the catch block, to Failed, so a
        /// successful search keeps the Status a new DB_Result starts with.
        /// </summary>
        public DB_Result SearchSongAlternates(List<SongSearchParameter> searchParameters)
        {
            DB_Result dbResult = new DB_Result();
            SQLiteCommand command = null;
            SQLiteDataReader reader = null;
            SongAlternate songAlternate = null;

            try
            {
                command = new SQLiteCommand(dbConn);
                string commandString = "SELECT * from SongAlternate ";
                // A null list throws here and is reported through the catch block as Failed.
                if (searchParameters.Count > 0)
                {
                    commandString += "WHERE ";
                    int parameterIndex = 0;
                    foreach (SongSearchParameter parameter in searchParameters)
                    {
                        // Each value is bound to a numbered placeholder (@PARAM0, @PARAM1 and so
                        // on), while ParameterColumnName is spliced into the SQL text as given, so
                        // it must be a valid column reference such as
                        // SongAlternate.SongAlternateID.
                        string parameterName = "@PARAM" + parameterIndex;
                        parameterIndex++;
                        commandString += "(" + parameter.ParameterColumnName + " = " + parameterName + ") AND ";
                        command.Parameters.AddWithValue(parameterName, parameter.ParameterValue);
                    }
                }
                // Trims the trailing " AND " (five characters) left by the loop. With two
                // parameters on columns A and B, the text "... WHERE (A = @PARAM0) AND (B =
                // @PARAM1) AND " becomes "... (B = @PARAM1)" and then gets " ORDER BY
                // SongAlternateID". With no parameters there is no WHERE and nothing to trim.
                if (commandString.EndsWith(" AND "))
                {
                    commandString = commandString.Substring(0, (commandString.Length - 5));
                }
                commandString += " ORDER BY SongAlternateID";
                command.CommandText = commandString;
                reader = command.ExecuteReader();
                if ((reader != null) && (reader.HasRows))
                {
                    // A fresh list replaces Results only when rows exist; with no matches Results
                    // stays as the new DB_Result left it.
                    dbResult.Results = new SortablSearchableBindingList<object>();
                    while (reader.Read())
                    {
                        songAlternate = GetSongAlternateFromReader(reader);
                        if (songAlternate != null)
                        {
                            dbResult.Results.Add(songAlternate);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a column name the database rejects, is reported as Failed
                // with a fixed message, and the exception text goes only to the log.
                dbResult.Status = DBCommandStatus.Failed;
                dbResult.Comments = "Failed to locate any song alternates matching the search criteria." + Environment.NewLine +
                    "An error occurred.";
                Logger.WriteToLog(e.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Inserts a SongAlternate and returns it as read back from the database, so the result
        /// carries the id the database assigned; the argument's SongAlternateID is not written. The
        /// insert and the follow-up reads run on the shared dbCommand after StartTransaction.
        /// Commit is called only after the new row has been found again, and the other paths call
        /// Rollback and set NumRecordsAffected to 0.
        /// </summary>
        public DB_Result AddSongAlternate(SongAlternate songAlternate)
        {
            DB_Result dbResult = new DB_Result();

            try
            {
                string cmdText = null;
                // The shared dbCommand is created on first use and reused by the other writers
                // here that use it, so its CommandText and parameters are replaced on every call.
                if (this.dbCommand == null)
                {
                    this.dbCommand = new SQLiteCommand(this.dbConn);
                }
                cmdText =
                    "INSERT INTO [SongAlternate] " +
                    "(SongID, DisplayID, SongKey, LyricSize, ChordSize, SegmentTitleSize, CenterAlign, SongText, Comments, StrAtt1, StrAtt2, StrAtt3, StrAtt4, StrAtt5, BoolAtt1, BoolAtt2, BoolAtt3, BoolAtt4, BoolAtt5, IntAtt1, IntAtt2, IntAtt3, IntAtt4, IntAtt5)" +
                    "VALUES (@SONG_ID, @DISPLAY_ID, @SONG_KEY, @LYRIC_SIZE, @CHORD_SIZE, @SEGMENT_TITLE_SIZE, @CENTER_ALIGN, @SONG_TEXT, @COMMENTS, @STRATT1, @STRATT2, @STRATT3, @STRATT4, @STRATT5, @BOOLATT1, @BOOLATT2, @BOOLATT3, @BOOLATT4, @BOOLATT5, @INTATT1, @INTATT2, @INTATT3, @INTATT4, @INTATT5)";
                dbCommand.CommandText = cmdText;
                // Parameters are cleared first because dbCommand is shared and may still hold the
                // bindings of an earlier statement.
                this.dbCommand.Parameters.Clear();
                this.dbCommand.Parameters.AddWithValue("SONG_ID", songAlternate.SongID);
                this.dbCommand.Parameters.AddWithValue("DISPLAY_ID", songAlternate.DisplayID);
                this.dbCommand.Parameters.AddWithValue("SONG_KEY", songAlternate.SongKey);
                this.dbCommand.Parameters.AddWithValue("LYRIC_SIZE", songAlternate.LyricSize);
                this.dbCommand.Parameters.AddWithValue("CHORD_SIZE", songAlternate.ChordSize);
                this.dbCommand.Parameters.AddWithValue("SEGMENT_TITLE_SIZE", songAlternate.SegmentTitleSize);
                this.dbCommand.Parameters.AddWithValue("CENTER_ALIGN", songAlternate.CenterAlign);
                this.dbCommand.Parameters.AddWithValue("SONG_TEXT", songAlternate.Body);
                this.dbCommand.Parameters.AddWithValue("COMMENTS", songAlternate.Comment);
                this.dbCommand.Parameters.AddWithValue("STRATT1", songAlternate.sAtt1);
                this.dbCommand.Parameters.AddWithValue("STRATT2", songAlternate.sAtt2);
                this.dbCommand.Parameters.AddWithValue("STRATT3", songAlternate.sAtt3);
                this.dbCommand.Parameters.AddWithValue("STRATT4", songAlternate.sAtt4);
                this.dbCommand.Parameters.AddWithValue("STRATT5", songAlternate.sAtt5);
                this.dbCommand.Parameters.AddWithValue("BOOLATT1", songAlternate.bAtt1);
                this.dbCommand.Parameters.AddWithValue("BOOLATT2", songAlternate.bAtt2);
                this.dbCommand.Parameters.AddWithValue("BOOLATT3", songAlternate.bAtt3);
                this.dbCommand.Parameters.AddWithValue("BOOLATT4", songAlternate.bAtt4);
                this.dbCommand.Parameters.AddWithValue("BOOLATT5", songAlternate.bAtt5);
                this.dbCommand.Parameters.AddWithValue("INTATT1", songAlternate.iAtt1);
                this.dbCommand.Parameters.AddWithValue("INTATT2", songAlternate.iAtt2);
                this.dbCommand.Parameters.AddWithValue("INTATT3", songAlternate.iAtt3);
                this.dbCommand.Parameters.AddWithValue("INTATT4", songAlternate.iAtt4);
                this.dbCommand.Parameters.AddWithValue("INTATT5", songAlternate.iAtt5);
                // The command joins the shared transaction only if StartTransaction leaves one in
                // the transaction field; otherwise it runs on the connection alone.
                StartTransaction();
                if (transaction != null)
                {
                    dbCommand.Transaction = transaction;
                }
                dbResult.NumRecordsAffected = this.dbCommand.ExecuteNonQuery();
                // Exactly one inserted row is required; any other count is rolled back.
                if (dbResult.NumRecordsAffected == 1)
                {
                    // The new row's id is read back as the largest SongAlternateID in the table,
                    // which matches the inserted row when ids increase with each insert.
                    cmdText = "SELECT MAX(SongAlternateID) FROM SongAlternate";
                    dbCommand.CommandText = cmdText;
                    object ans = dbCommand.ExecuteScalar();
                    // A value of -1 from Utils.getInt32Value is treated below as no id found.
                    int id = Utils.getInt32Value(ans);
                    if (id != -1)
                    {
                        List<SongSearchParameter> parms = new List<SongSearchParameter>();
                        // The table-qualified column name makes the search's WHERE clause
                        // "(SongAlternate.SongAlternateID = @PARAM0)", bound to the new id.
                        parms.Add(new SongSearchParameter("SongAlternate.SongAlternateID", "SongAlternateID", id));
                        DB_Result songAltResult = SearchSongAlternates(parms);
                        // SearchSongAlternates sets Status only on failure, so this check relies
                        // on the Status a new DB_Result starts with, plus at least one row
                        // returned.
                        if ((songAltResult != null) && (songAltResult.Status == DBCommandStatus.Success) &&
                            (songAltResult.HasResults))
                        {
                            // Commit runs only once the row has been read back, and the search's
                            // list becomes this result's Results.
                            Commit();
                            dbResult.Results = songAltResult.Results;
                            dbResult.Comments = "The SongAlternate was successfully updated.";
                            dbResult.Status = DBCommandStatus.Success;
                        }
                        else
                        {
                            Rollback();
                            dbResult.Comments = "Could not locate the song alternate after it was created.";
                            dbResult.NumRecordsAffected = 0;
                        }
                    }
                    else
                    {
                        Rollback();
                        dbResult.Comments = "Could not locate the song alternate after it was created.";
                        dbResult.NumRecordsAffected = 0;
                    }
                }
                else
                {
                    Rollback();
                    dbResult.Comments = "No records were modified while updating the SongAlternate.";
                    dbResult.NumRecordsAffected = 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception lands here, including one from reading a null songAlternate's
                // properties. Rollback is called even when StartTransaction was never reached.
                Rollback();
                dbResult.Status = DBCommandStatus.Failed;
                dbResult.Comments = "Unable to update the SongAlternate";
                Logger.WriteToLog("Unable to update the SongAlternate.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
            }
            return dbResult;
        }

        /// <summary>
        /// Saves a SongAlternate. If a row with its SongAlternateID already exists, that row is
        /// overwritten and read again by id. Otherwise the call is handed to AddSongAlternate,
        /// which inserts a new row under a database-assigned id. A null argument is rejected before
        /// any database work.
        /// </summary>
        public DB_Result UpdateSongAlternate(SongAlternate songAlternate)
        {
            DB_Result dbResult = new DB_Result();

            if (songAlternate == null)
            {
                dbResult.Comments = "No SongAlternate provided to update.";
                dbResult.Status = DBCommandStatus.Failed;
                return dbResult;
            }

            List<SongSearchParameter> parms = new List<SongSearchParameter>();
            parms.Add(new SongSearchParameter("SongAlternate.SongAlternateID", "SongAlternateID", songAlternate.SongAlternateID));
            // The existence check reuses SearchSongAlternates; a failed search and an empty one
            // both send the call down the insert path at the end.
            DB_Result songAltSearchResult = SearchSongAlternates(parms);
            if ((songAltSearchResult != null) && (songAltSearchResult.Status == DBCommandStatus.Success) &&
                (songAltSearchResult.HasResults))
            {
                try
                {
                    string cmdText = null;
                    if (this.dbCommand == null)
                    {
                        this.dbCommand = new SQLiteCommand(this.dbConn);
                    }
                    cmdText = "UPDATE SongAlternate SET " +
                        "SongID = @SONG_ID, DisplayID = @DISPLAY_ID, SongKey = @SONG_KEY, " +
                        " LyricSize = @LYRIC_SIZE, ChordSize = @CHORD_SIZE, SegmentTitleSize = @SEGMENT_TITLE_SIZE, " +
                        "CenterAlign = @CENTER_ALIGN, SongText = @SONG_TEXT, Comments = @COMMENTS, " +
                        "StrAtt1 = @STRATT1, StrAtt2 = @STRATT2, StrAtt3 = @STRATT3, StrAtt4 = @STRATT4, StrAtt5 = @STRATT5, " +
                        "BoolAtt1 = @BOOLATT1, BoolAtt2 = @BOOLATT2, BoolAtt3 = @BOOLATT3, BoolAtt4 = @BOOLATT4, BoolAtt5 = @BOOLATT5, " +
                        "IntAtt1 = @INTATT1, IntAtt2 = @INTATT2, IntAtt3 = @INTATT3, IntAtt4 = @INTATT4, IntAtt5 = @INTATT5 " +
                        "WHERE SongAlternateID = @SONG_ALTERNATE_ID";
                    dbCommand.CommandText = cmdText;
                    this.dbCommand.Parameters.Clear();
                    // SONG_ALTERNATE_ID is used only in the WHERE clause, so the id itself is not
                    // changed by this update.
                    this.dbCommand.Parameters.AddWithValue("SONG_ALTERNATE_ID", songAlternate.SongAlternateID);
                    this.dbCommand.Parameters.AddWithValue("SONG_ID", songAlternate.SongID);
                    this.dbCommand.Parameters.AddWithValue("DISPLAY_ID", songAlternate.DisplayID);
                    this.dbCommand.Parameters.AddWithValue("SONG_KEY", songAlternate.SongKey);
                    this.dbCommand.Parameters.AddWithValue("LYRIC_SIZE", songAlternate.LyricSize);
                    this.dbCommand.Parameters.AddWithValue("CHORD_SIZE", songAlternate.ChordSize);
                    this.dbCommand.Parameters.AddWithValue("SEGMENT_TITLE_SIZE", songAlternate.SegmentTitleSize);
                    this.dbCommand.Parameters.AddWithValue("CENTER_ALIGN", songAlternate.CenterAlign);
                    this.dbCommand.Parameters.AddWithValue("SONG_TEXT", songAlternate.Body);
                    this.dbCommand.Parameters.AddWithValue("COMMENTS", songAlternate.Comment);
                    this.dbCommand.Parameters.AddWithValue("STRATT1", songAlternate.sAtt1);
                    this.dbCommand.Parameters.AddWithValue("STRATT2", songAlternate.sAtt2);
                    this.dbCommand.Parameters.AddWithValue("STRATT3", songAlternate.sAtt3);
                    this.dbCommand.Parameters.AddWithValue("STRATT4", songAlternate.sAtt4);
                    this.dbCommand.Parameters.AddWithValue("STRATT5", songAlternate.sAtt5);
                    this.dbCommand.Parameters.AddWithValue("BOOLATT1", songAlternate.bAtt1);
                    this.dbCommand.Parameters.AddWithValue("BOOLATT2", songAlternate.bAtt2);
                    this.dbCommand.Parameters.AddWithValue("BOOLATT3", songAlternate.bAtt3);
                    this.dbCommand.Parameters.AddWithValue("BOOLATT4", songAlternate.bAtt4);
                    this.dbCommand.Parameters.AddWithValue("BOOLATT5", songAlternate.bAtt5);
                    this.dbCommand.Parameters.AddWithValue("INTATT1", songAlternate.iAtt1);
                    this.dbCommand.Parameters.AddWithValue("INTATT2", songAlternate.iAtt2);
                    this.dbCommand.Parameters.AddWithValue("INTATT3", songAlternate.iAtt3);
                    this.dbCommand.Parameters.AddWithValue("INTATT4", songAlternate.iAtt4);
                    this.dbCommand.Parameters.AddWithValue("INTATT5", songAlternate.iAtt5);
                    StartTransaction();
                    if (transaction != null)
                    {
                        dbCommand.Transaction = transaction;
                    }
                    dbResult.NumRecordsAffected = this.dbCommand.ExecuteNonQuery();
                    // The WHERE clause matches on SongAlternateID, so one updated row is expected;
                    // any other count is rolled back.
                    if (dbResult.NumRecordsAffected == 1)
                    {
                        int id = songAlternate.SongAlternateID;
                        if (id > -1)
                        {
                            // The updated row is fetched with GetSongAlternateById, and a positive
                            // value from DB_Result.ValidateResult is taken as proof it was read.
                            // Its first result is then returned after Commit. Otherwise the
                            // lookup's Comments are passed through after Rollback.
                            DB_Result results = GetSongAlternateById(id);
                            if (DB_Result.ValidateResult(results) > 0)
                            {
                                Commit();
                                dbResult.Results.Add(results.Results[0] as object);
                                dbResult.Comments = "The SongAlternate was successfully updated.";
                                dbResult.Status = DBCommandStatus.Success;
                            }
                            else
                            {
                                Rollback();
                                dbResult.Comments = results.Comments;
                                dbResult.Status = DBCommandStatus.Failed;
                            }
                        }
                        else
                        {
                            dbResult.Status = DBCommandStatus.Failed;
                            dbResult.Comments = "No records were created.";
                        }
                    }
                    else
                    {
                        Rollback();
                        dbResult.Comments = "No records were modified while updating the SongAlternate.";
                        dbResult.NumRecordsAffected = 0;
                    }
                }
                catch (Exception ex)
                {
                    Rollback();
                    dbResult.Status = DBCommandStatus.Failed;
                    dbResult.Comments = "Unable to update the SongAlternate";
                    Logger.WriteToLog("Unable to update the SongAlternate.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
                }
            }
            else
            {
                // No existing row was found, so the alternate is inserted instead, and
                // AddSongAlternate's own DB_Result, including the new id, is returned.
                return AddSongAlternate(songAlternate);
            }
            return dbResult;
        }

        /// <summary>
        /// Inserts one song set and returns its new SongSetID, or -1 when the insert does not
        /// affect exactly one row or throws. When showStatus is set, the title is shown on the
        /// splash screen first. The command uses the shared connection and transaction, and errors
        /// are shown in a message box rather than returned.
        /// </summary>
        public int AddSongSet(SongSet songSet, bool showStatus)
        {
            int newID = -1;
            try
            {
                if (showStatus)
                {
                    SplashScreen.UdpateStatusText("Adding agenda: " + songSet.Title + "...");
                }
                // A new command is used here instead of the shared dbCommand, so its parameter
                // list starts empty.
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = this.dbConn;
                String cmdText = "INSERT INTO [SongSets] " +
                    "(SongSetDate, SongSetTitle, SongSetTheme, SongSetComments) " +
                    "VALUES (@DATE, @TITLE, @THEME, @COMMENTS)";
                cmd.CommandText = cmdText;
                cmd.Parameters.AddWithValue("DATE", songSet.SongSetDate);
                cmd.Parameters.AddWithValue("TITLE", songSet.Title);
                cmd.Parameters.AddWithValue("THEME", songSet.Theme);
                cmd.Parameters.AddWithValue("COMMENTS", songSet.Comments);
                StartTransaction();
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }
                // Exactly one inserted row leads to the id lookup; any other count is rolled back
                // and -1 is returned.
                int ans = cmd.ExecuteNonQuery();
                if (ans == 1)
                {
                    // The new id is read as the largest SongSetID; the same command is reused, and
                    // its insert parameters stay attached while the scalar query runs.
                    cmdText = "SELECT MAX(SongSetID) FROM SongSets";
                    cmd.CommandText = cmdText;
                    object newIDObj = cmd.ExecuteScalar();
                    if (newIDObj != null)
                    {
                        // Convert.ToInt32 turns the provider's numeric MAX value into an int, so a
                        // long 17 becomes 17; Commit runs only after the id has been read.
                        newID = Convert.ToInt32(newIDObj);
                        Commit();
                    }
                }
                else
                {
                    Rollback();
                }
            }
            catch (Exception e)
            {
                Rollback();
                System.Windows.Forms.MessageBox.Show("Unable to save song set.\n\n" + e.Message + "\n\n" + e.StackTrace);
            }
            return newID;
        }

        /// <summary>
        /// Inserts one song entry of a song set, with its per-set key, tempo, font sizes, metronome
        /// flag, timing, order, default flag and notes. Returns the new Object_ID, or -1, using the
        /// same transaction and error handling as AddSongSet.
        /// </summary>
        public int AddSongSetSong(SongSetSong songSetSong, bool showStatus)
        {
            int newID = -1;
            try
            {
                if (showStatus)
                {
                    SplashScreen.UdpateStatusText("Adding agenda item: " + songSetSong.SongTitle + "...");
                }
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = this.dbConn;
                String cmdText =
                    "INSERT INTO [SongSetSongs] " +
                    "(Object_ID, SongSetID, SongSetSongID, SongSetSongKey, SongSetSongTempo, SongSetSongLyricSize, SongSetSongChordSize, SongSetSongSegmentTitleSize, SongSetSongShowMetronome, SongSetSongTiming, SongSetSongOrder, SongSetSongDefault, SongSetSongNotes) " +
                    "VALUES (@OBJECT_ID, @SONGSET_ID, @SONG_ID, @SONG_KEY, @TEMPO, @LYRIC_SIZE, @CHORD_SIZE, @TITLE_SIZE, @METRONOME, @TIMING, @ORDER, @DEFAULT, @NOTES)";
                cmd.CommandText = cmdText;
                // Object_ID is taken from the caller's object for the insert, while the value
                // returned is read back afterwards as MAX(Object_ID).
                cmd.Parameters.AddWithValue("OBJECT_ID", songSetSong.ObjectID);
                cmd.Parameters.AddWithValue("SONGSET_ID", songSetSong.SongSetID);
                // The song's id goes into the SongSetSongID column, which GetAllSongSetSongs joins
                // to Song.SongID.
                cmd.Parameters.AddWithValue("SONG_ID", songSetSong.SongID);
                cmd.Parameters.AddWithValue("SONG_KEY", songSetSong.SongKey);
                cmd.Parameters.AddWithValue("TEMPO", songSetSong.Tempo);
                cmd.Parameters.AddWithValue("LYRIC_SIZE", songSetSong.LyricSize);
                cmd.Parameters.AddWithValue("CHORD_SIZE", songSetSong.ChordSize);
                cmd.Parameters.AddWithValue("TITLE_SIZE", songSetSong.SegmentTitleSize);
                cmd.Parameters.AddWithValue("METRONOME", songSetSong.ShowMetronome);
                cmd.Parameters.AddWithValue("TIMING", songSetSong.Timing);
                cmd.Parameters.AddWithValue("ORDER", songSetSong.SongOrder);
                cmd.Parameters.AddWithValue("DEFAULT", songSetSong.DefaultSong);
                cmd.Parameters.AddWithValue("NOTES", songSetSong.SongNotes);
                StartTransaction();
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }
                // Exactly one inserted row leads to the id lookup; any other count is rolled back
                // and -1 is returned.
                int ans = cmd.ExecuteNonQuery();
                if (ans == 1)
                {
                    cmdText = "SELECT MAX(Object_ID) FROM SongSetSongs";
                    cmd.CommandText = cmdText;
                    object newIDObj = cmd.ExecuteScalar();
                    if (newIDObj != null)
                    {
                        newID = Convert.ToInt32(newIDObj);
                        Commit();
                    }
                }
                else
                {
                    Rollback();
                }
            }
            catch (Exception e)
            {
                Rollback();
                System.Windows.Forms.MessageBox.Show("Unable to save song set song.\n\n" + e.Message + "\n\n" + e.StackTrace);
            }
            return newID;
        }

        #region Private Methods

        /// <summary>
        /// Inserts one attachment for the given song and returns the new SongAttachmentID. Returns
        /// -1 for a null attachment, a row count other than one, or an exception. This method
        /// neither starts nor ends a transaction. It joins the shared transaction when one is open,
        /// so the caller decides whether the insert is kept. Errors are shown in a message box.
        /// </summary>
        private int AddAttachmentToSong(SongAttachment attachment, int songID)
        {
            int ans = -1;
            int newID = -1;
            if (attachment != null)
            {
                try
                {
                    String cmdText = "INSERT INTO [SongAttachment] " +
                        "(SongAttachmentSongID, SongAttachmentName, SongAttachmentFileName, SongAttachmentTypeID, SongAttachmentFormatID, SongAttachmentDefault, SongAttachmentStartVolume, SongAttachmentMuted) " +
                        "VALUES (@SongID, @AttachmentName, @FileName, @TypeID, @FormatID, @DefaultAttachment, @StartVolume, @Muted)";

                    // The shared dbCommand is created on first use and then reused, so any
                    // bindings from its last statement are cleared below.
                    if (this.dbCommand == null)
                    {
                        this.dbCommand = new SQLiteCommand(this.dbConn);
                    }
                    // The transaction is attached before the text and parameters are set, so both
                    // the insert and the MAX query run inside it.
                    if (transaction != null)
                    {
                        dbCommand.Transaction = transaction;
                    }
                    dbCommand.CommandText = cmdText;
                    this.dbCommand.Parameters.Clear();
                    this.dbCommand.Parameters.AddWithValue("@SongID", songID);
                    this.dbCommand.Parameters.AddWithValue("@AttachmentName", attachment.AttachmentName);
                    this.dbCommand.Parameters.AddWithValue("@FileName", attachment.FileName);
                    this.dbCommand.Parameters.AddWithValue("@TypeID", attachment.AttachmentTypeID);
                    this.dbCommand.Parameters.AddWithValue("@FormatID", attachment.AttachmentFormatID);
                    this.dbCommand.Parameters.AddWithValue("@DefaultAttachment", attachment.DefaultAttachment);
                    this.dbCommand.Parameters.AddWithValue("@StartVolume", attachment.StartVolume);
                    this.dbCommand.Parameters.AddWithValue("@Muted", attachment.Muted);
                    ans = this.dbCommand.ExecuteNonQuery();
                    if (ans == 1)
                    {
                        cmdText = "SELECT MAX(SongAttachmentID) FROM [SongAttachment]";
                        dbCommand.CommandText = cmdText;
                        // Parameters are cleared before the MAX query, which takes none.
                        dbCommand.Parameters.Clear();
                        object newIDObj = this.dbCommand.ExecuteScalar();
                        if (newIDObj != null)
                        {
                            newID = Convert.ToInt32(newIDObj);
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message);

                }
            }
            return newID;
        }

        /// <summary>
        /// Reads every row of SongSets into SongSet objects; the query has no ORDER BY. A null conn
        /// or trans falls back to the shared dbConn and transaction field. With no connection at
        /// all, the thrown exception is caught and its message is returned with Status Failed.
        /// </summary>
        public DB_Result GetAllSongSets(SQLiteConnection conn, SQLiteTransaction trans, String version)
        {
            DB_Result dbResult = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand command = null;
            String queryString = "";
            try
            {
                // A connection passed by the caller takes precedence over the shared dbConn.
                if (conn == null)
                {
                    if (this.dbConn != null)
                    {
                        conn = this.dbConn;
                    }
                    else
                    {
                        throw new Exception("No db connection was provided.");
                    }
                }
                if (trans == null)
                {
                    trans = transaction;
                }

                if (!String.IsNullOrEmpty(version))
                {
                    version = version.ToLower();
                }
                queryString = "SELECT * FROM SongSets";

                command = new SQLiteCommand(queryString, conn);
                // Setting Transaction lets the read run inside an open transaction on the same
                // connection; if both trans and the shared field are null, it runs outside any
                // transaction.
                command.Transaction = trans;
                reader = command.ExecuteReader();
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        dbResult.Results = new SortablSearchableBindingList<Object>();
                        while (reader.Read())
                        {
                            SongSet set = new SongSet();
                            // Columns are read by name, so the mapping does not depend on the
                            // column order in SongSets.
                            set.SongSetID = Utils.getInt32Value(reader["SongSetID"]);
                            set.SongSetDate = Utils.getDateTimeValue(reader["SongSetDate"]);
                            set.Title = Utils.getStringValue(reader["SongSetTitle"]);
                            set.Theme = Utils.getStringValue(reader["SongSetTheme"]);
                            set.Comments = Utils.getStringValue(reader["SongSetComments"]);
                            dbResult.Results.Add(set);
                        }
                    }
                    // The reader is closed as soon as the rows are read, and the finally block
                    // closes it again on every path, including after an exception.
                    reader.Close();
                }
                
            }
            catch (Exception e)
            {
                dbResult.Status = DBCommandStatus.Failed;
                dbResult.Comments = e.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Reads every song-set entry together with its song's Title. The INNER JOIN on
        /// SongSetSongID = Song.SongID leaves out entries whose song id has no matching Song row.
        /// Connection and transaction fall back as in GetAllSongSets, and failures return Failed
        /// with the exception message.
        /// </summary>
        public DB_Result GetAllSongSetSongs(SQLiteConnection conn, SQLiteTransaction trans, String version)
        {
            DB_Result dbResult = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand command = null;
            String queryString = "";
            try
            {
                if (conn == null)
                {
                    if (this.dbConn != null)
                    {
                        conn = this.dbConn;
                    }
                    else
                    {
                        throw new Exception("No db connection was provided.");
                    }
                }
                if (trans == null)
                {
                    trans = transaction;
                }

                if (!String.IsNullOrEmpty(version))
                {
                    version = version.ToLower();
                }
                // Title comes from Song, while every other mapped column comes from SongSetSongs.
                queryString = "SELECT s.Title, sss.* FROM SongSetSongs sss INNER JOIN Song s ON sss.SongSetSongID = s.SongID";

                command = new SQLiteCommand(queryString, conn);
                command.Transaction = trans;
                reader = command.ExecuteReader();
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        dbResult.Results = new SortablSearchableBindingList<Object>();
                        while (reader.Read())
                        {
                            SongSetSong set = new SongSetSong();
                            set.SongTitle = Utils.getStringValue(reader["Title"]);
                            set.ObjectID = Utils.getInt32Value(reader["Object_ID"]);
                            set.SongSetID = Utils.getInt32Value(reader["SongSetID"]);
                            // SongSetSongID holds the song's id, so it is mapped to SongID; the
                            // entry's own key is Object_ID.
                            set.SongID = Utils.getInt32Value(reader["SongSetSongID"]);
                            set.SongKey = Utils.getStringValue(reader["SongSetSongKey"]);
                            set.Tempo = Utils.getInt32Value(reader["SongSetSongTempo"]);
                            set.LyricSize = Utils.getInt32Value(reader["SongSetSongLyricSize"]);
                            set.ChordSize = Utils.getInt32Value(reader["SongSetSongChordSize"]);
                            set.SegmentTitleSize = Utils.getInt32Value(reader["SongSetSongSegmentTitleSize"]);
                            set.ShowMetronome = Utils.getBoolValue(reader["SongSetSongShowMetronome"]);
                            set.Timing = Utils.getStringValue(reader["SongSetSongTiming"]);
                            // The query has no ORDER BY, so entries come back in database order;
                            // SongOrder carries each entry's position value.
                            set.SongOrder = Utils.getInt32Value(reader["SongSetSongOrder"]);
                            set.DefaultSong = Utils.getBoolValue(reader["SongSetSongDefault"]);
                            set.SongNotes = Utils.getStringValue(reader["SongSetSongNotes"]);
                            dbResult.Results.Add(set);
                        }
                    }
                    reader.Close();
                }
                
            }
            catch (Exception e)
            {
                dbResult.Status = DBCommandStatus.Failed;
                dbResult.Comments = e.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return dbResult;
        }

        #endregion
    
    }
}
