/*
 * Stores, changes and deletes Song rows and SongAttribute rows in a SQLite database, as part of
 * the SQLiteData class. The methods share the connection dbConn and the current transaction field,
 * which StartTransaction, Commit and Rollback manage. Each command is attached to that transaction
 * when one is open, so helper calls made inside a write run in the same unit of work. Most results
 * travel back in a DB_Result, which carries Status, Comments, Results and NumRecordsAffected. Song
 * writes also bring the song's attachment rows into line with the in-memory list. Attribute writes
 * look a row up by ID or by case-insensitive name before they insert or update it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;
using System.IO;


using System.Data.SQLite;
using alraFen.liveChord.liveLib.Classes;
using System.ComponentModel;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {

        #region local variables



        #endregion

        #region Song

       

        /// <summary>  Adds a Song record to the Database </summary>
        public DB_Result AddSong(Song song, bool createAttachments, bool showStatus, bool commit)
        {
            // songID stays at -1 unless the new row's id is read back after the insert, and the
            // branches below use that to tell the two cases apart.
            DB_Result result = new DB_Result();
            int songID = -1;

            try
            {

                // Only the status text changes here; showStatus has no effect on the database
                // work.
                if (showStatus)
                {
                    SplashScreen.UdpateStatusText("Adding song: " + song.Title + "...");
                }


                // A fresh command is built for each call instead of the shared dbCommand field
                // that UpdateSong reuses, so this insert cannot pick up parameters left over from
                // another method.
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = dbConn;

                // The insert writes 34 columns. CenterAlign is not among them, although UpdateSong
                // writes it.
                string query = "INSERT INTO [Song] (Title, SongKey, Tempo, ShowMetronome, Timing, Category, LyricSize, ChordSize, SegmentTitleSize, SongText, Genre, Copyright, Copyright2, " +
                    "Copyright3, Comments, Artist, Album, Track, Year, StrAtt1, StrAtt2, StrAtt3, StrAtt4, StrAtt5, BoolAtt1, BoolAtt2, BoolAtt3, BoolAtt4, BoolAtt5, " +
                    "IntAtt1, IntAtt2, IntAtt3, IntAtt4, IntAtt5) VALUES (@TITLE, @SONG_KEY, @TEMPO, @METRONOME, @TIMING, @CATEGORY, @LRYSIZE, @CRDSIZE, @SEGSIZE, @BODY, @GENRE, @COPYRIGHT, @COPYRIGHT2, " +
                    "@COPYRIGHT3, @COMMENTS, @ARTIST, @ALBUM, @TRACK, @YEAR, @STRATT1, @STRATT2, @STRATT3, @STRATT4, @STRATT5, @BOOLATT1, @BOOLATT2, @BOOLATT3, @BOOLATT4, @BOOLATT5, " + 
                    "@INTATT1, @INTATT2, @INTATT3, @INTATT4, @INTATT5)";
                cmd.CommandText = query;

                // Values are bound by name, so the order of these calls does not have to follow
                // the column list. CRDSIZE, for example, is added before LRYSIZE.
                cmd.Parameters.AddWithValue("TITLE", song.Title);
                cmd.Parameters.AddWithValue("SONG_KEY", song.SongKey);
                cmd.Parameters.AddWithValue("TEMPO", song.Tempo);
                cmd.Parameters.AddWithValue("METRONOME", song.MetronomeOn);
                cmd.Parameters.AddWithValue("TIMING", song.Timing);
                cmd.Parameters.AddWithValue("CATEGORY", song.Category);
                cmd.Parameters.AddWithValue("CRDSIZE", song.ChordSize);
                cmd.Parameters.AddWithValue("LRYSIZE", song.LyricSize);
                cmd.Parameters.AddWithValue("SEGSIZE", song.SegmentTitleSize);
                cmd.Parameters.AddWithValue("BODY", song.Body);
                cmd.Parameters.AddWithValue("GENRE", song.Genre);

                cmd.Parameters.AddWithValue("COPYRIGHT", song.Copyright);
                cmd.Parameters.AddWithValue("COPYRIGHT2", song.Copyright2);
                cmd.Parameters.AddWithValue("COPYRIGHT3", song.Copyright3);
                cmd.Parameters.AddWithValue("COMMENTS", song.Comment);
                cmd.Parameters.AddWithValue("ARTIST", song.Artist);
                cmd.Parameters.AddWithValue("ALBUM", song.AlbumName);

                cmd.Parameters.AddWithValue("TRACK", song.Track);
                cmd.Parameters.AddWithValue("YEAR", song.Year);

                cmd.Parameters.AddWithValue("STRATT1", song.sAtt1);
                cmd.Parameters.AddWithValue("STRATT2", song.sAtt2);
                cmd.Parameters.AddWithValue("STRATT3", song.sAtt3);
                cmd.Parameters.AddWithValue("STRATT4", song.sAtt4);
                cmd.Parameters.AddWithValue("STRATT5", song.sAtt5);

                cmd.Parameters.AddWithValue("BOOLATT1", song.bAtt1);
                cmd.Parameters.AddWithValue("BOOLATT2", song.bAtt2);
                cmd.Parameters.AddWithValue("BOOLATT3", song.bAtt3);
                cmd.Parameters.AddWithValue("BOOLATT4", song.bAtt4);
                cmd.Parameters.AddWithValue("BOOLATT5", song.bAtt5);

                cmd.Parameters.AddWithValue("INTATT1", song.iAtt1);
                cmd.Parameters.AddWithValue("INTATT2", song.iAtt2);
                cmd.Parameters.AddWithValue("INTATT3", song.iAtt3);
                cmd.Parameters.AddWithValue("INTATT4", song.iAtt4);
                cmd.Parameters.AddWithValue("INTATT5", song.iAtt5);


                // When commit is true, this method opens its own transaction and ends it on every
                // path. When commit is false, it runs inside whatever transaction the caller
                // already has open, if any, and leaves the commit or rollback to that caller.
                if (commit) StartTransaction();
                // The transaction is attached only after it has been started, because
                // StartTransaction is what fills the transaction field.
                if (transaction != null) cmd.Transaction = transaction;

                // Exactly one affected row counts as a successful insert. Any other count falls
                // through to the "No records were affected" branch.
                int numrecs = cmd.ExecuteNonQuery();
                if (numrecs == 1)
                {

                    // last_insert_rowid() gives the rowid of the latest insert on this connection.
                    // FROM Song makes it appear once per Song row, but ExecuteScalar takes only
                    // the first column of the first row, and that value is the same on every row.
                    query = "SELECT last_insert_rowid() FROM Song";
                    cmd.CommandText = query;
                    object oresult = cmd.ExecuteScalar();
                    if (oresult != null)
                    {
                        // Convert.ToInt32 narrows the 64-bit integer that SQLite returns into the
                        // int that the rest of the code uses for song ids.
                        songID = Convert.ToInt32(oresult);
                    }

                    if (songID != -1)
                    {
                        int numHints = 0;
                        // Reloading the row means the caller gets the stored song, with its
                        // assigned id, rather than the object that was passed in.
                        Song newSong = GetSong(songID);
                        if (newSong != null)
                        {
                            if (createAttachments)
                            {

                                // Each attachment is inserted under the new songID. numHints
                                // counts successes, and the loop stops at the first id that is
                                // zero or below, so the attachments after a failure are not tried.
                                foreach (SongAttachment attach in song.SongAttachments)
                                {
                                    int attachID = AddAttachmentToSong(attach, songID);
                                    if (attachID > 0)
                                    {
                                        numHints++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }

                                // Example: with 3 attachments, if the second fails then numHints
                                // is 1, which is not 3, so the result is Failed. The insert is
                                // rolled back only when this method owns the transaction.
                                if (numHints != song.SongAttachments.Count)
                                {
                                    //song is no good without its attachments. need to roll back this insert.

                                    string message = "Unable to save the song." + Environment.NewLine + "Failed to save the song attachments.";

                                    Logger.WriteToLog(message);

                                    result.Status = DBCommandStatus.Failed;
                                    result.Comments = message;
                                    if (commit) Rollback();
                                }
                            }

                            // && binds tighter than ||, so this reads as (createAttachments &&
                            // every attachment saved) || !createAttachments. It is therefore false
                            // exactly when the failure branch above has just run.
                            if (createAttachments && numHints == song.SongAttachments.Count || !createAttachments)
                            {
                                if (commit) Commit();

                                // The reloaded newSong is returned, not the song argument.
                                result.Results.Add(newSong);
                                result.Status = DBCommandStatus.Success;
                                result.Comments = "Your song was successfully created.";

                            }
                        }
                        else
                        {
                            // The row was inserted and its id read back, but GetSong found
                            // nothing, so the insert is treated as failed.
                            result.Status = DBCommandStatus.Failed;
                            result.Comments = "Unable to save the song." + Environment.NewLine + "Could not locate the song after it was inserted.";

                            Logger.WriteToLog("Unable to save the song." + Environment.NewLine + "Could not locate the song after it was inserted.");

                            if (commit) Rollback();
                        }
                    }
                    else
                    {

                        // This branch runs when last_insert_rowid() gave no value, so songID was
                        // never set.
                        string message = "Unable to save the song." + Environment.NewLine + "No record was added to the database.";
                        Logger.WriteToLog(message);

                        result.Status = DBCommandStatus.Failed;
                        result.Comments = message;
                        if (commit) Rollback();
                    }
                }
                else
                {
                    // Unlike the other failure branches, this one writes nothing to the log.
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Unable to save the song." + Environment.NewLine + "No records were affected.";
                    if (commit) Rollback();
                }


            }
            catch (Exception ex)
            {
                // Any exception from the insert, the read-back or the attachment helpers lands
                // here. The full exception is logged, and the caller sees only its message.
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Unable to save song." + Environment.NewLine + ex.Message;
                Logger.WriteToLog(Utils.FormatExceptionMessage(ex, true));

                if (commit) Rollback();
            }
            return result;

        }

        /// <summary>
        /// Updates a Song record in the Database 
        /// </summary>
        public int UpdateSong(Song song)
        {
            // The return value is 0 when the song row was not updated, and -1 when an attachment
            // add or update failed and was rolled back. Otherwise it is 1 plus the number of
            // attachments removed, added or updated. Example: 1 stale attachment removed, 1 new
            // one added and 2 existing ones updated give 1+1+1+2 = 5.
            int result = 0;
            bool isRollback = false;

            try
            {
                // dbCommand is a shared field, created on first use and then reused by later
                // calls.
                if (dbCommand == null)
                {
                    dbCommand = new SQLiteCommand(dbConn);
                }

                // This update also writes CenterAlign, which AddSong does not set.
                string query = "UPDATE Song SET Title = @TITLE, SongKey = @SONGKEY, Tempo = @TEMPO, ShowMetronome = @METRONOME, Timing = @TIMING, Category = @CATEGORY, " +
                    "LyricSize = @LYRIC_SIZE, ChordSize = @CHORD_SIZE, SegmentTitleSize = @SEGMENT_TITLE_SIZE, CenterAlign = @CENTER_ALIGN, SongText = @BODY, Genre = @GENRE, Copyright = @COPYRIGHT, " +
                    "Copyright2 = @COPYRIGHT2, Copyright3 = @COPYRIGHT3, Comments = @COMMENTS, Artist = @ARTIST, ALBUM = @ALBUM, Track = @TRACK, Year = @YEAR, " + 
                    "StrAtt1 = @STRATT1, StrAtt2 = @STRATT2, StrAtt3 = @STRATT3, StrAtt4 = @STRATT4, StrAtt5 = @STRATT5, " +
                    "BoolAtt1 = @BOOLATT1, BoolAtt2 = @BOOLATT2, BoolAtt3 = @BOOLATT3, BoolAtt4 = @BOOLATT4, BoolAtt5 = @BOOLATT5, " +
                    "IntAtt1 = @INTATT1, IntAtt2 = @INTATT2, IntAtt3 = @INTATT3, IntAtt4 = @INTATT4, IntAtt5 = @INTATT5 " +
                    "WHERE SongID = @SONG_ID";

                dbCommand.CommandText = query;

                // The parameters are cleared because dbCommand is reused, and values from an
                // earlier call would otherwise still be attached.
                dbCommand.Parameters.Clear();

                dbCommand.Parameters.AddWithValue("TITLE", song.Title);
                dbCommand.Parameters.AddWithValue("SONGKEY", song.SongKey);
                dbCommand.Parameters.AddWithValue("TEMPO", song.Tempo);
                dbCommand.Parameters.AddWithValue("METRONOME", song.MetronomeOn);
                dbCommand.Parameters.AddWithValue("TIMING", song.Timing);
                dbCommand.Parameters.AddWithValue("CATEGORY", song.Category);
                dbCommand.Parameters.AddWithValue("LYRIC_SIZE", song.LyricSize);
                dbCommand.Parameters.AddWithValue("CHORD_SIZE", song.ChordSize);
                dbCommand.Parameters.AddWithValue("SEGMENT_TITLE_SIZE", song.SegmentTitleSize);
                dbCommand.Parameters.AddWithValue("CENTER_ALIGN", song.CenterAlign);
                dbCommand.Parameters.AddWithValue("BODY", song.Body);
                dbCommand.Parameters.AddWithValue("GENRE", song.Genre);

                dbCommand.Parameters.AddWithValue("SONG_ID", song.SongID);



                dbCommand.Parameters.AddWithValue("COPYRIGHT", song.Copyright);
                dbCommand.Parameters.AddWithValue("COPYRIGHT2", song.Copyright2);
                dbCommand.Parameters.AddWithValue("COPYRIGHT3", song.Copyright3);
                dbCommand.Parameters.AddWithValue("COMMENTS", song.Comment);
                dbCommand.Parameters.AddWithValue("ARTIST", song.Artist);
                dbCommand.Parameters.AddWithValue("ALBUM", song.AlbumName);

                dbCommand.Parameters.AddWithValue("TRACK", song.Track);
                dbCommand.Parameters.AddWithValue("YEAR", song.Year);

                dbCommand.Parameters.AddWithValue("STRATT1", song.sAtt1);
                dbCommand.Parameters.AddWithValue("STRATT2", song.sAtt2);
                dbCommand.Parameters.AddWithValue("STRATT3", song.sAtt3);
                dbCommand.Parameters.AddWithValue("STRATT4", song.sAtt4);
                dbCommand.Parameters.AddWithValue("STRATT5", song.sAtt5);

                dbCommand.Parameters.AddWithValue("BOOLATT1", song.bAtt1);
                dbCommand.Parameters.AddWithValue("BOOLATT2", song.bAtt2);
                dbCommand.Parameters.AddWithValue("BOOLATT3", song.bAtt3);
                dbCommand.Parameters.AddWithValue("BOOLATT4", song.bAtt4);
                dbCommand.Parameters.AddWithValue("BOOLATT5", song.bAtt5);

                dbCommand.Parameters.AddWithValue("INTATT1", song.iAtt1);
                dbCommand.Parameters.AddWithValue("INTATT2", song.iAtt2);
                dbCommand.Parameters.AddWithValue("INTATT3", song.iAtt3);
                dbCommand.Parameters.AddWithValue("INTATT4", song.iAtt4);
                dbCommand.Parameters.AddWithValue("INTATT5", song.iAtt5);


                // Unlike AddSong, this method always starts its own transaction, so it ends the
                // transaction itself on every path.
                StartTransaction();
                if (transaction != null) dbCommand.Transaction = transaction;

                int numRecsAffected = dbCommand.ExecuteNonQuery();
                // Attachments are brought into line only when exactly one Song row matched SongID.
                if (numRecsAffected == 1)
                {
                    result = 1;

                    //now's a good time to make sure the database is in sync with the list of song attachments

                    List<SongAttachment> currentAttachments = GetSongAttachments(song.SongID);
                    // Attachments stored in the database but no longer held by the song are
                    // deleted. A removal that does not return 1 is simply not counted, and it does
                    // not set isRollback.
                    if (currentAttachments != null && currentAttachments.Count > 0)
                    {
                        foreach (SongAttachment attach in currentAttachments)
                        {
                            if (!song.ContainsSongAttachment(attach))
                            {
                                //attachment needs to be removed from database
                                int x = RemoveSongAttachmentFromSong(attach.AttachmentID);
                                if (x == 1)
                                {
                                    result++;
                                }
                            }
                        }
                    }
                    
                    //now add or update all existing attachments
                    foreach (SongAttachment attach in song.SongAttachments)
                    {
                        // An AttachmentID of -1 marks an attachment that has not been stored yet.
                        // Once it is added, its new id is written back onto the in-memory object,
                        // so a later call updates it instead of adding it again.
                        if (attach.AttachmentID == -1)
                        {
                            //new attachment; add to database
                            int attachID = AddAttachmentToSong(attach, song.SongID);
                            if (attachID != -1)
                            {
                                attach.AttachmentID = attachID;
                                result++;
                            }
                            else
                            {
                                // The first failed add stops the loop, and the whole update,
                                // including the song row, is rolled back below.
                                isRollback = true;
                                break;
                            }
                        }
                        else
                        {
                            //update attachment
                            if (UpdateSongAttachment(attach))
                            {
                                result++;
                            }
                            else
                            {
                                isRollback = true;
                                break;
                            }
                        }
                    }

                    // This runs before the commit-or-rollback decision, whatever isRollback holds,
                    // and its return value is not checked.
                    UpdateSongAttributes(song.SongID, song.SongAttributes);

                    if (!isRollback)
                    {
                        Commit();
                    }
                    else
                    {
                        Rollback();
                        // A result of -1 lets the caller tell an attachment failure apart from 0,
                        // which means the song row itself was not found.
                        result = -1;
                    }
                }
                else
                {
                    result = 0;
                    Rollback();
                }

                return result;
            }
            catch (Exception e)
            {
                // After an exception, the method rolls back and shows a message box with the stack
                // trace. It then returns whatever count it had reached, which may be positive.
                Rollback();
                MessageBox.Show("Unable to update the song.\n\n" + e.Message + "\n\n" + e.StackTrace);
            }
            return result;
        }

 
        /// <summary> Deletes a song from the  Database </summary>
        public DB_Result RemoveSong(int songID, string songName)
        {
            // On success Status is never set here, so it keeps the value that DB_Result starts
            // with.
            DB_Result result = new DB_Result();

            // The transaction is opened before the try block. That way the attachment removal, the
            // set-membership removal and the Song delete can all share it, and the catch block can
            // roll all of them back.
            StartTransaction();

            try
            {
                //remove all of the song attachments
                int attachmentsRemoved = RemoveAttachmentsFromSong(songID);

                //remove the song from the song sets, then remove the song
                int records = RemoveSongFromSongSets(songID);

                SQLiteCommand cmd = new SQLiteCommand(dbConn);
                if (transaction != null) cmd.Transaction = transaction;
                // songID is an int, so only its digits are formatted into the SQL text. It is not
                // bound as a parameter.
                string query = "DELETE FROM Song WHERE SongID = " + songID;
                cmd.CommandText = query;

                int numrecs = cmd.ExecuteNonQuery();
                // The commit happens before numrecs is checked, so the attachment and set removals
                // are kept even when no Song row matched.
                Commit();

                if (numrecs > 0)
                {
                    result.Comments = "Song \"" + songName + "\" was successfully deleted.";
                }
                else
                {
                    result.Comments = "No songs were deleted.";
                }
                // Example: 2 attachments, 3 set entries and 1 song row give NumRecordsAffected =
                // 6.
                result.NumRecordsAffected = attachmentsRemoved + records + numrecs;
            }
            catch (Exception)
            {
                // The exception is discarded. Only a generic message naming the song reaches the
                // caller.
                result.Comments = "Failed to delete the song \"" + songName + "\".";
                result.Status = DBCommandStatus.Failed;
                Rollback();
            }
            return result;
        }

        #endregion

        #region SongSet


        /// <summary> Removes a song from the song sets </summary>
        public int RemoveSongFromSongSets(int songID)
        {
            // The delete matches SongSetSongID against the given songID, and the affected count
            // goes back to the caller. There is no try block here, so errors propagate to the
            // caller, which RemoveSong catches.
            string query = "DELETE FROM SongSetSongs WHERE SongSetSongID = " + songID;
            SQLiteCommand cmd = new SQLiteCommand(dbConn);
            // The delete joins the open transaction so that RemoveSong can commit or roll it back
            // together with the Song delete.
            if (transaction != null) cmd.Transaction = transaction;
            cmd.CommandText = query;

            return cmd.ExecuteNonQuery();
        }

        #endregion

        #region Directory Properties

        /// <summary>
        /// Every SongAttribute row is loaded into a DataTable sorted by name. Results holds three
        /// objects at fixed positions: the BindingSource at 0, the DataTable at 1 and the adapter
        /// at 2. Callers that save edits must read them by position.
        /// </summary>
        public DB_Result GetBindableSongAttributes()
        {
            DB_Result result = new DB_Result();


            SQLiteDataAdapter songsDataAdapter = null;
            SQLiteCommand songsCmd = null;
            DataTable songsTbl = new DataTable();
            BindingSource songsBindingSrc = new BindingSource();

            string query = "";

            try
            {
                query = "SELECT * FROM SongAttribute ORDER BY SongAttributeName";

                songsCmd = new SQLiteCommand(query, dbConn);
                if (transaction != null) songsCmd.Transaction = transaction;

                songsDataAdapter = new SQLiteDataAdapter(songsCmd);
                // The RowUpdated handler is attached before the command builder is created, so it
                // is already in place when the adapter later writes changes back.
                songsDataAdapter.RowUpdated += ResetFailedCommand;
                // The command builder is never read again. Creating it links it to the adapter,
                // which lets the adapter generate insert, update and delete commands from the
                // SELECT when Update is called on it.
                SQLiteCommandBuilder cmdBldr = new SQLiteCommandBuilder(songsDataAdapter);
                // Fill runs the SELECT right away. Later edits made through the binding source are
                // saved only if the caller calls Update on the returned adapter.
                songsDataAdapter.Fill(songsTbl);

                songsBindingSrc.DataSource = songsTbl;

                result.Results.Add(songsBindingSrc);
                result.Results.Add(songsTbl);
                result.Results.Add(songsDataAdapter);

                result.Status = DBCommandStatus.Success;

            }
            catch (Exception er)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = er.Message;
            }

            return result;
        }

        /// <summary>
        /// Results is replaced with a new sortable list only when rows exist. With no rows, Results
        /// keeps whatever DB_Result starts with, and Status keeps its starting value on every path
        /// except an exception.
        /// </summary>
        public DB_Result GetSongAttibutes()
        {
            DB_Result result = new DB_Result();

            SQLiteDataReader sqlData = null;
            SQLiteCommand sqlCommand = null;

            string query = "";

            try
            {


                query = "SELECT * FROM SongAttribute ORDER BY SongAttributeName";
                
                sqlCommand = new SQLiteCommand(query, dbConn);
                if (transaction != null) sqlCommand.Transaction = transaction;

                sqlData = sqlCommand.ExecuteReader();

                if (sqlData != null)
                {
                    if (sqlData.HasRows)
                    {
                        result.Results = new SortablSearchableBindingList<object>();

                        while (sqlData.Read())
                        {
                            // Each row becomes one SongAttribute, built from its ID, name and
                            // comments columns.
                            SongAttribute songAttribute = new SongAttribute();

                            songAttribute.AttributeID = Utils.getInt32Value(sqlData["SongAttributeID"]);
                            songAttribute.AttributeName = Utils.getStringValue(sqlData["SongAttributeName"]);
                            songAttribute.AttributeComments = Utils.getStringValue(sqlData["SongAttributeComments"]);
                           
                            result.Results.Add(songAttribute);
                        }

                    }
                    // The reader is closed here as well as in the finally block, which covers the
                    // paths where an exception skips this line.
                    sqlData.Close();
                }
            }
            catch (Exception e)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = e.Message;
            }
            finally
            {

                if (sqlData != null)
                {
                    sqlData.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// The ID is bound as a parameter, and every matching row is added to Results. When nothing
        /// matches, Results stays empty and Comments stays unset, and callers such as
        /// UpdateSongAttribute read that through DB_Result.ValidateResult.
        /// </summary>
        public DB_Result GetSongAttributeByID(int attributeID)
        {
            DB_Result dbresult = new DB_Result();

            SQLiteDataReader dbResults = null;

            try
            {

                string query = "SELECT * FROM SongAttribute WHERE SongAttributeID = @ATTRIBUTE_ID";
                SQLiteCommand cmd = new SQLiteCommand(query, dbConn);
                cmd.Parameters.AddWithValue("ATTRIBUTE_ID", attributeID);
                if (transaction != null) cmd.Transaction = transaction;

                dbResults = cmd.ExecuteReader();
                if (dbResults != null && dbResults.HasRows)
                {
                    while (dbResults.Read())
                    {
                        SongAttribute songAttribute = new SongAttribute();

                        songAttribute.AttributeID = Utils.getInt32Value(dbResults["SongAttributeID"]);
                        songAttribute.AttributeName = Utils.getStringValue(dbResults["SongAttributeName"]);
                        songAttribute.AttributeComments = Utils.getStringValue(dbResults["SongAttributeComments"]);
                        
                        dbresult.Results.Add(songAttribute);
                        // Comments is set only when at least one row was read, so an unset
                        // Comments also shows that nothing matched.
                        dbresult.Comments = "Got the Song Attribute.";
                    }
                }


            }
            catch (Exception e)
            {
                dbresult.Status = DBCommandStatus.Failed;
                dbresult.Comments = "Failed to get the Song Attribute for id: " + attributeID + "." + Environment.NewLine + e.Message;
            }
            finally
            {

                if (dbResults != null)
                {
                    dbResults.Close();
                }
            }
            return dbresult;
        }

        /// <summary>
        /// Both sides of the comparison are uppercased, so the match ignores case. Example: "fast"
        /// is sent as "FAST" and matches a stored "Fast".
        /// </summary>
        public DB_Result GetSongAttributeByName(string attributeName)
        {
            DB_Result dbresult = new DB_Result();

            SQLiteDataReader dbResults = null;

            try
            {

                // An empty or null name fails straight away, before any query runs. The finally
                // block still runs, and finds no reader to close.
                if (String.IsNullOrEmpty(attributeName))
                {
                    dbresult.Status = DBCommandStatus.Failed;
                    dbresult.Comments = "No attribute name specified.";
                    return dbresult;
                }

                string query = "SELECT * FROM SongAttribute WHERE UPPER(SongAttributeName) = @ATTRIBUTE_NAME";
                SQLiteCommand cmd = new SQLiteCommand(query, dbConn);
                cmd.Parameters.AddWithValue("ATTRIBUTE_NAME", attributeName.ToUpper());
                
                if (transaction != null) cmd.Transaction = transaction;

                dbResults = cmd.ExecuteReader();
                if (dbResults != null && dbResults.HasRows)
                {
                    while (dbResults.Read())
                    {
                        SongAttribute songAttribute = new SongAttribute();

                        songAttribute.AttributeID = Utils.getInt32Value(dbResults["SongAttributeID"]);
                        songAttribute.AttributeName = Utils.getStringValue(dbResults["SongAttributeName"]);
                        songAttribute.AttributeComments = Utils.getStringValue(dbResults["SongAttributeComments"]);

                        dbresult.Results.Add(songAttribute);
                        dbresult.Comments = "Got the Song Attribute.";
                    }
                }
            }
            catch (Exception e)
            {
                dbresult.Status = DBCommandStatus.Failed;
                dbresult.Comments = "Failed to get the Song Attribute: " + attributeName + "." + Environment.NewLine + e.Message;
            }
            finally
            {

                if (dbResults != null)
                {
                    dbResults.Close();
                }
            }
            return dbresult;
        }

        /// <summary>
        /// A null attribute is reported as Success with nothing changed, which differs from
        /// RemoveSongAttribute, where null is reported as Failed.
        /// </summary>
        public DB_Result UpdateSongAttribute(SongAttribute songAttribute)
        {
            DB_Result result = new DB_Result();

            try
            {
                if (songAttribute == null)
                {
                    result.Status = DBCommandStatus.Success;
                    result.Comments = "No Song Attribute was provided to update.";
                    return result;
                }

                // A result that ValidateResult scores above zero is taken to mean the attribute
                // already exists. Otherwise the code falls through to adding it.
                DB_Result tempResults = GetSongAttributeByID(songAttribute.AttributeID);

                if (DB_Result.ValidateResult(tempResults) > 0)
                {
                    // The transaction is started only on the update branch. The add branch below
                    // runs without one unless a caller already has one open.
                    StartTransaction();

                    string query = "UPDATE SongAttribute Set SongAttributeName = @NAME, SongAttributeComments = @COMMENTS WHERE SongAttributeID = @ATT_ID";
                    // The transaction is passed in through the constructor rather than assigned
                    // afterwards as the other methods do.
                    SQLiteCommand cmd = new SQLiteCommand(query, dbConn, transaction);

                    cmd.Parameters.AddWithValue("NAME", songAttribute.AttributeName);
                    cmd.Parameters.AddWithValue("COMMENTS", songAttribute.AttributeComments);
                    cmd.Parameters.AddWithValue("ATT_ID", songAttribute.AttributeID);

                    int numRecords = cmd.ExecuteNonQuery();
                    if (numRecords == 1)
                    {
                        // The row is read again inside the still-open transaction, before the
                        // commit, so the returned attribute holds the values that are about to be
                        // committed.
                        DB_Result tempRes = GetSongAttributeByID(songAttribute.AttributeID);
                        if (DB_Result.ValidateResult(tempRes) > 0)
                        {
                            Commit();

                            result.Status = DBCommandStatus.Success;
                            result.Comments = "Successfully updated the Song Attribute.";
                            result.Results.Add(tempRes.Results[0] as SongAttribute);
                            result.NumRecordsAffected = 1;
                        }
                        else
                        {
                            // This exception and the one below go to the catch block, which rolls
                            // back the update.
                            throw new Exception("Could not locate the Song Attribute after it was updated.");
                        }
                    }
                    else
                    {
                        throw new Exception("No rows were updated.");
                    }

                }
                else
                {
                    // AddSongAttribute first searches by name. If an attribute with that name
                    // already exists, the existing row comes back here instead of a new insert.
                    DB_Result tempRes = AddSongAttribute(songAttribute, false);
                    if (DB_Result.ValidateResult(tempRes) > 0)
                    {
                        result.Status = tempRes.Status;
                        result.Results = tempRes.Results;
                        result.Comments = "The Song Attribute value was created.";
                    }
                }

            }
            catch (Exception e)
            {
                // Rollback is called on every exception, including ones raised before any
                // transaction was started.
                Rollback();
                result.Status = DBCommandStatus.Failed;
                result.Comments = "The Song Attribute value was not updated." + Environment.NewLine + e.Message;
            }

            return result;
        }

        /// <summary>
        /// A null attribute fails before any transaction is started, so this early return has
        /// nothing to roll back.
        /// </summary>
        public DB_Result RemoveSongAttribute(SongAttribute songAttribute)
        {
            DB_Result result = new DB_Result();

            if (songAttribute == null)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "No Song Attribute was provided to remove.";
                return result;
            }

            StartTransaction();

            try
            {

                SQLiteCommand cmd = new SQLiteCommand(dbConn);

                if (transaction != null) cmd.Transaction = transaction;

                // AttributeID is an int, so only digits are formatted into the SQL text.
                string query = "DELETE FROM SongAttribute WHERE SongAttributeID = " + songAttribute.AttributeID;
                cmd.CommandText = query;

                result.NumRecordsAffected = cmd.ExecuteNonQuery();
                // The commit happens before the count is checked, so a delete that matched no rows
                // still ends the transaction normally.
                Commit();

                if (result.NumRecordsAffected > 0)
                {
                    result.Comments = "Song Attribute \"" + songAttribute.AttributeName + "\" was successfully deleted.";
                }
                else
                {
                    result.Comments = "No Song Attributes were deleted.";
                }

            }
            catch (Exception)
            {
                result.Comments = "Failed to delete the Song Attribute \"" + songAttribute.AttributeName + "\".";
                result.Status = DBCommandStatus.Failed;
                Rollback();
            }
            return result;
        }

        /// <summary>
        /// An existing attribute with the same name, compared without regard to case, is returned
        /// as Success with NumRecordsAffected 0 instead of being inserted a second time. This
        /// method never starts or commits a transaction. It joins the caller's transaction if one
        /// is open.
        /// </summary>
        public DB_Result AddSongAttribute(SongAttribute songAttribute, bool showStatus)
        {
            DB_Result result = new DB_Result();

            try
            {
                DB_Result searchResults = GetSongAttributeByName(songAttribute.AttributeName);
                if (DB_Result.ValidateResult(searchResults) > 0)
                {
                    // The first match is used when more than one row shares the name.
                    SongAttribute temp = searchResults.Results[0] as SongAttribute;
                    if (temp != null)
                    {
                        result.Status = DBCommandStatus.Success;
                        result.Comments = "The song attribute already exists.";
                        result.Results.Add(temp);
                        result.NumRecordsAffected = 0;
                        return result;
                    }
                    else
                    {
                        result.Status = DBCommandStatus.Failed;
                        result.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine + "Found an object but it was not a Song Attribute.";
                        return result;
                    }
                }

                if (showStatus)
                {
                    SplashScreen.UdpateStatusText("Adding Song Attribute: " + songAttribute.AttributeName + "...");
                }

                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = dbConn;

                // With no open transaction, the insert stands by itself as soon as it runs.
                if (transaction != null) cmd.Transaction = transaction;

                string query = "INSERT INTO SongAttribute (SongAttributeName, SongAttributeComments) VALUES (@NAME, @COMMENTS)";
                cmd.CommandText = query;

                cmd.Parameters.AddWithValue("NAME", songAttribute.AttributeName);
                cmd.Parameters.AddWithValue("COMMENTS", songAttribute.AttributeComments);

                int numrecs = cmd.ExecuteNonQuery();

                if (numrecs == 1)
                {

                    // The new row is found again by name, not through last_insert_rowid(). Because
                    // of the duplicate check above, that name leads to a single row when the check
                    // ran before the insert.
                    searchResults = GetSongAttributeByName(songAttribute.AttributeName);
                    if (searchResults != null && searchResults.HasResults)
                    {
                        SongAttribute newMP3Att = searchResults.Results[0] as SongAttribute;
                        if (newMP3Att != null)
                        {
                            result.Results.Add(newMP3Att);
                            // NumRecordsAffected goes from 0 to 1 here. On success Status is left
                            // at the value that DB_Result starts with.
                            ++result.NumRecordsAffected;
                        }
                        else
                        {
                            result.Status = DBCommandStatus.Failed;
                            result.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine + "The Song Attribute could not be located after it was added.";
                        }
                    }
                    else
                    {
                        result.Status = DBCommandStatus.Failed;
                        result.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine + "The Song Attribute could not be located after it was added.";
                    }
                }
                else
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine + "Unable to add the Song Attribute.  No records were added.";
                }
            }
            catch (Exception e)
            {
                result.Status = DBCommandStatus.Failed;
                // songAttribute.AttributeName is read again here, so this message is built from
                // the same name the lookup used.
                result.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + "." + Environment.NewLine + e.Message;
            }
            return result;
        }

        /// <summary>
        /// The three attributes are added in a fixed order: Fast, Medium, then Slow. Because
        /// AddSongAttribute returns an attribute that already exists, running this a second time
        /// yields the stored rows without duplicates. Status is never set, so callers must read
        /// Results and Comments. Example: if only Medium fails, Results holds 2 attributes and
        /// Comments holds Medium's message followed by a newline.
        /// </summary>
        public DB_Result AddDefaultSongAttributes()
        {
            DB_Result dbResult = new DB_Result();

            DB_Result tempResult = null;

            // showStatus is true, so each add updates the splash-screen status text.
            tempResult = this.AddSongAttribute(new SongAttribute(-1, "Fast", ""), true);
            if (DB_Result.ValidateResult(tempResult) > 0)
            {
                dbResult.Results.Add(tempResult.Results[0]);
            }
            else
            {
                // Failure messages are appended rather than assigned, so the messages from all
                // three calls are kept, one per line.
                dbResult.Comments += tempResult.Comments + Environment.NewLine;
            }

            tempResult = this.AddSongAttribute(new SongAttribute(-1, "Medium", ""), true);
            if (DB_Result.ValidateResult(tempResult) > 0)
            {
                dbResult.Results.Add(tempResult.Results[0]);
            }
            else
            {
                dbResult.Comments += tempResult.Comments + Environment.NewLine;
            }

            tempResult = this.AddSongAttribute(new SongAttribute(-1, "Slow", ""), true);
            if (DB_Result.ValidateResult(tempResult) > 0)
            {
                dbResult.Results.Add(tempResult.Results[0]);
            }
            else
            {
                dbResult.Comments += tempResult.Comments + Environment.NewLine;
            }

            return dbResult;
        }

        #endregion


    }

}
