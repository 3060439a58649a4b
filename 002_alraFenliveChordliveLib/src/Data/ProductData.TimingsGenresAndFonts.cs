/*
 * Handles the Timings and Genre tables of the SQLite database through the instance's dbConn
 * connection, attaching the instance's transaction to commands when it is set. Seeding works in
 * two layers. AddDefaultTimings and AddDefaultGenres call the single-row add methods once per
 * fixed value and merge the outcomes. The Restore methods delete every row, check with COUNT(*)
 * that the table is empty, and only then reseed. Genre reads map each row's GenreID, GenreName and
 * GenreDesc onto a Genre object, while GetBindableGenres returns a DataTable with a command-built
 * adapter for grid editing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
    /// <summary>
    /// A product specific data intermediary class, handling translation between business logic and the data access layer.
    /// It does a decent job of encapsulating the data access layer for most product needs.
    /// </summary>
    public partial class ProductData
    {
        private static string PASSWORD = "";

        #region Timing Methods

        /// <summary>
        /// Adds nine time signatures in a fixed order, and a failure on one does not stop the rest.
        /// Each accepted sub-result contributes only its first Results entry, so result.Results
        /// lists the stored timings in the order tried. Each rejected one appends its Comments and
        /// a newline. Status is never set in this method, so a partial failure shows only in
        /// Comments and in a shorter Results list.
        /// </summary>
        public DB_Result AddDefaultTimings()
        {
            DB_Result result = new DB_Result();
            DB_Result tmpResult = null;

            //// Populate popular timings
            tmpResult = AddTiming(new Timing("2/2",""), true);
            // ValidateResult above zero is treated as success, and only then is Results[0] read.
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = AddTiming(new Timing("4/2", ""), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = AddTiming(new Timing("2/4", ""), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = AddTiming(new Timing("3/4", ""), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = AddTiming(new Timing("4/4", ""), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = AddTiming(new Timing("3/8", ""), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = AddTiming(new Timing("6/8", ""), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = AddTiming(new Timing("9/8", ""), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = AddTiming(new Timing("12/8", ""), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            // Example: if 3/8 alone is rejected, Results holds eight entries and Comments holds
            // that one message plus a newline.
            return result;
        }

        /// <summary>
        /// delete all timings under current connection then add the default timings
        /// </summary>
        public DB_Result RestoreDefaultTimings()
        {
            DB_Result result = new DB_Result();

            try
            {
                // Deletes every timing row before reseeding, inside the instance transaction when
                // one is set.
                string delCmdText = "DELETE FROM Timings";
                SQLiteCommand delCmd = new SQLiteCommand(delCmdText, dbConn);
                if (transaction != null) { delCmd.Transaction = transaction; }

                delCmd.ExecuteNonQuery();

                // The same command object is reused for the count, so it keeps the connection and
                // transaction it was given.
                delCmd.CommandText = "SELECT COUNT(*) FROM Timings";
                int count = Utils.getInt32Value(delCmd.ExecuteScalar(), 0);

                // Reseeding runs only when the table is verifiably empty; any remaining rows yield
                // Failed without adding defaults.
                if (count == 0)
                {
                    // The whole result is replaced by the seeding result, so the caller sees the
                    // Results and Comments of AddDefaultTimings.
                    result = AddDefaultTimings();
                }
                else
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to restore the default Timings." + Environment.NewLine + "Not all Timings words were deleted.";
                }
            }
            catch (Exception ex)
            {
                // This also catches exceptions thrown while reseeding, which are then reported
                // under the delete message.
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to delete the Timings." + Environment.NewLine + ex.Message;
            }

            return result;
        }

        #endregion Timing Methods
        #region Genre Methods

        /// <summary>
        /// Gets all genres as a binding source, data table and data adapter
        /// </summary>
        /// <returns></returns>
        public DB_Result GetBindableGenres()
        {
            // Returns three objects by position: index 0 is the BindingSource, 1 is the DataTable
            // it wraps and 2 is the adapter that filled it. Callers read them by these indexes, so
            // the Add order must stay as it is.
            DB_Result result = new DB_Result();
            SQLiteDataAdapter da = null;
            SQLiteCommand cmd = null;
            DataTable dt = new DataTable();
            BindingSource bs = new BindingSource();

            string query = "";

            try
            {
                query = "SELECT * FROM Genre ORDER BY GenreName";

                cmd = new SQLiteCommand(query, dbConn);
                if (transaction != null) { cmd.Transaction = transaction; }

                da = new SQLiteDataAdapter(cmd);
                // The builder registers itself with the adapter and generates insert, update and
                // delete commands from the SELECT, which lets a caller write edited DataTable rows
                // back with da.Update. It needs no variable because the adapter keeps the link.
                new SQLiteCommandBuilder(da);

                // An empty Genre table still gives Success, with a DataTable of zero rows.
                da.Fill(dt);
                bs.DataSource = dt;

                result.Results.Add(bs);//0
                result.Results.Add(dt);//1
                result.Results.Add(da);//2
                result.Status = DBCommandStatus.Success;
            }
            catch (Exception ex)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Reads genres on a caller-supplied connection and transaction, falling back to the
        /// instance's dbConn and transaction, and only queries if the schema version is high
        /// enough. Example: "2.0" parses to 2.0, which is below 2.1, so the method returns at once
        /// with an explanatory comment and no query, while "2.1" runs the SELECT. A version that is
        /// not a plain decimal, such as "2.1.3", makes double.Parse throw and yields Failed.
        /// </summary>
        public DB_Result GetAllGenres(SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand cmd = null;

            string query = "";

            double dbVersion = 0;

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
                        // The method fails here only when there is neither a connection argument
                        // nor a dbConn, and the catch below reports it.
                        throw new Exception("No db connection was provided.");
                    }
                }
                if (trans == null)
                {
                    // trans may still be null after this, and it is assigned to the command as is.
                    trans = this.transaction;
                }
                if (!string.IsNullOrEmpty(version))
                {
                    version = version.ToLower();
                }
                else
                {
                    // A null or empty version is treated as an error and reported as Failed.
                    throw new Exception("No db version specified.");
                }

                // Invariant culture makes the dot the decimal separator, so "2.1" parses the same
                // on locales that use a comma.
                dbVersion = double.Parse(version, System.Globalization.CultureInfo.InvariantCulture);

                if (dbVersion < 2.1)
                {
                    result.Comments = "liveChord database version " + version + " does not have genres.";
                    // This early return leaves Status and Results untouched and runs no query.
                    return result;
                }

                query = "SELECT * FROM Genre ORDER BY GenreName";

                cmd = new SQLiteCommand(query, conn);
                cmd.Transaction = trans;

                reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // Results is replaced by a sortable, searchable list of Genre objects only
                        // when rows exist, so a table with no rows leaves Results as the DB_Result
                        // was created.
                        result.Results = new SortablSearchableBindingList<object>();

                        while (reader.Read())
                        {
                            Genre genre = new Genre();

                            genre.GenreID = Utils.getInt32Value(reader["GenreID"]);
                            genre.GenreName = Utils.getStringValue(reader["GenreName"]);
                            genre.GenreDesc = Utils.getStringValue(reader["GenreDesc"]);

                            result.Results.Add(genre);
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = ex.Message;
            }
            finally
            {
                // Closes the reader if an exception stopped the read loop before the Close above.
                if (reader != null) { reader.Close(); }
            }
            return result;
        }

        /// <summary>
        /// Get the genre having the specified name
        /// </summary>
        /// <param name="genreName">The unique genre name that identifies the genre within the expected range included in the GenreID field.</param> 
        public DB_Result GetGenre(string genreName)
        {
            // Looks up genres by exact name match with a bound parameter, so the name is never
            // spliced into the SQL text.
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;

            // A null or empty name returns null instead of a DB_Result, so callers receive no
            // Status or Comments in that case.
            if (string.IsNullOrEmpty(genreName)) { return null; }

            try
            {
                string query = "SELECT * FROM Genre WHERE GenreName = @GENRE_NAME";

                SQLiteCommand cmd = new SQLiteCommand(query, this.dbConn);
                cmd.Parameters.AddWithValue("GENRE_NAME", genreName);
                if (transaction != null) { cmd.Transaction = transaction; }

                reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // Every matching row is added, so any rows sharing a name would all appear
                        // in Results, and AddGenre hands on the whole list.
                        while (reader.Read())
                        {
                            Genre genre = new Genre();

                            genre.GenreID = Utils.getInt32Value(reader["GenreID"]);
                            genre.GenreName = Utils.getStringValue(reader["GenreName"]);
                            genre.GenreDesc = Utils.getStringValue(reader["GenreDesc"]);

                            result.Results.Add(genre);
                            result.Comments = "Got the genre.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.Status = DBCommandStatus.Failed;
                // The failure comment carries the requested name along with the exception message.
                result.Comments = "Failed to get the genre for key: " + genreName + "." + Environment.NewLine + ex.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return result;
        }



        /// <summary>
        /// get all genres in the Genre collection
        /// </summary>
        public List<Genre> Genres
        {
            // Runs on dbConn without the instance transaction and returns null, not an empty list,
            // when the table has no rows. Exceptions are not handled here and reach the caller of
            // the property.
            get
            {
                List<Genre> gens = null;

                try
                {
                    string query = "SELECT * from Genre ORDER BY GenreName";

                    SQLiteCommand selectCMD = new SQLiteCommand(query, dbConn);
                    SQLiteDataReader reader = selectCMD.ExecuteReader();

                    if (reader != null)
                    {
                        if (reader.HasRows)
                        {
                            gens = new List<Genre>();

                            while (reader.Read())
                            {
                                Genre genre = new Genre();

                                genre.GenreID = Utils.getInt32Value(reader["GenreID"]);
                                genre.GenreName = Utils.getStringValue(reader["GenreName"]);
                                genre.GenreDesc = Utils.getStringValue(reader["GenreDesc"]);

                                gens.Add(genre);
                            }
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return gens;
            }
        }

        #endregion Genre Methods

        #region Genre Support Methods

        /// <summary>
        /// Adds a genre only if no row with the same name exists, which keeps names unique. For an
        /// existing name, the found Results are returned with an already-exists comment and nothing
        /// is inserted.
        /// </summary>
        public DB_Result AddGenre(Genre genre, bool showStatus)
        {
            DB_Result result = new DB_Result();

            try
            {
                DB_Result tmpResult = this.GetGenre(genre.GenreName);
                if (DB_Result.ValidateResult(tmpResult) > 0)
                {
                    result.Results = tmpResult.Results;
                    result.Comments = "The Genre already exists.";
                    return result;
                }
                if (showStatus)
                {
                    // showStatus only controls this splash-screen status line, and the insert runs
                    // either way.
                    SplashScreen.UdpateStatusText("Adding genre: " + genre.GenreName + "...");
                }

                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = this.dbConn;

                // GenreID is not in the column list, so the database assigns it.
                string cmdText = "INSERT INTO Genre (GenreName, GenreDesc) VALUES (@GENRE_NAME, @GENRE_DESC)";
                cmd.CommandText = cmdText;
                cmd.Parameters.AddWithValue("GENRE_NAME", genre.GenreName);
                cmd.Parameters.AddWithValue("GENRE_DESC", genre.GenreDesc);

                // If the insert affects a number of rows other than one, the method returns
                // without setting Results, Status or Comments.
                int rowsAffected = cmd.ExecuteNonQuery();

                if (rowsAffected == 1)
                {
                    // The genre is read back by name so that Results holds the stored Genre,
                    // including its database-assigned GenreID, rather than the caller's object.
                    tmpResult = this.GetGenre(genre.GenreName);
                    if (DB_Result.ValidateResult(tmpResult) > 0)
                    {
                        result.Results = tmpResult.Results;
                        result.Comments = "The Genre was successfully added.";
                    }
                    else
                    {
                        result.Status = DBCommandStatus.Failed;
                        result.Comments = "Could not locate the Genre after it was added.";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception goes to the log, and the user-facing comment points to
                // Common.logFile instead of quoting the exception.
                Logger.WriteToLog(ex);
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Unable to add the Genre." + Environment.NewLine + "More information may be available in the application log at: " + Environment.NewLine + Common.logFile + ".";
            }
            return result;
        }

        /// <summary>
        /// Seeds 21 fixed genre names in order, merging results the same way as AddDefaultTimings.
        /// Because AddGenre returns an existing genre instead of inserting it again, names already
        /// present still add their stored row to Results. Calling this twice therefore inserts no
        /// duplicate rows and yields the same Results.
        /// </summary>
        public DB_Result AddDefaultGenres()
        {
            DB_Result result = new DB_Result();
            DB_Result tmpResult = null;

            //// Populate standard genres
            // GENRE - genreName,genreDesc
            tmpResult = this.AddGenre(new Genre("Worship"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Choir"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Christmas"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Blues"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Country"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Folk"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Jazz"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Metal"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Pop"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Punk"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("R&B"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Rap"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Rock"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Big Band"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Classical"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Funk"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Gospel"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Latin"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Reggae"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            tmpResult = this.AddGenre(new Genre("Swing"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            // Other is seeded last, so it comes last in Results even though the reads sort by
            // GenreName.
            tmpResult = this.AddGenre(new Genre("Other"), true);
            if (DB_Result.ValidateResult(tmpResult) > 0)
            {
                result.Results.Add(tmpResult.Results[0]);
            }
            else
            {
                result.Comments += tmpResult.Comments + Environment.NewLine;
            }

            return result;
        }

        /// <summary>
        /// delete all genres under current connection then call add default genres to get the standard list
        /// </summary>
        public DB_Result RestoreDefaultGenres()
        {
            // Applies the same delete, verify-empty and reseed sequence as RestoreDefaultTimings
            // to the Genre table.
            DB_Result result = new DB_Result();

            try
            {
                string delCmdText = "DELETE FROM Genre";
                SQLiteCommand delCmd = new SQLiteCommand(delCmdText, dbConn);
                if (transaction != null) { delCmd.Transaction = transaction; }

                // The delete removes every genre row, including ones added by the user, before the
                // standard list is written again.
                delCmd.ExecuteNonQuery();

                delCmd.CommandText = "SELECT COUNT(*) FROM Genre";
                int count = Utils.getInt32Value(delCmd.ExecuteScalar(), 0);

                // Reseeding happens only on a count of exactly zero. Otherwise Failed is returned
                // and the table keeps whatever rows survived.
                if (count == 0)
                {
                    result = AddDefaultGenres();
                }
                else
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to restore the default Genres." + Environment.NewLine + "Could not delete existing Genres.";
                }
            }
            catch (Exception ex)
            {
                result.Status = DBCommandStatus.Failed;
                // Exceptions from AddDefaultGenres are also caught here and reported under this
                // delete message.
                result.Comments = "Failed to delete the Genres." + Environment.NewLine + ex.Message;
            }

            return result;
        }

        #endregion Genre Support Methods

        #region Fonts
        /// <summary>
        /// Builds a new array of new FontSize objects on every read, so changes a caller makes to
        /// one result do not affect later reads. It holds twelve entries with sizes running from 6
        /// to 17.
        /// </summary>
        public FontSize[] FontSizes
        {
            get
            {
                int size = 12;
                int itemCount = 0;

                FontSize[] fs = new FontSize[size];

                for (int a = 0; a < size; a++)
                {
                    // Index a maps to size a + 6, so a = 0 gives 6 and a = 11 gives 17.
                    fs[a] = new FontSize(a + 6);
                    itemCount++;
                }
                return fs;
            }
        }
        #endregion Fonts
    }
}
