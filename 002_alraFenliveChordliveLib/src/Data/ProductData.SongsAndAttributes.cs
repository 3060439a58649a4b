/*
 * Stores songs and song attributes in a SQLite database, using the connection, transaction and
 * command members shared across the partial ProductData class. Song writes (add, update, remove)
 * put the song row and its attachment rows in one transaction through StartTransaction, Commit and
 * Rollback, so a song and its attachments are saved or discarded together. Attribute reads turn
 * SongAttribute rows into SongAttribute objects and return them in a DB_Result. The attribute
 * writes reuse those reads: adding first looks for an existing name, updating first looks for an
 * existing id, and restoring defaults deletes every row and then adds three fixed names again.
 * Most methods catch their errors and report them through a MessageBox or through DB_Result status
 * and comments.
 */
using System; 
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.liveLib.Data
{ // BEGIN NAMESPACE

    public partial class ProductData
    { // BEGIN CLASS

        //-------------------
        // begin function AddSong
        public int AddSong(Song song, bool showStatus)
        {

            // initialize variables
            int returnValue = -1;
            // Returns the new SongID on success and -1 otherwise. The -1 covers an insert that did
            // not add exactly one row, a failed attachment and any exception. The showStatus flag
            // only controls the splash-screen message.
            try {

                // update the splash screen to show that the song is being added
                if (showStatus)
                    SplashScreen.UdpateStatusText("Adding song: " + song.Title + "...");

                // create insert command
                SQLiteCommand addCommand = new SQLiteCommand();
                // A fresh command is built for each call, so no parameters carry over from earlier
                // calls. UpdateSong works differently and reuses the shared dbCommand field.
                addCommand.Connection = dbConn;
                // The column list and the VALUES list must stay in the same order as each other.
                // Parameters are bound by name below, so the order of the AddWithValue calls does
                // not matter; CRDSIZE is added before LRYSIZE even though LRYSIZE comes first
                // here.
                String addCommandText = "INSERT INTO [Song] "
                            + "(Title, SongKey, Tempo, ShowMetronome, Timing, Category, LyricSize, ChordSize, SegmentTitleSize, SongText, "
                            + "Genre, Copyright, Copyright2, Copyright3, Comments, Artist, Album, Track, Year, "
                            + "StrAtt1, StrAtt2, StrAtt3, StrAtt4, StrAtt5, "
                            + "BoolAtt1, BoolAtt2, BoolAtt3, BoolAtt4, BoolAtt5,"
                            + "IntAtt1, IntAtt2, IntAtt3, IntAtt4, IntAtt5) "
                            + "VALUES (@TITLE, @SONG_KEY, @TEMPO, @METRONOME, @TIMING, @CATEGORY, @LRYSIZE,  @CRDSIZE, @SEGSIZE, @BODY, "
                            + "@GENRE, @COPYRIGHT, @COPYRIGHT2, @COPYRIGHT3, @COMMENTS, @ARTIST, @ALBUM, @TRACK, @YEAR, "
                            + "@STRATT1, @STRATT2, @STRATT3, @STRATT4, @STRATT5, "
                            + "@BOOLATT1, @BOOLATT2, @BOOLATT3, @BOOLATT4, @BOOLATT5,"
                            + "@INTATT1, @INTATT2, @INTATT3, @INTATT4, @INTATT5)";
                addCommand.CommandText = addCommandText;
                // Each @ placeholder in the statement has a parameter with the same name here.
                // Adding a column means adding both the placeholder and its parameter.
                addCommand.Parameters.AddWithValue("TITLE", song.Title);
                addCommand.Parameters.AddWithValue("SONG_KEY", song.SongKey);
                addCommand.Parameters.AddWithValue("TEMPO", song.Tempo);
                // Several property names differ from their column names: MetronomeOn goes to
                // ShowMetronome, Body to SongText, Comment to Comments and AlbumName to Album.
                // Match each value to its column by the placeholder, not by the spelling.
                addCommand.Parameters.AddWithValue("METRONOME", song.MetronomeOn);
                addCommand.Parameters.AddWithValue("TIMING", song.Timing);
                addCommand.Parameters.AddWithValue("CATEGORY", song.Category);
                addCommand.Parameters.AddWithValue("CRDSIZE", song.ChordSize);
                addCommand.Parameters.AddWithValue("LRYSIZE", song.LyricSize);
                addCommand.Parameters.AddWithValue("SEGSIZE", song.SegmentTitleSize);
                addCommand.Parameters.AddWithValue("BODY", song.Body);

                // audio info
                addCommand.Parameters.AddWithValue("GENRE", song.Genre);
                addCommand.Parameters.AddWithValue("COPYRIGHT", song.Copyright);
                addCommand.Parameters.AddWithValue("COPYRIGHT2", song.Copyright2);
                addCommand.Parameters.AddWithValue("COPYRIGHT3", song.Copyright3);
                addCommand.Parameters.AddWithValue("COMMENTS", song.Comment);
                addCommand.Parameters.AddWithValue("ARTIST", song.Artist);
                addCommand.Parameters.AddWithValue("ALBUM", song.AlbumName);
                addCommand.Parameters.AddWithValue("TRACK", song.Track);
                addCommand.Parameters.AddWithValue("YEAR", song.Year);

                // song attributes
                addCommand.Parameters.AddWithValue("STRATT1", song.sAtt1);
                addCommand.Parameters.AddWithValue("STRATT2", song.sAtt2);
                addCommand.Parameters.AddWithValue("STRATT3", song.sAtt3);
                addCommand.Parameters.AddWithValue("STRATT4", song.sAtt4);
                addCommand.Parameters.AddWithValue("STRATT5", song.sAtt5);
                addCommand.Parameters.AddWithValue("BOOLATT1", song.bAtt1);
                addCommand.Parameters.AddWithValue("BOOLATT2", song.bAtt2);
                addCommand.Parameters.AddWithValue("BOOLATT3", song.bAtt3);
                addCommand.Parameters.AddWithValue("BOOLATT4", song.bAtt4);
                addCommand.Parameters.AddWithValue("BOOLATT5", song.bAtt5);
                addCommand.Parameters.AddWithValue("INTATT1", song.iAtt1);
                addCommand.Parameters.AddWithValue("INTATT2", song.iAtt2);
                addCommand.Parameters.AddWithValue("INTATT3", song.iAtt3);
                addCommand.Parameters.AddWithValue("INTATT4", song.iAtt4);
                addCommand.Parameters.AddWithValue("INTATT5", song.iAtt5);

                // we are about to make changes, start a transaction
                StartTransaction();
                // StartTransaction may leave transaction null, so the command is only enlisted
                // when a transaction exists. The attachment inserts and the Commit or Rollback
                // below all act on this same shared transaction.
                if (transaction != null) addCommand.Transaction = transaction;

                // add the song
                int recordsAdded = addCommand.ExecuteNonQuery();
                // Exactly one inserted row is expected. Any other count skips to the Rollback in
                // the else branch and returns -1.
                if (recordsAdded == 1)
                {

                    // reset the result, get the new song id (max id)
                    addCommandText = "SELECT MAX(SongID) FROM Song";
                    // The same command object is reused for the id query and keeps its connection
                    // and transaction. The new id is taken as the largest SongID in the table.
                    // Example: if the largest SongID after the insert is 42, MAX returns 42; that
                    // becomes the return value and the SongID for every attachment row below.
                    addCommand.CommandText = addCommandText;
                    object addCommandResult = addCommand.ExecuteScalar();
                    // A null scalar leaves returnValue at -1, so the attachment block is skipped.
                    if (addCommandResult != null)
                        returnValue = Convert.ToInt32(addCommandResult);

                    // if a song id was found, add any attachments
                    // because the song was added, commit at the end of this nested if, otherwise rollback inside of nested if
                    if (returnValue != -1)
                    {
                        // Counts the attachment inserts that succeed, so the total can be compared
                        // with the song's attachment count after the loop.
                        int numAttachmentsAdded = 0;
                        int recordsAddedToSongAttachment;
                        // Each attachment is written with the new SongID. The loop stops at the
                        // first attachment whose insert returns zero or less, which leaves the
                        // count short.
                        foreach (SongAttachment songAttachment in song.SongAttachments)
                        {

                            // add the attachment
                            recordsAddedToSongAttachment = AddAttachmentToSong(songAttachment, returnValue);
                            // Example: with three attachments where the second returns 0, the
                            // count stops at 1. Since 1 differs from 3, the whole song insert is
                            // rolled back and -1 is returned. A song with no attachments gives 0
                            // == 0 and commits at once.
                            if (recordsAddedToSongAttachment > 0)
                                numAttachmentsAdded++;
                            else
                                break;

                        }

                        // everything was added, commit
                        if (numAttachmentsAdded == song.SongAttachments.Count)
                            Commit();

                        // rollback if not all attachments were added
                        else
                        {
                            // Rolling back also removes the song row inserted above, so a partly
                            // saved song does not remain. The caller sees -1 as if nothing was
                            // added.
                            Rollback();
                            returnValue = -1;
                        }

                    }

                }

                // fail if the song was not added to the database
                else
                {
                    // The song insert did not add exactly one row, so the transaction is rolled
                    // back and returnValue stays at its initial -1.
                    Rollback();

                }

            }

            // fail if any exception is raised
            catch (Exception exception)
            {
                // Any exception, including one raised while adding attachments, rolls back the
                // transaction and returns -1. The user is shown the message and stack trace.
                Rollback();
                returnValue = -1;
                MessageBox.Show("Unable to save song.\n\n" + exception.Message + "\n\n" + exception.StackTrace);
            }

            // return value
            return returnValue;
        }

        // end function AddSong
        //-------------------
        //-------------------
        // begin function UpdateSong
        public int UpdateSong(Song song)
        {

            // initialize objects
            int intReturn = 0;
            // The return value counts changed rows: 1 for the song row plus one for each
            // attachment removed, added or updated. A value of 0 means no song row matched SongID,
            // and -1 means an attachment step failed and everything was rolled back. Example: one
            // stale attachment removed, one new and one existing attachment saved gives 1 + 1 + 1
            // + 1 = 4.
            bool somethingFailed = false;

            try
            {

                // Object, connection, and transaction variables
                if (dbCommand == null) dbCommand = new SQLiteCommand(dbConn);

                // sql
                string sql = "UPDATE Song SET "
                    + "Title = @TITLE, "
                    + "SongKey = @SONGKEY, "
                    + "Tempo = @TEMPO, "
                    + "ShowMetronome = @METRONOME, "
                    + "Timing = @TIMING, "
                    + "Category = @CATEGORY, "
                    + "LyricSize = @LYRIC_SIZE, "
                    + "ChordSize = @CHORD_SIZE, "
                    + "SegmentTitleSize = @SEGMENT_TITLE_SIZE, "
                    + "SongText = @BODY, "
                    + "Genre = @GENRE, "
                    + "Copyright = @COPYRIGHT, "
                    + "Copyright2 = @COPYRIGHT2, "
                    + "Copyright3 = @COPYRIGHT3, "
                    + "Comments = @COMMENTS, "
                    + "Artist = @ARTIST, "
                    + "ALBUM = @ALBUM, "
                    + "Track =  @TRACK, "
                    + "Year = @YEAR, "
                    + "StrAtt1 = @STRATT1, "
                    + "StrAtt2 = @STRATT2, "
                    + "StrAtt3 = @STRATT3, "
                    + "StrAtt4 = @STRATT4, "
                    + "StrAtt5 = @STRATT5, "
                    + "BoolAtt1 = @BOOLATT1, "
                    + "BoolAtt2 = @BOOLATT2, "
                    + "BoolAtt3 = @BOOLATT3, "
                    + "BoolAtt4 = @BOOLATT4, "
                    + "BoolAtt5 = @BOOLATT5, "
                    + "IntAtt1 = @INTATT1, "
                    + "IntAtt2 = @INTATT2, "
                    + "IntAtt3 = @INTATT3, "
                    + "IntAtt4 = @INTATT4, "
                    + "IntAtt5 = @INTATT5 "
                    + "WHERE SongID = @SONG_ID";
                // dbCommand is a shared field that is reused across calls and created on first
                // use. Its text is replaced here, and its parameters are cleared next so values
                // from an earlier command are not left bound.
                dbCommand.CommandText = sql;

                // parameters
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
                dbCommand.Parameters.AddWithValue("BODY", song.Body);
                // SONG_ID selects the row in the WHERE clause. A SongID that matches no row makes
                // ExecuteNonQuery return 0, which takes the rollback path and returns 0.
                dbCommand.Parameters.AddWithValue("SONG_ID", song.SongID);
                // audio info
                dbCommand.Parameters.AddWithValue("GENRE", song.Genre);
                dbCommand.Parameters.AddWithValue("COPYRIGHT", song.Copyright);
                dbCommand.Parameters.AddWithValue("COPYRIGHT2", song.Copyright2);
                dbCommand.Parameters.AddWithValue("COPYRIGHT3", song.Copyright3);
                dbCommand.Parameters.AddWithValue("COMMENTS", song.Comment);
                dbCommand.Parameters.AddWithValue("ARTIST", song.Artist);
                dbCommand.Parameters.AddWithValue("ALBUM", song.AlbumName);
                dbCommand.Parameters.AddWithValue("TRACK", song.Track);
                dbCommand.Parameters.AddWithValue("YEAR", song.Year);
                // song attributes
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

                // we are about to make changes, start a transaction
                StartTransaction();
                // The song update and every attachment change below share this transaction, so one
                // Rollback also undoes the song row.
                if (transaction != null) dbCommand.Transaction = transaction;

                // should have saved one record
                int numRecs = dbCommand.ExecuteNonQuery();
                if (numRecs == 1)
                {

                    intReturn = 1;

                    // get the song attachmnents for this song - if we don't need to remove any attachments, don't bother
                    // delete any attachments that don't exist anymore
                    // update any attachments that have changed
                    // insert any attachments that are new
                    List<SongAttachment> songAttachments = this.GetSongAttachments(song.SongID);
                    // Stored attachments are compared with the in-memory song, and any stored one
                    // the song no longer contains is deleted. Each delete that reports exactly one
                    // row adds 1 to the count; any other result leaves the count unchanged.
                    if (songAttachments != null && songAttachments.Count > 0)
                    {
                        int recordsRemoved;
                        foreach (SongAttachment songAttachment in songAttachments)
                        {
                            // ContainsSongAttachment decides whether a stored attachment is still
                            // wanted. Deletes run here, before any new attachments are inserted.
                            if (!song.ContainsSongAttachment(songAttachment))
                            {
                                recordsRemoved = this.RemoveSongAttachmentFromSong(songAttachment.AttachmentID);
                                if (recordsRemoved == 1)
                                    intReturn++;
                            }
                        }
                    }

                    // add/update song attachmnents
                    int recordsChanged;
                    // This loop runs even when nothing was removed above, and it stops at the
                    // first add or update that fails.
                    foreach (SongAttachment songAttachment in song.SongAttachments)
                    {
                        // An AttachmentID of -1 marks an attachment that is not stored yet, so it
                        // is inserted. Any other id is treated as an existing row and updated.
                        if (songAttachment.AttachmentID == -1)
                        {
                            recordsChanged = this.AddAttachmentToSong(songAttachment, song.SongID);
                            if (recordsChanged != -1)
                            {
                                // The value returned by AddAttachmentToSong is stored as the
                                // attachment's id. A later UpdateSong call then takes the update
                                // branch for it instead of inserting it again.
                                songAttachment.AttachmentID = recordsChanged;
                                intReturn++;
                            }
                            else
                            {
                                // Stopping at the first failed insert leaves the remaining
                                // attachments unprocessed. The flag then forces the rollback
                                // below.
                                somethingFailed = true;
                                break;
                            }
                        }
                        else
                        {
                            // Existing attachments are written back on every call, whether or not
                            // they changed, and each success adds 1 to the count.
                            if (this.UpdateSongAttachment(songAttachment))
                            {
                                intReturn++;
                            }
                            else
                            {
                                somethingFailed = true;
                                break;
                            }
                        }
                    }

                    // update the song attributes
                    UpdateSongAttributes(song.SongID, song.SongAttributes);

                    // no failures, commit
                    if (!somethingFailed)
                    {

                        // things worked out, commit;
                        Commit();

                    }

                    // something failed, rollback
                    else
                    {
                        // Rollback undoes the song row update and any attachment deletes, inserts
                        // or updates already done in this call. The running count is replaced by
                        // -1.
                        Rollback();
                        intReturn = -1;
                    }

                }

                // rollback if nothing saved
                else
                {
                    // Zero here means the WHERE clause matched nothing. The rollback ends the
                    // transaction opened above.
                    intReturn = 0;
                    Rollback();
                }

            }
            catch (Exception ex)
            {
                // An exception rolls back all changes made in this call and shows the message and
                // stack trace to the user.
                Rollback();
                MessageBox.Show("Unable to update the song.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
            }

            return intReturn;

        }

        // end function UpdateSong
        //-------------------
        //-------------------
        // begin function RemoveSong
        public DB_Result RemoveSong(int songID, string songName)
        {

            // initialize
            DB_Result dbResult = new DB_Result();

            // start transaction
            StartTransaction();

            // The transaction starts before the try, and all three deletes run inside it:
            // attachment rows first, then song-set rows, then the song row.
            try {

                // remove song attachments
                int recordsRemovedFromAttachments = RemoveAttachmentsFromSong(songID);

                // remove song from song sets
                int numRowsRemovedFromSets = RemoveSongFromSongSets(songID);

                // remove song from song
                SQLiteCommand deleteCommand = new SQLiteCommand(dbConn);
                // This command joins the same transaction as the two helper deletes, so an
                // exception in any step rolls back all three.
                if (transaction != null) deleteCommand.Transaction = transaction;
                String strSQL = "DELETE FROM Song WHERE SongID = @SONG_ID";
                deleteCommand.CommandText = strSQL;
                deleteCommand.Parameters.AddWithValue("SONG_ID", songID);

                // The song row is deleted last, after its attachment and song-set rows. Commit
                // follows whether or not a row was removed.
                int intRecords = deleteCommand.ExecuteNonQuery();
                Commit();

                // The comment only reports whether the Song row itself was deleted; the attachment
                // and song-set deletes do not affect it.
                if (intRecords > 0)
                {
                    dbResult.Comments = "Song \"" + songName + "\" was successfully deleted.";
                }
                else
                {
                    dbResult.Comments = "No songs were deleted.";
                }
                // Holds the total of all three deletes. Example: two attachment rows, one song-set
                // row and the song row give 2 + 1 + 1 = 4.
                dbResult.NumRecordsAffected = recordsRemovedFromAttachments + numRowsRemovedFromSets + intRecords;

            }
            catch (Exception) {
                // On an exception the comment names the song, the status becomes Failed, and any
                // deletes already run in the transaction are rolled back.
                dbResult.Comments = "Failed to delete the song \"" + songName + "\".";
                dbResult.Status = DBCommandStatus.Failed;

                // fail the result
                Rollback();

            }

            // return the result
            return dbResult;

        }

        // end function RemoveSong
        //-------------------
        //-------------------
        //begin function RemoveSongFromSongSets
        public int RemoveSongFromSongSets(int songID)
        {

            // Deletes the SongSetSongs rows whose SongSetSongID column equals the given id and
            // returns the number of rows deleted. There is no try/catch, so an exception reaches
            // the caller; RemoveSong catches it and rolls back.
            string strSQL = "DELETE FROM SongSetSongs WHERE SongSetSongID = @SONG_ID";
            SQLiteCommand deleteCommand = new SQLiteCommand(dbConn);
            // This command joins the current transaction when one exists, so inside RemoveSong it
            // is committed or rolled back together with the other deletes.
            if (transaction != null) deleteCommand.Transaction = transaction;
            deleteCommand.CommandText = strSQL;
            deleteCommand.Parameters.AddWithValue("SONG_ID", songID);

            return deleteCommand.ExecuteNonQuery();

        }

        //end function RemoveSongFromSongSets
        //-------------------
        //-------------------
        // begin function GetBindableSongAttributes
        public DB_Result GetBindableSongAttributes()
        {

            // allocate results
            DB_Result dbResult = new DB_Result();

            // allocate data
            SQLiteDataAdapter dbAdapter = null;
            // Results gets three objects at fixed positions for data binding: index 0 is the
            // BindingSource, index 1 the filled DataTable and index 2 the adapter. Callers must
            // read them by position.
            SQLiteCommand dbCommad = null;
            DataTable dbTable = new DataTable();
            BindingSource dbSource = new BindingSource();

            // get a result set
            string sql = "";
            try
            {

                // grab all song attributes
                sql = "SELECT * FROM SongAttribute "
                        + "ORDER BY SongAttributeName";

                // get the data
                dbCommad = new SQLiteCommand(sql, dbConn);
                if (transaction != null) dbCommad.Transaction = transaction;
                dbAdapter = new SQLiteDataAdapter(dbCommad);
                // The command builder is not stored, but it registers with the adapter. It then
                // generates insert, update and delete commands from the SELECT, so changes made
                // through the binding can be written back with the adapter's Update.
                new SQLiteCommandBuilder(dbAdapter);
                // Fill runs the query and loads every SongAttribute row, ordered by name, into the
                // table.
                dbAdapter.Fill(dbTable);

                // bind results
                dbSource.DataSource = dbTable;

                // populate results
                dbResult.Results.Add(dbSource);
                // The table in Results[1] is the same object that backs the BindingSource in
                // Results[0]. Edits through either one show in both and reach the adapter in
                // Results[2].
                dbResult.Results.Add(dbTable);
                dbResult.Results.Add(dbAdapter);

                // set the status
                dbResult.Status = DBCommandStatus.Success;

            }
            catch (Exception ex)
            {

                // set result
                dbResult.Status = DBCommandStatus.Failed;
                dbResult.Comments = ex.Message;

            }

            // return a result
            return dbResult;

        }

        // end function GetBindableSongAttributes
        //-------------------
        //-------------------
        // begin function GetSongAttributes
        public DB_Result GetSongAttibutes()
        {

            // allocate results
            DB_Result dbResult = new DB_Result();

            // allocate data
            SQLiteDataReader dbReader = null;
            SQLiteCommand dbCommad = null;

            // get a result set
            string sql = "";

            // try to get the result set and parse the results
            try
            {

                // grab all song attributes
                sql = "SELECT * FROM SongAttribute "
                        + "ORDER BY SongAttributeName";

                // get the data
                dbCommad = new SQLiteCommand(sql, dbConn);
                if (transaction != null) dbCommad.Transaction = transaction;
                // A data reader turns the rows into SongAttribute objects in name order. Unlike
                // GetBindableSongAttributes, the result holds plain objects rather than a bound
                // table.
                dbReader = dbCommad.ExecuteReader();

                // parse the data
                if (dbReader != null)
                {
                    // Results is replaced by a sortable, searchable binding list only when rows
                    // exist. With no rows, the result keeps whatever list DB_Result starts with,
                    // so callers should test for results rather than assume the list type.
                    if (dbReader.HasRows == true)
                    {

                        // allocate results
                        dbResult.Results = new SortablSearchableBindingList<object>();

                        // get each song attribute
                        while (dbReader.Read())
                        {

                            // allocate the song attribute
                            SongAttribute songAttribute = new SongAttribute();

                            // populate the attribute
                            songAttribute.AttributeID = Utils.getInt32Value(dbReader["SongAttributeID"]);
                            songAttribute.AttributeName = Utils.getStringValue(dbReader["SongAttributeName"]);
                            songAttribute.AttributeComments = Utils.getStringValue(dbReader["SongAttributeComments"]);

                            // add the song attribute
                            dbResult.Results.Add(songAttribute);

                        }

                    }
                    // The reader is closed here and again in the finally block. The finally call
                    // covers the path where an exception skips this line.
                    dbReader.Close();
                }

            }
            catch (Exception ex)
            {

                // set result
                dbResult.Status = DBCommandStatus.Failed;
                // On failure, Results may already hold the attributes read before the exception,
                // so callers must check Status and not only the result count.
                dbResult.Comments = ex.Message;

            }
            finally
            {
                // close the reader
                if (dbReader != null) dbReader.Close();
            }

            // return a result
            return dbResult;

        }

        // end function GetSongAttributes
        //-------------------
        //-------------------
        // begin function GetSongAttributeByID
        public DB_Result GetSongAttributeByID(int attributeID)
        {

            // allocate results
            DB_Result dbResult = new DB_Result();

            // allocate data
            SQLiteDataReader dbReader = null;

            // get a result set
            string sql = "";

            // try to get the result set and parse the results
            try
            {

                // grab the song attribute with the given id
                sql = "SELECT * FROM SongAttribute "
                        + "WHERE SongAttributeID = @ATTRIBUTE_ID";

                // get the data
                SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
                // The id is bound as a parameter. The loop adds every matching row, and callers
                // read Results[0].
                dbCommand.Parameters.AddWithValue("ATTRIBUTE_ID", attributeID);
                if (transaction != null) dbCommand.Transaction = transaction;
                dbReader = dbCommand.ExecuteReader();

                // parse the data
                if (dbReader != null)
                {
                    // With no matching row, the result has no entries and no comment.
                    // UpdateSongAttribute treats that as not found through
                    // DB_Result.ValidateResult.
                    if (dbReader.HasRows == true)
                    {

                        // get each song attribute
                        while (dbReader.Read())
                        {

                            // allocate the song attribute
                            SongAttribute songAttribute = new SongAttribute();

                            // populate the attribute
                            songAttribute.AttributeID = Utils.getInt32Value(dbReader["SongAttributeID"]);
                            songAttribute.AttributeName = Utils.getStringValue(dbReader["SongAttributeName"]);
                            songAttribute.AttributeComments = Utils.getStringValue(dbReader["SongAttributeComments"]);

                            // add the song attribute
                            dbResult.Results.Add(songAttribute);

                            // set the comments
                            dbResult.Comments = "Got the Song Attribute.";

                        }

                    }
                }

            }
            catch (Exception ex)
            {

                // set result
                dbResult.Status = DBCommandStatus.Failed;
                // The failure comment holds the requested id, then the exception message on a new
                // line.
                dbResult.Comments = "Failed to get the Song Attribute for id: " + attributeID + "." + Environment.NewLine + ex.Message;

            }
            finally
            {
                // close the reader
                if (dbReader != null) dbReader.Close();
            }

            // return a result
            return dbResult;

        }

        // end function GetSongAttributeByID
        //-------------------
        //-------------------
        // begin function GetSongAttributeByName
        public DB_Result GetSongAttributeByName(string attributeName)
        {

            // allocate results
            DB_Result dbResult = new DB_Result();

            // allocate data
            SQLiteDataReader dbReader = null;

            // get a result set
            string sql = "";

            // try to get the result set and parse the results
            try
            {

                // A null or empty name fails at once, before any query runs. The early return
                // still passes through the finally block, where the reader is still null.
                if (string.IsNullOrEmpty(attributeName))
                {
                    dbResult.Status = DBCommandStatus.Failed;
                    dbResult.Comments = "No attribute name specified.";
                    return dbResult;

                }

                // grab the song attribute with the given name, ignoring case
                sql = "SELECT * FROM SongAttribute "
                        + "WHERE UPPER(SongAttributeName) = @ATTRIBUTE_NAME";

                // get the data
                SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
                // Both sides are upper-cased, so the match ignores case. Looking up "fast" sends
                // "FAST" and finds a row stored as "Fast", because UPPER("Fast") is also "FAST".
                dbCommand.Parameters.AddWithValue("ATTRIBUTE_NAME", attributeName.ToUpper());
                if (transaction != null) dbCommand.Transaction = transaction;
                dbReader = dbCommand.ExecuteReader();

                // parse the data
                if (dbReader != null)
                {
                    // Every row whose upper-cased name matches is added, but AddSongAttribute
                    // reads only the first one.
                    if (dbReader.HasRows == true)
                    {

                        // get each song attribute
                        while (dbReader.Read())
                        {

                            // allocate the song attribute
                            SongAttribute songAttribute = new SongAttribute();

                            // populate the attribute
                            songAttribute.AttributeID = Utils.getInt32Value(dbReader["SongAttributeID"]);
                            songAttribute.AttributeName = Utils.getStringValue(dbReader["SongAttributeName"]);
                            songAttribute.AttributeComments = Utils.getStringValue(dbReader["SongAttributeComments"]);

                            // add the song attribute
                            dbResult.Results.Add(songAttribute);

                            // set the comments
                            dbResult.Comments = "Got the Song Attribute.";

                        }

                    }

                }

            }
            catch (Exception ex)
            {

                // set result
                dbResult.Status = DBCommandStatus.Failed;
                dbResult.Comments = "Failed to get the Song Attribute: " + attributeName + "." + Environment.NewLine + ex.Message;

            }
            finally
            {
                // close the reader
                if (dbReader != null) dbReader.Close();
            }

            // return a result
            return dbResult;

        }

        // end function GetSongAttributeByName
        //-------------------
        //-------------------
        // begin function UpdateSongAttribute
        public DB_Result UpdateSongAttribute(SongAttribute songAttribute)
        {

            // allocate results
            DB_Result dbResult = new DB_Result();

            // begin the transaction
            try
            {
                // check for null
                if (songAttribute == null)
                {
                    // A null attribute counts as Success with nothing done, whereas
                    // RemoveSongAttribute reports Failed for the same input.
                    dbResult.Status = DBCommandStatus.Success;
                    dbResult.Comments = "No Song Attribute was provided to update.";
                    return dbResult;
                }

                // make sure that the attribute exists
                DB_Result exisingAttribute = this.GetSongAttributeByID(songAttribute.AttributeID);

                // add the attribute if it does not exist, return success
                if (DB_Result.ValidateResult(exisingAttribute) <= 0)
                {

                    // add the song attribute
                    DB_Result logAddResult = this.AddSongAttribute(songAttribute, false);
                    // When no row has this id, the attribute is added through AddSongAttribute
                    // instead, which matches by name. If a row with the same name exists under
                    // another id, that existing row is what comes back in Results.
                    if (DB_Result.ValidateResult(logAddResult) > 0)
                    {

                        // populate the result
                        dbResult.Status = logAddResult.Status;
                        dbResult.Results = logAddResult.Results;
                        dbResult.Comments = "The Song Attribute value was created.";
                    }

                }

                // try to update the song attribute if it already exists
                else
                {

                    // beginning a transaction
                    StartTransaction();

                    // SQL
                    string sql = "UPDATE SongAttribute Set "
                        + "SongAttributeName = @NAME, "
                        + "SongAttributeComments = @COMMENTS "
                        + "WHERE SongAttributeID = @ATT_ID";

                    // create a command with command text and database connection
                    SQLiteCommand addCommand = new SQLiteCommand(sql, dbConn, transaction);

                    // add the query parameters
                    addCommand.Parameters.AddWithValue("NAME", songAttribute.AttributeName);
                    addCommand.Parameters.AddWithValue("COMMENTS", songAttribute.AttributeComments);
                    // ATT_ID picks the row. Name and comments are overwritten together, so a
                    // caller that changes only the comment must still pass the current name.
                    addCommand.Parameters.AddWithValue("ATT_ID", songAttribute.AttributeID);

                    // execute
                    int numRowsUpdated = addCommand.ExecuteNonQuery();

                    // get the record back
                    if (numRowsUpdated == 1)
                    {
                        // The re-read runs while the transaction is still open, and
                        // GetSongAttributeByID joins that same transaction, so it sees the update
                        // before Commit is called.
                        DB_Result logResult = this.GetSongAttributeByID(songAttribute.AttributeID);
                        if (DB_Result.ValidateResult(logResult) > 0)
                        {

                            // commit
                            Commit();

                            // success
                            dbResult.Status = DBCommandStatus.Success;
                            dbResult.Comments = "Successfully updated the Song Attribute.";
                            // The attribute returned is the one refreshed from the database, not
                            // the caller's object.
                            dbResult.Results.Add(logResult.Results[0] as SongAttribute);
                            dbResult.NumRecordsAffected = 1;
                        }
                        else
                        {
                            // Throwing here sends control to the shared catch, which rolls back
                            // the update and marks the result Failed with this text in its
                            // comments.
                            throw new Exception("Could not locate the Song Attribute after it was updated.");
                        }

                    }
                    else
                    {
                        // Both zero updated rows and several updated rows land here and are rolled
                        // back.
                        throw new Exception("No rows were updated.");
                    }
                }

            }
            catch (Exception ex)
            {

                // update the context
                Rollback();

                // fail the result
                dbResult.Status = DBCommandStatus.Failed;
                dbResult.Comments = "The Song Attribute value was not updated." + Environment.NewLine + ex.Message;

            }

            // return a result
            return dbResult;

        }

        // end function UpdateSongAttribute
        //-------------------
        //-------------------
        // begin function RemoveSongAttribute
        public DB_Result RemoveSongAttribute(SongAttribute songAttribute)
        {

            // initialize
            DB_Result dbResult = new DB_Result();

            // check for null
            if (songAttribute == null)
            {
                dbResult.Status = DBCommandStatus.Failed;
                dbResult.Comments = "No Song Attribute was provided to remove.";
                return dbResult;
            }

            // start transaction
            StartTransaction();

            try
            {
                // remove the song attribute
                SQLiteCommand dbCommand = new SQLiteCommand(dbConn);
                // Only the SongAttribute row with this id is deleted; the attribute's name is used
                // only in the result comments.
                if (transaction != null) dbCommand.Transaction = transaction;
                string sql = "DELETE FROM SongAttribute WHERE SongAttributeID = @ATT_ID";
                dbCommand.CommandText = sql;
                dbCommand.Parameters.AddWithValue("ATT_ID", songAttribute.AttributeID);

                // execute
                dbResult.NumRecordsAffected = dbCommand.ExecuteNonQuery();
                // Commit runs even when no row matched, which ends the transaction.
                // NumRecordsAffected then tells the caller whether anything was deleted.
                Commit();

                // comments
                if (dbResult.NumRecordsAffected > 0)
                {
                    dbResult.Comments = "Song Attribute \"" + songAttribute.AttributeName + "\" was successfully deleted.";
                }
                else
                {
                    dbResult.Comments = "No Song Attributes were deleted.";
                }

            }
            catch (Exception)
            {
                // The rollback undoes the delete if it ran before the exception.
                dbResult.Comments = "Failed to delete the Song Attribute \"" + songAttribute.AttributeName + "\".";
                dbResult.Status = DBCommandStatus.Failed;

                // fail the result
                Rollback();

            }

            // return the result
            return dbResult;

        }

        // end function RemoveSongAttribute
        //-------------------
        //-------------------
        // begin function AddSongAttribute
        public DB_Result AddSongAttribute(SongAttribute songAttribute, bool showStatus)
        {

            // initialize
            DB_Result dbResult = new DB_Result();

            // Names are unique regardless of case. An existing match returns Success with that
            // stored attribute and NumRecordsAffected 0; only a missing name leads to an insert.
            // Example: adding "medium" when "Medium" exists returns the stored "Medium" record and
            // adds no new row.
            try
            {

                // get the songAttribute by name, and add it if it does not already exist
                DB_Result existingAttribute = this.GetSongAttributeByName(songAttribute.AttributeName);
                SongAttribute objSongAttribute;
                if (DB_Result.ValidateResult(existingAttribute) > 0)
                {

                    // return success if the attribute already exists
                    objSongAttribute = existingAttribute.Results[0] as SongAttribute;
                    // Results[0] is cast with as, so an entry of another type yields null and
                    // leads to the Failed branch below.
                    if (objSongAttribute != null)
                    {
                        dbResult.Status = DBCommandStatus.Success;
                        dbResult.Comments = "The song attribute already exists.";
                        dbResult.Results.Add(objSongAttribute as object);
                        dbResult.NumRecordsAffected = 0;
                    }

                    // fail otherwise
                    else
                    {
                        dbResult.Status = DBCommandStatus.Failed;
                        dbResult.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine + "Found an object but it was not a Song Attribute.";
                    }

                }

                // add the record if it does not already exist
                else
                {

                    // update the splash screen to show that the song attribute is being added
                    if (showStatus)
                    {
                        SplashScreen.UdpateStatusText("Adding Song Attribute: " + songAttribute.AttributeName + "...");
                    }

                    // create insert command
                    SQLiteCommand addCommand = new SQLiteCommand();
                    addCommand.Connection = dbConn;
                    String addCommandText = "INSERT INTO SongAttribute "
                                + "(SongAttributeName, SongAttributeComments) "
                                + "VALUES (@NAME, @COMMENTS)";

                    // configure the command
                    addCommand.CommandText = addCommandText;
                    // Only the name and comments are inserted. The caller's AttributeID, such as
                    // the -1 used by AddDefaultSongAttributes, is not written; the stored id is
                    // read back by name afterwards.
                    addCommand.Parameters.AddWithValue("NAME", songAttribute.AttributeName);
                    addCommand.Parameters.AddWithValue("COMMENTS", songAttribute.AttributeComments);

                    // add the record
                    int recordsAdded = addCommand.ExecuteNonQuery();

                    // fail if nothing was added
                    if (recordsAdded == 1)
                    {

                        // reset the result, get the new song attribute
                        existingAttribute = this.GetSongAttributeByName(songAttribute.AttributeName);
                        // The new row is read back by name to get its stored id, using the same
                        // case-insensitive lookup. On success the first match is returned and
                        // NumRecordsAffected becomes 1.
                        if (existingAttribute != null && existingAttribute.HasResults)
                        {
                            objSongAttribute = existingAttribute.Results[0] as SongAttribute;
                            if (objSongAttribute != null)
                            {
                                dbResult.Results.Add(objSongAttribute);
                                dbResult.NumRecordsAffected += 1;
                            }
                            else
                            {
                                dbResult.Status = DBCommandStatus.Failed;
                                dbResult.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine + "The Song Attribute could not be located after it was added.";
                            }
                        }
                        else
                        {
                            dbResult.Status = DBCommandStatus.Failed;
                            dbResult.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine + "The Song Attribute could not be located after it was added.";
                        }

                    }
                    else
                    {
                        // The insert reported a row count other than one, so nothing is read back
                        // and the result fails.
                        dbResult.Status = DBCommandStatus.Failed;
                        dbResult.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine + "Unable to add the Song Attribute.  No records were added.";
                    }

                }

            }
            catch (Exception ex)
            {

                // set result
                dbResult.Status = DBCommandStatus.Failed;
                // Any exception, including one from the name lookups, ends here with Failed status
                // and the attribute name in the message.
                dbResult.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + "." + Environment.NewLine + ex.Message;

            }

            // return a result
            return dbResult;

        }

        // end function AddSongAttribute
        //-------------------
        //-------------------
        // begin function AddDefaultSongAttributes
        public DB_Result AddDefaultSongAttributes()
        {

            // initialize working variables
            DB_Result dbResult = new DB_Result();
            // The three defaults are added one after another, each regardless of how the others
            // turned out. Successes put their attribute in Results, and failures append their
            // comment as one line each. Example: if "Medium" fails, Results holds Fast and Slow,
            // and Comments holds Medium's failure text followed by a newline.
            DB_Result logAddResult = null;

            // add the standard attributes
            logAddResult = AddSongAttribute(new SongAttribute(-1, "Fast", ""), true);
            // AddSongAttribute returns an existing attribute as success, so a default that is
            // already present is returned again rather than duplicated. Only Results and Comments
            // of dbResult are filled in this method.
            if (DB_Result.ValidateResult(logAddResult) > 0)
            {
                dbResult.Results.Add(logAddResult.Results[0]);
            }
            else
            {
                dbResult.Comments = dbResult.Comments + logAddResult.Comments + Environment.NewLine;
            }

            logAddResult = AddSongAttribute(new SongAttribute(-1, "Medium", ""), true);
            if (DB_Result.ValidateResult(logAddResult) > 0)
            {
                dbResult.Results.Add(logAddResult.Results[0]);
            }
            else
            {
                dbResult.Comments = dbResult.Comments + logAddResult.Comments + Environment.NewLine;
            }

            logAddResult = AddSongAttribute(new SongAttribute(-1, "Slow", ""), true);
            if (DB_Result.ValidateResult(logAddResult) > 0)
            {
                dbResult.Results.Add(logAddResult.Results[0]);
            }
            else
            {
                dbResult.Comments = dbResult.Comments + logAddResult.Comments + Environment.NewLine;
            }

            // return a result
            return dbResult;

        }

        // end function AddDefaultSongAttributes
        //-------------------
        //-------------------
        // begin function RestoreDefaultSongAttributes
        public DB_Result RestoreDefaultSongAttributes()
        {

            // initialize working variables
            DB_Result dbResult = new DB_Result();

            // Deletes every SongAttribute row, checks that the table is empty, then adds the three
            // defaults again. No transaction is started here; the delete joins the current
            // transaction only if one exists.
            try
            {

                // delete all song attributes
                string sql = "DELETE FROM SongAttribute";
                SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
                if (transaction != null) dbCommand.Transaction = transaction;
                dbCommand.ExecuteNonQuery();

                // make sure they are deleted
                dbCommand.CommandText = "SELECT COUNT(*) FROM SongAttribute";
                // A count other than 0 means old rows remain, so the defaults are not added and
                // the result is Failed.
                int recordsLeft = Utils.getInt32Value(dbCommand.ExecuteScalar(), 0);

                // add defaults if success
                if (recordsLeft == 0)
                {
                    // The result object is replaced, so its Status, Comments and Results are
                    // exactly what AddDefaultSongAttributes produced.
                    dbResult = this.AddDefaultSongAttributes();
                }

                // fail otherwise
                else
                {
                    dbResult.Status = DBCommandStatus.Failed;
                    dbResult.Comments = "Failed to restore the default Song Attributes." + Environment.NewLine + "Not all old Song Attributes were deleted.";
                }

            }
            catch (Exception ex)
            {

                // set result
                dbResult.Status = DBCommandStatus.Failed;
                // An exception from the delete or the count query ends here. Rows already deleted
                // are not restored by this method.
                dbResult.Comments = "Failed to delete the Song Attributes." + Environment.NewLine + ex.Message;

            }

            // return the result
            return dbResult;

        }

        // end function RestoreDefaultSongAttributes
        //-------------------
    } // END CLASS

} // END NAMESPACE
