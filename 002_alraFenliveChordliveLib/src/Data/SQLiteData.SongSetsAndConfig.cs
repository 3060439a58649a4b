/*
 * Reads and writes song sets, their per-set song links, and config name/value rows, all through
 * the shared dbConn connection and the transaction field. A song set is a SongSets row plus
 * SongSetSongs rows that carry per-set settings for each song: transposed key, tempo, sizes,
 * metronome, timing, order and notes. Reading joins these through vSongSetSongs. Creating or
 * updating a set rewrites every link row through AddSongToSongSet, inside a transaction opened by
 * StartTransaction and closed by Commit or Rollback. Helpers such as AddSongToSongSet and
 * RemoveSongsFromSongSet only join the current transaction and never commit, so callers must open
 * one first. Config methods treat ConfigName as the lookup key: UpdateConfigItem reads through
 * GetConfigItem and falls back to AddConfigItem, which checks GetConfigItem again before
 * inserting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {
        #region Class variables/Properties

        #endregion

        #region GetSongSet

        /// <summary>
        /// Builds one SongSet from a single joined query. Every result row repeats the set's own
        /// columns, so those are read only from the first row. Each row that carries a song adds
        /// one Song, in SongSetSongOrder order. Returns null when no SongSets row has this ID. The
        /// ID is an int, so concatenating it into the SQL produces a plain integer literal.
        /// </summary>
        public SongSet GetSongSet(int songSetID)
        {
            SongSet songSet = null;

            // The LEFT JOIN keeps the set's header row even when the set has no linked songs. A
            // set without songs therefore still loads its title, date, theme and comments.
            string sSQL = "SELECT ss.SongSetID, ss.SongSetDate, ss.SongSetTitle, ss.SongSetTheme, ss.SongSetComments, "
                        + "sss.SongSetSongID, sss.SongSetSongKey, sss.SongSetSongTempo, sss.SongSetSongLyricSize, sss.SongSetSongChordSize, sss.SongSetSongSegmentTitleSize, sss.SongSetSongShowMetronome, sss.SongSetSongTiming, sss.SongSetSongOrder, sss.SongTitle, sss.SongText, sss.SongKey, sss.SongSetSongNotes, sss.Copyright, sss.Copyright2, sss.Copyright3, sss.Comments "
                        + "FROM SongSets ss LEFT JOIN vSongSetSongs sss ON sss.SongSetID = ss.SongSetID WHERE ss.SongSetID = " + songSetID + " "
                        + "ORDER BY sss.SongSetSongOrder";

            SQLiteCommand dbComm = new SQLiteCommand(sSQL, dbConn);
            SQLiteDataAdapter dbAdapter = new SQLiteDataAdapter(dbComm);
            DataSet ds = new DataSet("Songs");

            // Fill loads the whole result into memory before any row is read. As a result, the
            // per-song alternate and attachment queries made inside the loop never run while a
            // reader from this query is open on dbConn.
            dbAdapter.Fill(ds, "Songs");

            if (ds.Tables[0] != null)
            {
                DataTable table = ds.Tables[0];
                if (table.Rows.Count > 0)
                {
                    songSet = new SongSet();
                    for (int iLoop = 0; iLoop < table.Rows.Count; iLoop++)
                    {
                        DataRow dr = table.Rows[iLoop];
                        // Set-level columns are identical on every row of the join, so only row 0
                        // is used for them.
                        if (iLoop == 0)
                        {
                            int thisSongSetID = Utils.getInt32Value(dr["SongSetID"]);
                            DateTime songSetDate = Utils.getDateTimeValue(dr["SongSetDate"]);
                            string thisSongSetTitle = Utils.getStringValue(dr["SongSetTitle"]);
                            string thisSongSetTheme = Utils.getStringValue(dr["SongSetTheme"]);
                            string thisSongSetComments = Utils.getStringValue(dr["SongSetComments"]);

                            songSet.SongSetDate = songSetDate;
                            songSet.SongSetID = thisSongSetID;
                            songSet.Title = thisSongSetTitle;
                            songSet.Comments = thisSongSetComments;
                            songSet.Theme = thisSongSetTheme;
                        }

                        int thisSongID = Utils.getInt32Value(dr["SongSetSongID"]);
                        // Only rows whose SongSetSongID reads as something other than -1 become
                        // songs. The header fields have already been taken from row 0 either way.
                        if (thisSongID != -1)
                        {
                            // Two keys are kept apart. SongSetSongKey is the key chosen for this
                            // set and becomes TransposeKey, while SongKey is the song's own stored
                            // key.
                            string thisSongSetSongKey = Utils.getStringValue(dr["SongSetSongKey"]);
                            string thisSongKey = Utils.getStringValue(dr["SongKey"]);
                            // Tempo, sizes, metronome, timing, order and notes all come from the
                            // link row. This lets the same song appear with different settings in
                            // different sets.
                            int thisSongSetSongTempo = Utils.getInt32Value(dr["SongSetSongTempo"]);
                            int thisSongSetSongLyricSize = Utils.getInt32Value(dr["SongSetSongLyricSize"]);
                            int thisSongSetSongChordSize = Utils.getInt32Value(dr["SongSetSongChordSize"]);
                            int thisSongSetSongSongSegmentTitleSize = Utils.getInt32Value(dr["SongSetSongSegmentTitleSize"]);
                            bool thisSongSetSongShowMetronome = Utils.getBoolValue(dr["SongSetSongShowMetronome"]);
                            string thisSongSetSongTiming = Utils.getStringValue(dr["SongSetSongTiming"]);
                            string thisSongTitle = Utils.getStringValue(dr["SongTitle"]);
                            string thisSongBody = Utils.getStringValue(dr["SongText"]);
                            int thisSongSetSongOrder = Utils.getInt32Value(dr["SongSetSongOrder"]);
                            string thisSongSetSongNotes = Utils.getStringValue(dr["SongSetSongNotes"]);
                            string thisCopyright = Utils.getStringValue(dr["Copyright"]);
                            string thisCopyright2 = Utils.getStringValue(dr["Copyright2"]);
                            string thisCopyright3 = Utils.getStringValue(dr["Copyright3"]);
                            string thisComment = Utils.getStringValue(dr["Comments"]);

                            Song thisSong = new Song();
                            thisSong.SongID = thisSongID;
                            thisSong.SongKey = thisSongKey;
                            thisSong.TransposeKey = thisSongSetSongKey;
                            thisSong.Tempo = thisSongSetSongTempo;
                            thisSong.LyricSize = thisSongSetSongLyricSize;
                            thisSong.ChordSize = thisSongSetSongChordSize;
                            thisSong.SegmentTitleSize = thisSongSetSongSongSegmentTitleSize;
                            thisSong.MetronomeOn = thisSongSetSongShowMetronome;
                            thisSong.Timing = thisSongSetSongTiming;
                            thisSong.Title = thisSongTitle;
                            thisSong.Body = thisSongBody;
                            thisSong.SongOrder = thisSongSetSongOrder;
                            thisSong.SongNotes = thisSongSetSongNotes;
                            thisSong.IsInSongSet = true;
                            
                            thisSong.Copyright = thisCopyright;
                            thisSong.Copyright2 = thisCopyright2;
                            thisSong.Copyright3 = thisCopyright3;
                            thisSong.Comment = thisComment;
                            

                            // Load any songAlternates for this song.
                            List<SongSearchParameter> lstSearchParams = new List<SongSearchParameter>();
                            // Alternates come from a separate search keyed on this song's ID, so
                            // each song costs an extra query. A null, failed or empty search
                            // leaves the song with no alternates instead of failing the whole
                            // load.
                            SongSearchParameter ssp = new SongSearchParameter("SongAlternate.SongID", "SongID", thisSong.SongID);
                            lstSearchParams.Add(ssp);

                            DB_Result result = this.SearchSongAlternates(lstSearchParams);
                            if (result != null && result.Status == DBCommandStatus.Success && result.HasResults)
                            {
                                foreach (SongAlternate sa in result.Results)
                                {
                                    thisSong.AddSongAlternate(sa);
                                }
                            }

                            // Load any song attachments for this song.
                            List<SongAttachment> attachments = GetSongAttachments(thisSong.SongID);
                            // Attachments are a second per-song query. A null list simply means
                            // none are added.
                            if (attachments != null)
                            {
                                // We've found attachments.
                                for (int i = 0; i < attachments.Count; i++)
                                {
                                    thisSong.SongAttachments.Add(attachments[i]);
                                }
                            }

                            // Songs are added in the order the rows arrive, which the ORDER BY
                            // makes the set's SongSetSongOrder order.
                            songSet.AddSong(thisSong);
                        }
                    }
                }
            }

            return songSet;
        }

        #endregion

        #region GetSongSetCount()
        /// <summary>
        /// Returns the number of SongSets rows from a single scalar query. Any database error is
        /// rethrown to the caller.
        /// </summary>
        public int GetSongSetCount()
        {
            int count = 0;
            try
            {

                string sSQL = "SELECT COUNT(*) from SongSets";

                SQLiteCommand dbComm = new SQLiteCommand(sSQL, dbConn);
                count = Utils.getInt32Value(dbComm.ExecuteScalar(), 0);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return count;
        }
        #endregion

        #region SearchSongSets
        /// <summary>
        /// Finds song sets whose columns contain the given values. Each SearchParameter adds one
        /// LIKE condition, and the conditions are joined with AND, so a set must match every
        /// parameter. An empty list selects every set. Returns null, not an empty list, when
        /// nothing matches.
        /// </summary>
        public SortablSearchableBindingList<SongSet> SearchSongSets(List<SearchParameter> searchParameters)
        {
            SortablSearchableBindingList<SongSet> searchResults = null;

            try
            {
                string sSQL = "SELECT * from SongSets ";
                List<SQLiteParameter> searchValues = new List<SQLiteParameter>();
                if (searchParameters.Count > 0)
                {
                    sSQL += "WHERE ";
                    int paramIndex = 0;
                    foreach (SearchParameter sp in searchParameters)
                    {
                        // Each value gets its own numbered parameter (@SearchValue0, @SearchValue1
                        // and so on), so values are bound rather than pasted into the SQL. The
                        // column name, however, is inserted as text and must be a real SongSets
                        // column.
                        string paramName = "@SearchValue" + paramIndex;
                        paramIndex++;
                        // With two parameters on SongSetTitle and SongSetTheme, the text becomes
                        // WHERE (SongSetTitle LIKE '%' || @SearchValue0 || '%') AND (SongSetTheme
                        // LIKE '%' || @SearchValue1 || '%') AND . The % wildcards are concatenated
                        // around the bound value inside SQL.
                        sSQL += "(" + sp.ParameterColumnName + " LIKE '%' || " + paramName + " || '%') AND ";
                        // A null value binds an empty string. That condition then becomes a match
                        // on '%%', which accepts any non-null value in the column.
                        searchValues.Add(new SQLiteParameter(paramName, sp.ParameterValue == null ? "" : sp.ParameterValue.ToString()));
                    }
                }

                // Removes the five-character trailing " AND " left by the loop. When no parameters
                // were given, the text ends with "SongSets " and nothing is trimmed.
                if (sSQL.EndsWith(" AND "))
                {
                    sSQL = sSQL.Substring(0, sSQL.Length - 5);
                }

                SQLiteCommand dbComm = new SQLiteCommand(sSQL, dbConn);
                foreach (SQLiteParameter searchValue in searchValues)
                {
                    dbComm.Parameters.Add(searchValue);
                }
                SQLiteDataReader dbReader = dbComm.ExecuteReader();
                if (dbReader != null)
                {
                    if (dbReader.HasRows)
                    {
                        // The list is created only once the reader reports rows, which is why a
                        // search with no matches returns null.
                        searchResults = new SortablSearchableBindingList<SongSet>();
                        while (dbReader.Read())
                        {
                            SongSet newSongSet = new SongSet();

                            // Only header columns are read here, so the returned sets carry no
                            // songs. GetSongSet is needed to load those.
                            newSongSet.SongSetID = Utils.getInt32Value(dbReader["SongSetID"]);
                            newSongSet.SongSetDate = Utils.getDateTimeValue(dbReader["SongSetDate"]);
                            newSongSet.Title = Utils.getStringValue(dbReader["SongSetTitle"]);
                            newSongSet.Theme = Utils.getStringValue(dbReader["SongSetTheme"]);
                            newSongSet.Comments = Utils.getStringValue(dbReader["SongSetComments"]);

                            searchResults.Add(newSongSet);
                        }
                    }

                    dbReader.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return searchResults;
        }
        #endregion

        #region UpdateSongSet

        /// <summary>
        /// Saves a set's header and replaces all of its song links in one transaction. The header
        /// UPDATE must touch exactly one row. Then every SongSetSongs row for the set is deleted,
        /// and each song in songSet.Songs is inserted again through AddSongToSongSet. Returns 1
        /// when everything was committed and -1 after a rollback.
        /// </summary>
        public int UpdateSongSet(SongSet songSet)
        {
            int iReturn = -1;

            string sSQL = "UPDATE SongSets"
                       + " SET SongSetTitle = @Title, SongSetDate = @SongDate, SongSetTheme = @Theme, SongSetComments = @Comments"
                       + " WHERE (SongSetID = @SongSetID)";

            SQLiteCommand dbComm = new SQLiteCommand(sSQL);
            dbComm.Connection = dbConn;

            dbComm.Parameters.Add(new SQLiteParameter("@Title", songSet.Title));
            dbComm.Parameters.Add(new SQLiteParameter("@SongDate", songSet.SongSetDate));
            dbComm.Parameters.Add(new SQLiteParameter("@Theme", songSet.Theme));
            dbComm.Parameters.Add(new SQLiteParameter("@Comments", songSet.Comments));
            dbComm.Parameters.Add(new SQLiteParameter("@SongSetID", songSet.SongSetID));

            // The transaction starts before any statement runs, so the header update, the delete
            // and the re-inserts commit or roll back together. AddSongToSongSet attaches the same
            // transaction field to its inserts.
            StartTransaction();
            if (transaction != null) dbComm.Transaction = transaction;

            iReturn = dbComm.ExecuteNonQuery();
            if (iReturn == 1)
            {
                // First delete all the songsetsongs
                sSQL = "DELETE FROM SongSetSongs WHERE SongSetID = " + songSet.SongSetID;
                // Deleting and then re-inserting, rather than updating link rows one by one, drops
                // songs no longer in the list and stores new or reordered songs with their current
                // values.
                dbComm.CommandText = sSQL;
                dbComm.ExecuteNonQuery();

                // Now re-add them
                int iCount = 0;
                foreach (Song sg in songSet.Songs)
                {
                    // Each insert is expected to report one row. The first insert that reports
                    // zero rows, or fails and returns -1, stops the loop.
                    int iResult = AddSongToSongSet(sg, songSet.SongSetID);

                                    if (iResult <= 0) break;
                                    iCount = iCount + iResult;
                }

                // Worked case: with three songs, if the second insert fails the loop stops with
                // iCount at 1. Since 1 is not 3, everything is rolled back, including the header
                // change. An empty song list gives 0 == 0 and commits, leaving the set with no
                // songs.
                if (iCount == songSet.Songs.Count)
                {
                    Commit();
                }
                else
                {
                    Rollback();
                    iReturn = -1;
                }
            }
            else
                    {
                        // A header update that touched no row, as with an unknown SongSetID, rolls
                        // back the transaction opened above.
                        Rollback();
                        iReturn = -1;
                    }

            return iReturn;
        }

        /// <summary>
        /// Updates the per-set settings of one song link, found by the pair of song.SongID (stored
        /// as SongSetSongID) and songSetID. Calls StartTransaction itself. Commits only when
        /// exactly one row changed, and returns the affected row count, so 0 means no link exists
        /// for that pair.
        /// </summary>
        public int UpdateSongSetSong(Song song, int songSetID)
        {
            string sSQL = "UPDATE SongSetSongs"
                               + " SET SongSetSongKey = @SongKey, SongSetSongTempo = @Tempo, SongSetSongLyricSize = @LyricSize, SongSetSongChordSize = @ChordSize, SongSetSongSegmentTitleSize = @SegmentTitleSize, SongSetSongShowMetronome = @ShowMetronome, SongSetSongTiming = @Timing, SongSetSongOrder = @Order, SongSetSongNotes = @Notes"
                               + " WHERE (SongSetSongID = @SongSetSongID) AND (SongSetID = @SongSetID)";

            SQLiteCommand dbComm = new SQLiteCommand(sSQL);
            dbComm.Connection = dbConn;
            dbComm.Parameters.Add(new SQLiteParameter("@SongKey", song.TransposeKey));
            dbComm.Parameters.Add(new SQLiteParameter("@Tempo", song.Tempo));
            dbComm.Parameters.Add(new SQLiteParameter("@LyricSize", song.LyricSize));
            dbComm.Parameters.Add(new SQLiteParameter("@Chordsize", song.ChordSize));
            dbComm.Parameters.Add(new SQLiteParameter("@SegmentTitleSize", song.SegmentTitleSize));
            dbComm.Parameters.Add(new SQLiteParameter("@ShowMetronome", song.MetronomeOn));
            dbComm.Parameters.Add(new SQLiteParameter("@Timing", song.Timing));
            dbComm.Parameters.Add(new SQLiteParameter("@Order", song.SongOrder));
            // SongSetSongID holds the song's ID in the link table, so it identifies the link only
            // together with songSetID. This update never changes which song or set a link belongs
            // to.
            dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongID", song.SongID));
            dbComm.Parameters.Add(new SQLiteParameter("@SongSetID", songSetID));
            dbComm.Parameters.Add(new SQLiteParameter("@Notes", song.SongNotes));

            StartTransaction();
            if (transaction != null) dbComm.Transaction = transaction;

            int i = dbComm.ExecuteNonQuery();

            if (i == 1)
            {
                Commit();
            }
            else
            {
                Rollback();
            }

            return i;
        }

        /// <summary>
        /// Inserts one SongSetSongs row copying the song's set-level settings and returns the
        /// number of rows inserted, 1 on success. A null song returns -1, and so does any
        /// exception: the error is shown in a message box instead of being thrown, so callers see
        /// only the -1. The method neither starts nor ends a transaction.
        /// </summary>
        private int AddSongToSongSet(Song song, int songSet)
        {
            int iResult = -1;
            if (song != null)
            {   
                try
                {
                    string sSQL = "INSERT INTO SongSetSongs (SongSetID, SongSetSongID, SongSetSongKey, SongSetSongTempo, SongSetSongLyricSize, SongSetSongChordSize, SongSetSongSegmentTitleSize, SongSetSongShowMetronome, SongSetSongTiming, SongSetSongOrder, SongSetSongNotes) "
                               + "VALUES (@SongSetID, @SongSetSongID, @SongSetSongKey, @SongSetSongTempo, @SongSetSongLyricSize, @SongSetSongChordSize, @SongSetSongSegmentTitleSize, @SongSetSongShowMetronome, @SongSetSongTiming, @SongSetSongOrder, @SongSetSongNotes)";

                    SQLiteCommand dbComm = new SQLiteCommand(sSQL, dbConn);
                    // The transaction field is attached as it stands. Both callers in this file
                    // open it with StartTransaction before their insert loop.
                    dbComm.Transaction = transaction;

                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetID", songSet));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongID", song.SongID));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongKey", song.TransposeKey));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongTempo", song.Tempo));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongLyricSize", song.LyricSize));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongChordSize", song.ChordSize));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongSegmentTitleSize", song.SegmentTitleSize));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongShowMetronome", song.MetronomeOn));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongTiming", song.Timing));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongOrder", song.SongOrder));
                    dbComm.Parameters.Add(new SQLiteParameter("@SongSetSongNotes", song.SongNotes));

                    iResult = dbComm.ExecuteNonQuery();
                    dbComm.Dispose();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }

            return iResult;
        }

        /// <summary>
        /// Deletes every link row of the set and returns how many were removed, 0 for a set with no
        /// songs. The songs themselves are untouched. It joins the current transaction when one
        /// exists and never commits, so that caller decides whether the delete is kept.
        /// </summary>
        public int RemoveSongsFromSongSet(int songSetID)
        {
            string sSQL = "DELETE FROM SongSetSongs WHERE SongSetID = " + songSetID;

            SQLiteCommand dc = new SQLiteCommand(dbConn);
            if (transaction != null) dc.Transaction = transaction;
            dc.CommandText = sSQL;

            int i = dc.ExecuteNonQuery();

            return i;
        }

        /// <summary>
        /// Deletes a set and its song links inside one transaction. Links go first, so no
        /// SongSetSongs row is left pointing at a removed set. Returns the number of SongSets rows
        /// deleted, 0 if the ID did not exist. When a delete throws, the work is rolled back, -1 is
        /// returned and the exception is not passed on.
        /// </summary>
        public int RemoveSongSet(int songSetID)
        {
            int i = -1;

            StartTransaction();

            try
            {
                // First remove all songs from the songSet.
                this.RemoveSongsFromSongSet(songSetID);

                // Now remove the songSet
                SQLiteCommand dc = new SQLiteCommand(dbConn);
                if (transaction != null) dc.Transaction = transaction;

                string sSQL = "DELETE FROM SongSets WHERE SongSetID = " + songSetID;
                dc.CommandText = sSQL;

                // Only the SongSets delete count is returned; how many link rows were removed is
                // not reported.
                i = dc.ExecuteNonQuery();

                Commit();
            }
            catch (Exception)
            {
                Rollback();
            }

            return i;
        }

        /// <summary>
        /// Inserts a new SongSets row and its song links in one transaction and returns the new
        /// SongSetID. The ID is read back on the same command inside the same transaction and is
        /// used as the SongSetID of every link row. -1 comes back when the header insert adds no
        /// row or no ID can be read. Errors in the try are rolled back and shown in a message box
        /// rather than thrown.
        /// </summary>
        public int CreateSongSet(SongSet songSet)
        {
            int newID = -1;
            string sSQL = "INSERT INTO SongSets ("
                        + "SongSetDate, SongSetTitle, SongSetTheme, SongSetComments)"
                        + "VALUES "
                        + "(@SongSetDate, @Title, @SongSetTheme, @SongSetComments)";

            SQLiteCommand dc = new SQLiteCommand(sSQL, dbConn);

            // The date is stored as text: year-month-day, a literal T, then hours:minutes:seconds.
            // The quoted separators are literals, so the output does not depend on the current
            // culture's date and time separators.
            string dateString = songSet.SongSetDate.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
            dc.Parameters.Add(new SQLiteParameter("@SongSetDate", dateString));

            dc.Parameters.Add(new SQLiteParameter("@Title", songSet.Title));
            dc.Parameters.Add(new SQLiteParameter("@SongSetTheme", songSet.Theme));
            dc.Parameters.Add(new SQLiteParameter("@SongSetComments", songSet.Comments));

            StartTransaction();
            if (transaction != null) dc.Transaction = transaction;

            try
            {
                int i = dc.ExecuteNonQuery();
                if (i == 1)
                {
                    // Reuses the command, which keeps its transaction, to read the highest
                    // SongSetID. That value is taken as the ID of the row just inserted.
                    sSQL = "SELECT MAX(SongSetID) FROM SongSets";
                    dc.CommandText = sSQL;
                    object result = dc.ExecuteScalar();

                    // A null scalar leaves newID at -1, which leads to the rollback branch below.
                    if (result != null)
                    {
                        newID = Utils.getInt32Value(result);
                    }

                    if (newID != -1)
                    {
                        // First add the songs to the SongSetSongs table
                        int count = 0;
                        foreach (Song song in songSet.Songs)
                        {
                            int iResult = AddSongToSongSet(song, newID);

                            if (iResult <= 0) break;
                            count = count + iResult;
                        }

                        // This follows the same all-or-nothing rule as UpdateSongSet. The total of
                        // inserted rows must equal the song count, otherwise the header insert is
                        // rolled back too. A set with no songs commits with count 0.
                        if (count == songSet.Songs.Count)
                        {
                            Commit();

                        }
                        else
                        {
                            Rollback();
                        }

                    }
                    else
                    {
                        Rollback();
                    }
                }
                else
                {
                    Rollback();
                }
            }
            catch (Exception ex)
            {
                Rollback();
                System.Windows.Forms.MessageBox.Show("An error has occurred.\n\n" + ex.Message);
            }


            return newID;
        }

        #endregion

        #region Config

        /// <summary>
        /// Reads every Config row into Results as ConfigItem objects. It uses the given connection
        /// and transaction or, when they are null, this object's dbConn and transaction field. A
        /// version string is required and is compared in lower case. Errors are not thrown: they
        /// set Status to Failed and put the message in Comments. Results is replaced with a new
        /// list only when at least one row exists.
        /// </summary>
        public DB_Result GetAllConfigValues(SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            DB_Result retVal = new DB_Result();
            SQLiteDataReader dr = null;
            SQLiteCommand command = null;
            string sql = "";
            try
            {
                // If we weren't provided a connection, use the one for this object.
                if (conn == null)
                {
                    if (dbConn != null)
                    {
                        conn = dbConn;
                    }
                    else
                    {
                        // If we don't have a database connection, error.
                        throw new Exception("No db connection was provided.");
                    }
                }

                // If we weren't provided a transaction, use the one for this object.
                if (trans == null)
                {
                    trans = transaction;
                }

                // If we weren't provided a database version, error.
                if (!String.IsNullOrEmpty(version))
                {
                    version = version.ToLower();
                }
                else
                {
                    throw new Exception("No db version specified.");
                }

                // Version 1.0 returns before any query is built. The DB_Result keeps the status it
                // was constructed with and gets an explanatory comment.
                if (version == "1.0")
                {
                    retVal.Comments = "liveChord 1.0 does not have database configuration.";
                    return retVal;
                }

                // Build the command
                sql = "SELECT * FROM Config";
                command = new SQLiteCommand(sql, conn);
                command.Transaction = trans;

                dr = command.ExecuteReader();
                if (dr != null)
                {
                    if (dr.HasRows)
                    {
                        retVal.Results = new SortablSearchableBindingList<object>();
                        while (dr.Read())
                        {
                            ConfigItem thisItem = new ConfigItem();
                            thisItem.ConfigItemID = Utils.getInt32Value(dr["ConfigID"]);
                            thisItem.ConfigItemName = Utils.getStringValue(dr["ConfigName"]);
                            thisItem.ConfigItemValue = Utils.getStringValue(dr["ConfigValue"]);

                            retVal.Results.Add(thisItem);
                        }
                    }

                    dr.Close();
                }
                
            }
            catch (Exception ex)
            {
                retVal.Status = DBCommandStatus.Failed;
                retVal.Comments = ex.Message;
            }
            finally
            {
                // Clean up.
                if (dr != null) dr.Close();
            }
            return retVal;
        }

        /// <summary>
        /// Looks up Config rows by exact ConfigName on dbConn, joining the open transaction if
        /// there is one. Returns null for a null or empty name, which differs from a DB_Result with
        /// no results, so callers here check both. If several rows share the name, each is added to
        /// Results, and callers in this file read only Results[0].
        /// </summary>
        public DB_Result GetConfigItem(string configName)
        {
            DB_Result retVal = new DB_Result();
            SQLiteDataReader dr = null;

            // If we don't have a config name, there is no query to run.
            if (String.IsNullOrEmpty(configName)) return null;

            try
            {
                // Build the command
                string sql = "SELECT * FROM Config WHERE ConfigName = @CONFIG_NAME";
                SQLiteCommand command = new SQLiteCommand(sql, dbConn);
                command.Parameters.AddWithValue("CONFIG_NAME", configName);

                // Add the transaction if there is one.
                if (transaction != null) command.Transaction = transaction;

                // Execute the command.
                dr = command.ExecuteReader();
                if (dr != null && dr.HasRows)
                {
                    while (dr.Read())
                    {
                        ConfigItem thisItem = new ConfigItem();
                        thisItem.ConfigItemID = Utils.getInt32Value(dr["ConfigID"]);
                        thisItem.ConfigItemName = Utils.getStringValue(dr["ConfigName"]);
                        thisItem.ConfigItemValue = Utils.getStringValue(dr["ConfigValue"]);

                        retVal.Results.Add(thisItem);
                        retVal.Comments = "Got the config value.";
                    }
                }
            }
            catch (Exception ex)
            {
                // The key name is included in the failure text so the caller can tell which lookup
                // failed.
                retVal.Status = DBCommandStatus.Failed;
                retVal.Comments = "Failed to get the config value for key: " + configName + "." + Environment.NewLine + ex.Message;
            }
            finally
            {
                // Clean up.
                if (dr != null) dr.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Returns every Config row as a list. It returns null both when the table is empty and
        /// when the query throws, because exceptions are caught and discarded here, so a caller
        /// cannot tell the two apart.
        /// </summary>
        public List<ConfigItem> GetConfigItems()
        {
            List<ConfigItem> retVal = null;
            SQLiteDataReader dr = null;

            try
            {
                // Build the command
                string sql = "SELECT * FROM Config";
                SQLiteCommand command = new SQLiteCommand(sql, dbConn);

                // Add the transaction if there is one.
                if (transaction != null) command.Transaction = transaction;

                // Execute the command.
                dr = command.ExecuteReader();
                if (dr != null && dr.HasRows)
                {
                    retVal = new List<ConfigItem>();
                    while (dr.Read())
                    {
                        ConfigItem thisItem = new ConfigItem();
                        thisItem.ConfigItemID = Utils.getInt32Value(dr["ConfigID"]);
                        thisItem.ConfigItemName = Utils.getStringValue(dr["ConfigName"]);
                        thisItem.ConfigItemValue = Utils.getStringValue(dr["ConfigValue"]);

                        retVal.Add(thisItem);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Clean up.
                if (dr != null) dr.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Adds a config item unless one with the same name already exists. If it exists, returns
        /// that item's ConfigID without inserting or opening a transaction, or -2 if the stored
        /// entry isn't a ConfigItem. Otherwise returns the new ConfigID after a committed insert,
        /// or -1 when the insert adds no row. Exceptions are rolled back and shown in a message
        /// box.
        /// </summary>
        public int AddConfigItem(ConfigItem configItem, bool showStatus)
        {
            int retVal = -1;

            try
            {
                // First check to see if we already have one of these.
                DB_Result configResult = this.GetConfigItem(configItem.ConfigItemName);
                // Checking first means a second call with the same name returns the first item's
                // ID instead of adding a duplicate row.
                if (configResult != null && configResult.HasResults)
                {
                    ConfigItem thisItem = configResult.Results[0] as ConfigItem;
                    if (thisItem != null)
                    {
                        return thisItem.ConfigItemID;
                    }
                    else
                    {
                        return -2;
                    }
                }

                if (showStatus)
                {
                    // When showStatus is true, the splash screen shows which item is being added
                    // before the insert runs.
                    SplashScreen.UdpateStatusText("Adding configuration item: " + configItem.ConfigItemName + "...");
                }

                SQLiteCommand dc = new SQLiteCommand();
                dc.Connection = dbConn;

                // Set up the SQL command.
                string sSQL = "INSERT INTO [Config] (ConfigName, ConfigValue) VALUES (@CONFIG_NAME, @CONFIG_VALUE)";

                dc.CommandText = sSQL;
                dc.Parameters.AddWithValue("CONFIG_NAME", configItem.ConfigItemName);
                dc.Parameters.AddWithValue("CONFIG_VALUE", configItem.ConfigItemValue);

                // Add the transaction if we have one.
                StartTransaction();
                if (transaction != null) dc.Transaction = transaction;

                int i = dc.ExecuteNonQuery();

                object result;
                if (i == 1)
                {
                    // Get the new config ID
                    sSQL = "SELECT MAX(ConfigID) FROM Config";
                    // The new ID is read as the highest ConfigID through the same command and
                    // transaction. The insert is committed only after that read returns a value.
                    dc.CommandText = sSQL;

                    result = dc.ExecuteScalar();
                    if (result != null)
                    {
                        retVal = Convert.ToInt32(result);
                        this.Commit();
                    }
                }
                else
                {
                    this.Rollback();
                }
            }
            catch (Exception ex)
            {
                this.Rollback();
                System.Windows.Forms.MessageBox.Show("Unable to add the config item.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
            }

            return retVal;
        }

        /// <summary>
        /// Sets the value of a config key, creating the key if it does not exist yet. A null or
        /// empty key is reported as a failure, and a null value is stored as an empty string. On
        /// success, Results holds the item as read back from the database. Errors are caught,
        /// rolled back and reported as Failed with the reason in Comments instead of being thrown.
        /// </summary>
        public DB_Result UpdateConfigItem(string configKey, string configValue)
        {
            DB_Result retVal = new DB_Result();

            try
            {
                if (String.IsNullOrEmpty(configKey))
                {
                    throw new Exception("Config key is required.");
                }
                
                if (configValue == null)
                {
                    configValue = "";
                }

                // Find the config item we want to change.
                DB_Result result = this.GetConfigItem(configKey);
                // An existing key is updated in place. A null result, a failed lookup or no match
                // all fall through to the insert branch below.
                if (result != null && result.Status == DBCommandStatus.Success && result.HasResults)
                {
                    this.StartTransaction();

                    string sSQL = "UPDATE Config Set ConfigValue = @VALUE WHERE ConfigName = @NAME";
                    // The command is created with the transaction field as StartTransaction left
                    // it, so the update and the read-back below share it.
                    SQLiteCommand comm = new SQLiteCommand(sSQL, dbConn, transaction);
                    comm.Parameters.AddWithValue("NAME", configKey);
                    comm.Parameters.AddWithValue("VALUE", configValue);
                    int rows = comm.ExecuteNonQuery();
                    // Exactly one row must change. Zero rows, or more than one when several rows
                    // share the name, counts as an error and ends in the rollback in the catch
                    // below.
                    if (rows == 1)
                    {
                        // The row was succesfully updated
                        DB_Result res = this.GetConfigItem(configKey);
                        if (res != null)
                        {
                            if (res.Status == DBCommandStatus.Success)
                            {
                                if (res.HasResults)
                                {
                                    Commit();
                                    retVal.Status = DBCommandStatus.Success;
                                    retVal.Comments = "Successfully updated the config item.";
                                    retVal.Results.Add(res.Results[0] as ConfigItem);
                                    retVal.NumRecordsAffected = 1;
                                }
                                else
                                {
                                    throw new Exception(res.Comments);
                                }
                            }
                            else
                            {
                                throw new Exception(res.Comments);
                            }
                        }
                        else
                        {
                            throw new Exception("Could not locate the config item after updated.");
                        }
                    }
                    else
                    {
                        throw new Exception("No rows were updated.");
                    }
                }
                else
                {
                    ConfigItem item = new ConfigItem(configKey, configValue);
                    // AddConfigItem handles its own transaction, and passing false leaves the
                    // splash screen alone. Any return other than -1 leads to a re-read, including
                    // -2 and the ID of a row that already existed.
                    int newItemID = this.AddConfigItem(item, false);
                    if (newItemID != -1)
                    {
                        DB_Result res = this.GetConfigItem(configKey);
                        if (res != null)
                        {
                            // Status and Results are copied from the re-read, so Status reflects
                            // the lookup rather than the insert.
                            retVal.Status = res.Status;
                            retVal.Results = res.Results;
                            retVal.Comments = "The configuration value was successfully updated.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Rollback();
                retVal.Status = DBCommandStatus.Failed;
                retVal.Comments = "The config value was not updated." + Environment.NewLine + ex.Message;
            }

            return retVal;
        }

        #endregion

}
}
