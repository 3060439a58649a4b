/*
 * Saves display settings and reads songs from a SQLite database through the shared connection
 * dbConn and the shared transaction field. AddDisplay and UpdateDisplay first cut the display's
 * system name at its first NUL character. They look the record up by that name with GetDisplay,
 * write inside StartTransaction, then read the row back, committing only when it is found and
 * rolling back on the failure paths. Every song read goes through GetSongFromReader, which maps
 * one row to a Song and falls back to a default for each column that cannot be read. GetAllSongs
 * and GetSong then run extra queries for alternates, and GetSong also loads attachments and
 * attributes. SearchSongs turns an ordered list of search tokens into a WHERE clause, binding each
 * value as a numbered parameter through AddSearchValue, and all results travel back in DB_Result
 * objects carrying Status, Comments and a Results list.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using alraFen.liveChord.liveLib.Classes.Presentation;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {


        /// <summary>
        /// Inserts one Displays row unless a row with the same cleaned name is already there, then
        /// reads it back so the caller receives the record as GetDisplay builds it. When showStatus
        /// is true, progress text is pushed to the splash screen before any database work starts.
        /// </summary>
        public DB_Result AddDisplay(Display display, bool showStatus)
        {
            DB_Result result = new DB_Result();
            string displayName = "";
            try
            {
                if (display == null)
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "No Display provided to add.";
                    return result;
                }
                displayName = display.SystemName;
                // A system name can carry trailing NUL padding, so everything from the first NUL
                // on is dropped before any lookup or insert: "ABC\0\0" becomes "ABC", and a name
                // that starts with NUL becomes the empty string.
                int ndx = displayName.IndexOf("\0");
                if (ndx != -1)
                {
                    displayName = displayName.Substring(0, ndx);
                }

                // The status text shows the raw SystemName, while the lookup and the insert below
                // use the cleaned displayName.
                if (showStatus)
                    SplashScreen.UdpateStatusText("Adding Display: " + display.SystemName + "...");

                // Determine if the display already exists
                DB_Result dispResult = GetDisplay(displayName);
                // On a match, the lookup's own DB_Result is returned with Status Success and the
                // existing record in Results. Callers can tell this case from a fresh insert only
                // by its Comments text or by NumRecordsAffected being 0.
                if (dispResult != null && dispResult.Status == DBCommandStatus.Success && dispResult.HasResults)
                {
                    dispResult.NumRecordsAffected = 0;
                    dispResult.Comments = "This Display already exists.";
                    return dispResult;
                }
                // The command is created without a transaction; it is attached below once
                // StartTransaction has run.
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = dbConn;

                // Columns and VALUES placeholders pair up by position, so a column added here
                // needs its placeholder in the same slot and a matching AddWithValue call below.
                string insert = "INSERT INTO [Displays] " +
                     "(DisplayName, DisplayFriendlyName, PrimaryDisplay, ShowChords, ImageIndex, ShowMetronome, ShowStatusBar, ShowSetList, " +
                     "Visible, Bool1, Bool2, Bool3, Bool4, Bool5, Int1, Int2, Int3, Int4, Int5, Str1, Str2, Str3, Str4, Str5 )" +
                     " VALUES (@DISPLAY_NAME, @FRIENDLY_NAME, @PRIMARY_DISPLAY, @SHOW_CHORDS, @IMAGE_INDEX, @SHOW_METRONOME, @SHOW_STATUSBAR, " +
                     " @SHOW_SETLIST, @VISIBLE, @BOOL1, @BOOL2, @BOOL3, @BOOL4, @BOOL5, @INT1, @INT2, @INT3, @INT4, @INT5, @STR1, @STR2, @STR3, @STR4, @STR5)";

                cmd.CommandText = insert;

                // Add the parameters
                cmd.Parameters.AddWithValue("DISPLAY_NAME", displayName);
                cmd.Parameters.AddWithValue("FRIENDLY_NAME", display.FriendlyName);
                cmd.Parameters.AddWithValue("PRIMARY_DISPLAY", display.Primary);
                cmd.Parameters.AddWithValue("SHOW_CHORDS", display.ShowChords);
                cmd.Parameters.AddWithValue("IMAGE_INDEX", display.DisplayImageIndex);
                cmd.Parameters.AddWithValue("SHOW_METRONOME", display.ShowMetronome);
                cmd.Parameters.AddWithValue("SHOW_STATUSBAR", display.ShowStatusBar);
                cmd.Parameters.AddWithValue("SHOW_SETLIST", display.ShowSetList);
                cmd.Parameters.AddWithValue("VISIBLE", display.Visible);
                cmd.Parameters.AddWithValue("BOOL1", display.BoolOne);
                cmd.Parameters.AddWithValue("BOOL2", display.BoolTwo);
                cmd.Parameters.AddWithValue("BOOL3", display.BoolThree);
                cmd.Parameters.AddWithValue("BOOL4", display.BoolFour);
                cmd.Parameters.AddWithValue("BOOL5", display.BoolFive);
                cmd.Parameters.AddWithValue("INT1", display.IntOne);
                cmd.Parameters.AddWithValue("INT2", display.IntTwo);
                cmd.Parameters.AddWithValue("INT3", display.IntThree);
                cmd.Parameters.AddWithValue("INT4", display.IntFour);
                cmd.Parameters.AddWithValue("INT5", display.IntFive);
                cmd.Parameters.AddWithValue("STR1", display.StrOne);
                cmd.Parameters.AddWithValue("STR2", display.StrTwo);
                cmd.Parameters.AddWithValue("STR3", display.StrThree);
                cmd.Parameters.AddWithValue("STR4", display.StrFour);
                cmd.Parameters.AddWithValue("STR5", display.StrFive);

                // StartTransaction sets the shared transaction field. If it is still null
                // afterwards, the command runs without an explicit transaction.
                StartTransaction();
                if (transaction != null)
                    cmd.Transaction = transaction;

                // ExecuteNonQuery returns the number of rows inserted, and only a count of 1 leads
                // on to the read-back and Commit.
                int res = cmd.ExecuteNonQuery();      //number of rows affected, should be 1

                if (res == 1)
                {
                    // The row is read back by the cleaned name inside the same open transaction,
                    // so the uncommitted insert is expected to be visible to GetDisplay.
                    dispResult = GetDisplay(displayName);
                    if (dispResult != null)
                    {
                        if (dispResult.Status == DBCommandStatus.Success)
                        {
                            if (dispResult.HasResults)
                            {
                                Commit();
                                result.Comments = "The Display was successfully created.";
                                // Only the first matching record is returned, even if the lookup
                                // yields more than one.
                                result.Results.Add(dispResult.Results[0]);
                                result.Status = DBCommandStatus.Success;
                            }
                        }
                        else
                        {
                            // A failed read-back passes the lookup's status and message to the
                            // caller and undoes the insert.
                            result.Status = dispResult.Status;
                            result.Comments = dispResult.Comments;
                            Rollback();
                        }
                    }
                    else
                    {
                        result.Status = DBCommandStatus.Failed;
                        result.Comments = "No result was returned after the Display was inserted.";
                        Rollback();
                    }
                }
                else
                {
                    // Any row count other than 1 rolls back and leaves result with its default
                    // Status and no Comments.
                    Rollback();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by GetDisplay or while reading display
                // properties, rolls back and reports Failed, with the message and stack trace
                // separated by blank lines.
                this.Rollback();
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Unable to save the Display.\n\n" + ex.Message + "\n\n" + ex.StackTrace;
            }
            return result;
        }


        /// <summary>
        /// Acts as an upsert. The existence check is by cleaned name, but the UPDATE targets the
        /// row whose DisplayID equals display.DisplayID, so the object must carry the ID of the
        /// stored row. When the name is not found, the work is handed to AddDisplay.
        /// </summary>
        public DB_Result UpdateDisplay(Display display)
        {
            DB_Result result = new DB_Result();
            string displayName = "";

            try
            {
                if (display == null)
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "No Display was provided to update.";
                    return result;
                }
                displayName = display.SystemName;
                int ndx = displayName.IndexOf("\0");
                if (ndx != -1)
                {
                    displayName = displayName.Substring(0, ndx);
                }

                // Determine if the Display exists. If so, update it. If not, insert it.
                DB_Result dispResult = GetDisplay(displayName);

                // The else branch is taken not only when the name is absent, but also when
                // GetDisplay returns null or a non-success status.
                if (dispResult != null && dispResult.Status == DBCommandStatus.Success && dispResult.HasResults)
                {
                    // The transaction is started before the command is built because the
                    // constructor below takes the transaction field as it stands at that moment.
                    StartTransaction();
                    String update = "UPDATE Displays Set DisplayName = @DISPLAY_NAME, DisplayFriendlyName = @FRIENDLY_NAME, " +
                        "PrimaryDisplay = @PRIMARY_DISPLAY, ShowChords = @SHOW_CHORDS, ImageIndex = @IMAGE_INDEX, " +
                        "ShowMetronome = @SHOW_METRONOME, ShowStatusBar = @SHOW_STATUSBAR, ShowSetList = @SHOW_SETLIST, Visible = @VISIBLE, " +
                        "Bool1 = @BOOL1, Bool2 = @BOOL2, Bool3 = @BOOL3, Bool4 = @BOOL4, Bool5 = @BOOL5, " +
                        "Int1 = @INT1, Int2 = @INT2, Int3 = @INT3, Int4 = @INT4, Int5 = @INT5, " +
                        "Str1 = @STR1, Str2 = @STR2, Str3 = @STR3, Str4 = @STR4, Str5 = @STR5 WHERE DisplayID = @DISPLAY_ID";

                    // Passing the transaction in the constructor makes the UPDATE part of the same
                    // unit of work that Commit or Rollback ends.
                    SQLiteCommand cmd = new SQLiteCommand(update, dbConn, transaction);
                    cmd.Parameters.AddWithValue("DISPLAY_ID", display.DisplayID);
                    cmd.Parameters.AddWithValue("DISPLAY_NAME", displayName);
                    cmd.Parameters.AddWithValue("FRIENDLY_NAME", display.FriendlyName);
                    cmd.Parameters.AddWithValue("PRIMARY_DISPLAY", display.Primary);
                    cmd.Parameters.AddWithValue("SHOW_CHORDS", display.ShowChords);
                    cmd.Parameters.AddWithValue("IMAGE_INDEX", display.DisplayImageIndex);
                    cmd.Parameters.AddWithValue("SHOW_METRONOME", display.ShowMetronome);
                    cmd.Parameters.AddWithValue("SHOW_STATUSBAR", display.ShowStatusBar);
                    cmd.Parameters.AddWithValue("SHOW_SETLIST", display.ShowSetList);
                    cmd.Parameters.AddWithValue("VISIBLE", display.Visible);
                    cmd.Parameters.AddWithValue("BOOL1", display.BoolOne);
                    cmd.Parameters.AddWithValue("BOOL2", display.BoolTwo);
                    cmd.Parameters.AddWithValue("BOOL3", display.BoolThree);
                    cmd.Parameters.AddWithValue("BOOL4", display.BoolFour);
                    cmd.Parameters.AddWithValue("BOOL5", display.BoolFive);
                    cmd.Parameters.AddWithValue("INT1", display.IntOne);
                    cmd.Parameters.AddWithValue("INT2", display.IntTwo);
                    cmd.Parameters.AddWithValue("INT3", display.IntThree);
                    cmd.Parameters.AddWithValue("INT4", display.IntFour);
                    cmd.Parameters.AddWithValue("INT5", display.IntFive);
                    cmd.Parameters.AddWithValue("STR1", display.StrOne);
                    cmd.Parameters.AddWithValue("STR2", display.StrTwo);
                    cmd.Parameters.AddWithValue("STR3", display.StrThree);
                    cmd.Parameters.AddWithValue("STR4", display.StrFour);
                    cmd.Parameters.AddWithValue("STR5", display.StrFive);
                    int rows = cmd.ExecuteNonQuery();
                    // Exactly one updated row is required. For example, a DisplayID of 0 that
                    // matches no row gives 0 rows, which throws "No rows were updated." and ends
                    // as Failed after a rollback.
                    if (rows == 1)
                    {
                        // The read-back is by the cleaned name, so the returned record is
                        // whichever row GetDisplay finds for that name after the update.
                        DB_Result tResult = GetDisplay(displayName);
                        if (tResult != null)
                        {
                            if (tResult.Status == DBCommandStatus.Success)
                            {
                                if (tResult.HasResults)
                                {
                                    this.Commit();
                                    result.Status = DBCommandStatus.Success;
                                    result.Comments = "Successfully updated the Display.";
                                    // The "as Display" cast adds null to Results if the first
                                    // result is not a Display.
                                    result.Results.Add(tResult.Results[0] as Display);
                                    result.NumRecordsAffected = 1;
                                }
                                else
                                {
                                    // Each failure is thrown rather than handled here, so the
                                    // single catch below does the rollback and builds the message.
                                    throw new Exception(tResult.Comments);
                                }
                            }
                            else
                            {
                                throw new Exception(tResult.Comments);
                            }
                        }
                        else
                        {
                            throw new Exception("Could not locate the Display after it was updated.");
                        }
                    }
                    else
                    {
                        throw new Exception("No rows were updated.");
                    }
                }
                else
                {
                    // Display doesn't exist - add it
                    result = AddDisplay(display, false);
                }
            }
            catch (Exception ex)
            {
                // Unlike AddDisplay, the failure message carries only the exception message, not
                // the stack trace.
                this.Rollback();
                result.Status = DBCommandStatus.Failed;
                result.Comments = "The Display was not updated." + Environment.NewLine + ex.Message;
            }
            return result;
        }


        /// <summary>
        /// Reads every Song row and attaches each song's alternates. Missing connection and
        /// transaction arguments fall back to the shared dbConn and transaction fields, and the
        /// version must be non-empty.
        /// </summary>
        public DB_Result GetAllSongs(SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            DB_Result result = new DB_Result();

            SQLiteCommand cmd = null;
            SQLiteDataReader reader = null;
            string strSQL = "";
            Song song = null;
            try
            {
                // A null conn borrows the shared dbConn; when that is null too, the method reports
                // Failed with "No db connection was provided."
                if (conn == null)
                {
                    if (dbConn != null)
                        conn = dbConn;
                    else
                        throw new Exception("No db connection was provided.");
                }
                // A null trans borrows the shared transaction field, which may itself be null, in
                // which case the select runs without one.
                if (trans == null)
                    trans = transaction;

                // An empty or null version throws and returns Failed; otherwise it is lowercased.
                if (!String.IsNullOrEmpty(version))
                    version = version.ToLower();
                else
                    throw new Exception("No db version specified.");

                strSQL = "SELECT * FROM Song";

                cmd = new SQLiteCommand(strSQL, conn);
                cmd.Transaction = trans;

                reader = cmd.ExecuteReader();

                if (reader != null && reader.HasRows)
                {
                    // Results is replaced only when rows exist, so an empty table returns whatever
                    // Results list a new DB_Result starts with.
                    result.Results = new SortablSearchableBindingList<object>();

                    while (reader.Read())
                    {
                        // GetSongFromReader maps the row the reader is currently on; the Read call
                        // in the loop must come first.
                        song = GetSongFromReader(reader);
                        if (song != null)
                        {
                            //We have to read in the alternates as well :(

                            List<SongSearchParameter> altSearch = new List<SongSearchParameter>();

                            // One SearchSongAlternates query runs per song, so a library of 200
                            // songs costs 201 queries in total.
                            altSearch.Add(new SongSearchParameter("SongAlternate.SongID", "SongID", song.SongID));
                            DB_Result altResult = SearchSongAlternates(altSearch);
                            if (altResult != null && altResult.Status == DBCommandStatus.Success && altResult.HasResults)
                            {
                                foreach (SongAlternate alt in altResult.Results)
                                {
                                    song.AddSongAlternate(alt);
                                }
                            }
                            // Songs loaded here are always marked as not belonging to a song set.
                            song.IsInSongSet = false;
                            result.Results.Add(song);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, Results still holds any songs added before the exception, so callers
                // should check Status before using them.
                result.Status = DBCommandStatus.Failed;
                result.Comments = ex.Message;
                Logger.WriteToLog(ex.Message);
            }
            finally
            {
                // The reader is closed in finally so its hold on the connection ends even when
                // mapping a row throws.
                if (reader != null)
                    reader.Close();
            }
            return result;
        }


        /// <summary>
        /// Loads every column of every Song row, ordered by Title, into a DataTable named "Songs"
        /// through a data adapter. Errors are rethrown to the caller instead of being wrapped in a
        /// DB_Result.
        /// </summary>
        public System.Data.DataTable GetSongs()
        {
            System.Data.DataTable dtSongs = null;

            try
            {
                string strSQL = "SELECT * from Song ORDER BY Title";

                SQLiteCommand cmd = new SQLiteCommand(strSQL, dbConn);

                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                dtSongs = new System.Data.DataTable("Songs");
                da.Fill(dtSongs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtSongs;
        }


        /// <summary>
        /// Returns the number of Song rows from a single COUNT(*) scalar, converted by
        /// Utils.getInt32Value with 0 passed as its second argument; exceptions are rethrown.
        /// </summary>
        public int GetSongCount()
        {
            int count = 0;
            try
            {
                string strSQL = "SELECT COUNT(*) from Song";
                SQLiteCommand cmd = new SQLiteCommand(strSQL, dbConn);

                count = alraFen.liveChord.liveLib.Classes.Utils.getInt32Value(cmd.ExecuteScalar(),0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return count;
        }


        /// <summary>
        /// Maps the reader's current row to a Song and returns null only when the reader is null or
        /// has no rows. Every field except SongID sits in its own try/catch, so an unreadable
        /// column leaves that field at a Common default, an empty string, 0 or false while the rest
        /// still load.
        /// </summary>
        private Song GetSongFromReader(SQLiteDataReader reader)
        {
            Song song = null;

            if (reader == null || !reader.HasRows)
            {
                return null;
            }
            song = new Song();
            // SongID at ordinal 0 is not guarded, so a failure here propagates; GetAllSongs and
            // SearchSongs then report Failed, and GetSong shows its error box.
            song.SongID = Utils.getInt32Value(reader[0]);

            try
            {
                // Ordinals 1 to 12 assume the Song table's column order is Title, SongKey, Tempo,
                // MetronomeOn, Timing, Category, LyricSize, ChordSize, SegmentTitleSize,
                // CenterAlign, Body, Genre. Reordering those columns would put values into the
                // wrong fields, with no exception unless a type conversion fails.
                song.Title = Utils.getStringValue(reader[1]);
            }
            catch
            {
                song.Title = "";
            }

            try
            {
                song.SongKey = Utils.getStringValue(reader[2]);
            }
            catch
            {
                song.SongKey = Common.DefaultKey;
            }

            try
            {
                song.Tempo = Utils.getInt32Value(reader[3]);
            }
            catch
            {
                song.Tempo = Common.DefaultTempo;
            }

            try
            {
                song.MetronomeOn = Utils.getBoolValue(reader[4]);
            }
            catch
            {
                song.MetronomeOn = Common.DefaultShowMetronome;
            }

            try
            {
                song.Timing = Utils.getStringValue(reader[5]);
            }
            catch
            {
                song.Timing = Common.DefaultTiming;
            }

            try
            {
                song.Category = Utils.getStringValue(reader[6]);
            }
            catch
            {
                song.Category = "";
            }

            try
            {
                song.LyricSize = Utils.getInt32Value(reader[7]);
            }
            catch
            {
                song.LyricSize = Common.DefaultLyricSize;
            }

            try
            {
                song.ChordSize = Utils.getInt32Value(reader[8]);
            }
            catch
            {
                song.ChordSize = Common.DefaultChordSize;
            }

            try
            {
                song.SegmentTitleSize = Utils.getInt32Value(reader[9]);
            }
            catch
            {
                song.SegmentTitleSize = Common.DefaultSegmentTitleSize;
            }

            try
            {
                song.CenterAlign = Utils.getBoolValue(reader[10]);
            }
            catch
            {
                song.CenterAlign = Common.DefaultCenterAlign;
            }

            try
            {
                song.Body = Utils.getStringValue(reader[11]);
            }
            catch
            {
                song.Body = "";
            }

            try
            {
                song.Genre = Utils.getStringValue(reader[12]);
            }
            catch
            {
                song.Genre = Common.DefaultGenre;
            }

            try
            {
                // From here on, columns are read by name. A name the reader does not know makes
                // the indexer throw, and the catch supplies the default, so a database without
                // these columns still loads.
                song.Copyright = Utils.getStringValue(reader["Copyright"]);
            }
            catch
            {
                song.Copyright = "";
            }

            try
            {
                song.Copyright2 = Utils.getStringValue(reader["Copyright2"]);
            }
            catch
            {
                song.Copyright2 = "";
            }

            try
            {
                song.Copyright3 = Utils.getStringValue(reader["Copyright3"]);
            }
            catch
            {
                song.Copyright3 = "";
            }
            try
            {
                // The column is named Comments, while the property it fills is Comment.
                song.Comment = Utils.getStringValue(reader["Comments"]);
            }
            catch
            {
                song.Comment = "";
            }

            try
            {
                song.Artist = Utils.getStringValue(reader["Artist"]);
            }
            catch
            {
                song.Artist = "";
            }


            try
            {
                // The Album column fills the AlbumName property.
                song.AlbumName = Utils.getStringValue(reader["Album"]);
            }
            catch
            {
                song.AlbumName = "";
            }

            try
            {
                song.Track = Utils.getStringValue(reader["Track"]);
            }
            catch
            {
                song.Track = "";
            }

            try
            {
                // A missing or unreadable Year is stored as 0.
                song.Year = Utils.getInt32Value(reader["Year"]);
            }
            catch
            {
                song.Year = 0;
            }

            try
            {
                song.sAtt1 = Utils.getStringValue(reader["StrAtt1"]);
            }
            catch
            {
                song.sAtt1 = "";
            }

            try
            {
                song.sAtt2 = Utils.getStringValue(reader["StrAtt2"]);
            }
            catch
            {
                song.sAtt2 = "";
            }

            try
            {
                song.sAtt3 = Utils.getStringValue(reader["StrAtt3"]);
            }
            catch
            {
                song.sAtt3 = "";
            }

            try
            {
                song.sAtt4 = Utils.getStringValue(reader["StrAtt4"]);
            }
            catch
            {
                song.sAtt4 = "";
            }

            try
            {
                song.sAtt5 = Utils.getStringValue(reader["StrAtt5"]);
            }
            catch
            {
                song.sAtt5 = "";
            }

            try
            {
                // The boolean attributes pass false both as the converter's second argument and as
                // the catch fallback, so either path yields false.
                song.bAtt1 = Utils.getBoolValue(reader["BoolAtt1"], false);
            }
            catch
            {
                song.bAtt1 = false;
            }

            try
            {
                song.bAtt2 = Utils.getBoolValue(reader["BoolAtt2"], false);
            }
            catch
            {
                song.bAtt2 = false;
            }

            try
            {
                song.bAtt3 = Utils.getBoolValue(reader["BoolAtt3"], false);
            }
            catch
            {
                song.bAtt3 = false;
            }

            try
            {
                song.bAtt4 = Utils.getBoolValue(reader["BoolAtt4"], false);
            }
            catch
            {
                song.bAtt4 = false;
            }

            try
            {
                song.bAtt5 = Utils.getBoolValue(reader["BoolAtt5"], false);
            }
            catch
            {
                song.bAtt5 = false;
            }


            // Extended song attributes
            // ***************************
            try
            {
                // The integer attributes work the same way, with 0 as both the converter argument
                // and the catch fallback.
                song.iAtt1 = Utils.getInt32Value(reader["IntAtt1"], 0);
            }
            catch
            {
                song.iAtt1 = 0;
            }

            try
            {
                song.iAtt2 = Utils.getInt32Value(reader["IntAtt2"], 0);
            }
            catch
            {
                song.iAtt2 = 0;
            }

            try
            {
                song.iAtt3 = Utils.getInt32Value(reader["IntAtt3"], 0);
            }
            catch
            {
                song.iAtt3 = 0;
            }

            try
            {
                song.iAtt4 = Utils.getInt32Value(reader["IntAtt4"], 0);
            }
            catch
            {
                song.iAtt4 = 0;
            }

            try
            {
                song.iAtt5 = Utils.getInt32Value(reader["IntAtt5"], 0);
            }
            catch
            {
                song.iAtt5 = 0;
            }

            return song;
        }


        /// <summary>
        /// Returns the song with the specified ID
        /// </summary>
        /// <param name="songID"></param>
        /// <returns></returns>
        public Song GetSong(int songID)
        {
            // Returns the fully loaded song: its row, alternates, attachments and attributes. It
            // returns null when the ID matches no row, and on error it returns whatever has been
            // loaded so far.
            Song song = null;

            SQLiteCommand cmd = null;
            SQLiteDataReader reader = null;

            try
            {
                // songID is an int, so only digits and a possible minus sign reach the SQL text;
                // an ID of 42 gives "SELECT * from Song WHERE SongID = 42".
                String select = "SELECT * from Song WHERE SongID = " + songID;

                cmd = new SQLiteCommand(select, dbConn);

                reader = cmd.ExecuteReader();
                if (reader != null && reader.HasRows)
                {
                    // Only the first row read is used.
                    if (reader.Read())
                    {
                        song = GetSongFromReader(reader);
                    }
                }
                // A song with no stored TransposeKey takes its SongKey, so the transpose key
                // starts equal to the song's own key.
                if (song != null && String.IsNullOrEmpty(song.TransposeKey))
                {
                    song.TransposeKey = song.SongKey;
                }
                if (song != null)
                {

                    //We have to read in the alternates as well :(

                    List<SongSearchParameter> altSearch = new List<SongSearchParameter>();

                    // Alternates are matched on SongAlternate.SongID equal to this song's ID.
                    altSearch.Add(new SongSearchParameter("SongAlternate.SongID", "SongID", song.SongID));
                    DB_Result altResult = SearchSongAlternates(altSearch);
                    if (altResult != null && altResult.Status == DBCommandStatus.Success && altResult.HasResults)
                    {
                        foreach (SongAlternate alt in altResult.Results)
                        {
                            song.AddSongAlternate(alt);
                        }
                    }

                    // Load any song attachments
                    // **************************                    
                    List<SongAttachment> saCols = GetSongAttachments(song.SongID);
                    // Attachments are appended to the song's existing SongAttachments collection;
                    // a null list is skipped.
                    if (saCols != null)
                    {
                        for (int x = 0; x < saCols.Count; x++)
                        {
                            song.SongAttachments.Add(saCols[x]);
                        }
                    }

                    // Load song attributes
                    // *********************
                    DB_Result attrResult = GetSongAttibutesForSong(song.SongID);
                    // Attributes are added only when DB_Result.ValidateResult returns a value
                    // greater than 0.
                    if (DB_Result.ValidateResult(attrResult) > 0)
                    {
                        foreach (SongAttribute att in attrResult.Results)
                        {
                            song.AddSongAttribute(att);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Any error shows a modal Windows Forms message box pointing to Common.logFile and
                // logs the exception message. The caller still receives null or a partly filled
                // song rather than an exception.
                string errorMsg = "Sorry!  An error occurred opening the song." + Environment.NewLine;
                errorMsg += "More information may be found in the application log located at: " + Environment.NewLine + Common.logFile;
                System.Windows.Forms.MessageBox.Show(errorMsg, "liveChord - Open Song", 
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Logger.WriteToLog(ex.Message);
            }
            finally
            {
                // Closing the reader in finally releases it even when the message-box path runs.
                if (reader != null)
                    reader.Close();
            }
            return song;
        }


        /// <summary>
        /// Searches the song library for songs matching the provided criteria
        /// </summary>
        /// <param name="searchParameters"></param>
        /// <returns></returns>
        public DB_Result SearchSongs(List<SongSearchParameter> searchParameters, List<SongAttribute> songAttributes)
        {
            // Each token in searchParameters adds SQL in list order, so the caller must supply the
            // AND/OR tokens between conditions and keep StartGroup and EndGroup balanced. Column
            // names are written into the SQL as given, and only values become parameters. Returned
            // songs carry only their Song row fields.
            DB_Result result = new DB_Result();

            SQLiteCommand cmd = null;
            SQLiteDataReader reader = null;
            Song song = null;
            List<SQLiteParameter> sqlParams = new List<SQLiteParameter>();
            try
            {
                String strSQL = "SELECT * from Song ";

                // An empty list adds no WHERE, so every song is returned (subject to the attribute
                // filter below). A null list throws inside the try and is reported as Failed.
                if (searchParameters.Count > 0)
                {
                    strSQL += "WHERE ";
                    foreach (SongSearchParameter param in searchParameters)
                    {
                        if (param.ParameterSearchType == SongSearchParameter.SearchType.Contains)
                        {
                            // For example, Contains on Title with "love", an AND token, then Exact
                            // on Genre with "Rock" give "WHERE (Title LIKE '%' || @SEARCH0 || '%')
                            // AND (Genre = @SEARCH1)".
                            strSQL += "(" + param.ParameterColumnName + " LIKE '%' || " + AddSearchValue(sqlParams, param.ParameterValue) + " || '%')";
                        }
                        else if (param.ParameterSearchType == SongSearchParameter.SearchType.StartsWith)
                        {
                            strSQL += "(" + param.ParameterColumnName + " LIKE " + AddSearchValue(sqlParams, param.ParameterValue) + " || '%')";
                        }
                        else if (param.ParameterSearchType == SongSearchParameter.SearchType.EndsWith)
                        {
                            strSQL += "(" + param.ParameterColumnName + " LIKE '%' || " + AddSearchValue(sqlParams, param.ParameterValue) + ")";
                        }
                        else if (param.ParameterSearchType == SongSearchParameter.SearchType.Exact)
                        {
                            strSQL += "(" + param.ParameterColumnName + " = " + AddSearchValue(sqlParams, param.ParameterValue) + ")";
                        }
                        else if (param.ParameterSearchType == SongSearchParameter.SearchType.Logical_AND)
                        {
                            // The logical tokens append only the operator; nothing here checks
                            // that a condition sits on each side.
                            strSQL += " AND ";
                        }
                        else if (param.ParameterSearchType == SongSearchParameter.SearchType.Logical_OR)
                        {
                            strSQL += " OR ";
                        }
                        else if (param.ParameterSearchType == SongSearchParameter.SearchType.StartGroup)
                        {
                            // Group tokens add bare parentheses around the conditions that follow
                            // them in the list.
                            strSQL += " (";
                        }
                        else if (param.ParameterSearchType == SongSearchParameter.SearchType.EndGroup)
                        {
                            strSQL += ") ";
                        }
                    }
                }

                // Only a trailing " AND " (5 characters) is trimmed, which covers a token list
                // that ends with an AND token.
                if (strSQL.EndsWith(" AND "))
                {
                    strSQL = strSQL.Substring(0, strSQL.Length - 5);
                }

                {
                    if (songAttributes != null && songAttributes.Count > 0)
                    {
                        // With no prior conditions, the attribute subquery becomes the whole WHERE
                        // clause.
                        if (!strSQL.Contains("WHERE"))
                            strSQL += "WHERE ";
                        else
                        {
                            // Adding 5 to the index of "WHERE" points just past the keyword. The
                            // existing conditions are wrapped in parentheses so an OR inside them
                            // cannot bind to the appended AND: "WHERE (A) OR (B)" becomes "WHERE
                            // ((A) OR (B)) AND SongID in (...)".
                            int whereNdx = strSQL.IndexOf("WHERE") + 5;
                            strSQL = strSQL.Substring(0, whereNdx) + " (" + strSQL.Substring(whereNdx) + ") AND ";
                        }

                        // The subquery joins SongAttributes to SongAttribute and keeps songs that
                        // have at least one of the listed attribute names.
                        strSQL += "SongID in (SELECT SongID FROM SongAttributes sas JOIN SongAttribute sa ON sas.SongAttributeID = sa.SongAttributeID WHERE ";

                        // Two attributes produce "( sa.SongAttributeName = @SEARCH2  OR
                        // sa.SongAttributeName = @SEARCH3 )". The "))" added afterwards closes
                        // this group and the IN subquery.
                        string tstr = "(";
                        foreach (SongAttribute att in songAttributes)
                        {
                            if (tstr != "(")
                                tstr += " OR ";
                            tstr += " sa.SongAttributeName = " + AddSearchValue(sqlParams, att.AttributeName) + " ";
                        }
                        strSQL += tstr + "))";
                    }

                    // ORDER BY Title is appended in every case, so results always come back sorted
                    // by title.
                    strSQL += " ORDER BY Title";

                    cmd = new SQLiteCommand(strSQL, dbConn);
                    // Every value collected by AddSearchValue, from both the token loop and the
                    // attribute loop, is bound here in one call.
                    cmd.Parameters.AddRange(sqlParams.ToArray());
                    reader = cmd.ExecuteReader();
                    if (reader != null && reader.HasRows)
                    {
                        result.Results = new SortablSearchableBindingList<object>();

                        while (reader.Read())
                        {
                            song = GetSongFromReader(reader);
                            if (song != null)
                            {
                                // Songs from a search are always marked as not belonging to a song
                                // set.
                                song.IsInSongSet = false;

                                result.Results.Add(song);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller gets a fixed message; the exception text goes only to the log.
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to locate any songs matching the search criteria." + Environment.NewLine + "An error occurred.";

                Logger.WriteToLog(ex.Message);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return result;
        }


        private static string AddSearchValue(List<SQLiteParameter> sqlParams, object value)
        {
            string paramName = "@SEARCH" + sqlParams.Count;
            sqlParams.Add(new SQLiteParameter(paramName, Convert.ToString(value)));
            return paramName;
        }



        /// <summary>
        /// Adds the provided song to the library and creates all required attachment objects for the song
        /// </summary>
        /// <param name="song"></param>
        /// <param name="createAttachments"></param>
        /// <returns></returns>
        public DB_Result AddSong(Song song, bool createAttachments, bool showStatus)
        {
            // All of the work happens in the four-argument AddSong; this overload always passes
            // true as its last argument.
            return AddSong(song, createAttachments, showStatus, true);
        }
    }
}
