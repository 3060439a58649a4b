/*
 * Reads and writes the database's email server settings, its Timing rows and its Genre rows, all
 * through the shared dbConn connection and, where one is open, the shared transaction field. Most
 * methods follow one path: build a SQLiteCommand, attach the open transaction, read rows through
 * the Utils converters into model objects, and wrap them in a DB_Result with Status and Comments.
 * Most errors are caught and reported in the result rather than thrown; the Timings property and
 * the version parse in GetAllGenres are the exceptions. Saving email settings inserts or updates
 * the first stored row. Adding a Timing first looks it up by name. Updating a Timing runs in its
 * own transaction that rolls back on any failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {
        #region Data Members

        
        #endregion

        #region SMTP

        /// <summary>
        /// Gets a contact group by its ID.
        /// </summary>
        /// <param name="groupID">The ID of the group.</param>
        /// <returns>ContactGroup.</returns>
        private ContactGroup GetContactGroupByID(int groupID)
        {
            // Looks up one MemberGroups row by its ID, turns it into a ContactGroup, and then
            // fills its Contacts from GetContactsForGroup. Returns null when no row matches or the
            // query throws; that exception is swallowed and only resets the group to null.
            ContactGroup returnGroup = null;
            string sqlCmd = "";

            try
            {
                sqlCmd = "SELECT * FROM MemberGroups WHERE mr_group_id = @GROUP_ID";

                SQLiteCommand cmd = new SQLiteCommand(sqlCmd, dbConn);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                cmd.Parameters.AddWithValue("GROUP_ID", groupID);
                SQLiteDataReader reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // Only the first matching row is read; any further rows with the same ID
                        // are ignored.
                        if (reader.Read())
                        {
                            returnGroup = new ContactGroup();
                            returnGroup.ID = Utils.getInt32Value(reader["mr_group_id"]);
                            returnGroup.GroupName = Utils.getStringValue(reader["mr_group_name"]);
                            returnGroup.GroupDescription = Utils.getStringValue(reader["mr_group_desc"]);
                        }
                    }
                    reader.Close();
                }
            }
            catch
            {
                returnGroup = null;
            }
            // Loading the contacts has its own empty catch, so a failure there still returns the
            // group, just without the contacts assigned here, rather than null.
            try
            {
                if (returnGroup != null)
                {
                    List<IContact> contacts = GetContactsForGroup(returnGroup.ID);
                    returnGroup.Contacts = contacts;
                }
            }
            catch
            {
            }

            return returnGroup;
        }

        /// <summary>
        /// Gets the SMTP config.
        /// </summary>
        /// <returns>DB_Result.</returns>
        public DB_Result GetSMTPConfig()
        {
            // Passing nulls makes the full overload fall back to the shared dbConn and transaction
            // fields.
            return GetSMTPConfig(null, null, null);
        }
        /// <summary>
        /// Gets the SMTP config.
        /// </summary>
        /// <param name="conn">The connection.</param>
        /// <param name="trans">The trans.</param>
        /// <param name="version">The version.</param>
        /// <returns>DB_Result.</returns>
        public DB_Result GetSMTPConfig(SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            // Reads every EmailSettings row, in table order, into its own SmtpConfig.
            // SaveSMTPConfiguration treats Results[0] as the stored account. Failures are logged
            // and reported through Status and Comments instead of being thrown.
            DB_Result result = new DB_Result();
            SmtpConfig config = new SmtpConfig();
            SQLiteDataReader reader = null;
            SQLiteCommand cmd = null;
            string sqlCmd = "";

            try
            {

                // A connection or transaction passed by the caller takes precedence; each null one
                // is replaced by the matching shared field.
                if (conn == null)
                {
                    if (dbConn != null)
                    {
                        conn = dbConn;
                    }
                    else
                    {
                        result.Comments = "No db connection was provided.";
                        result.Status = DBCommandStatus.Failed;
                    }
                }
                if (trans == null)
                {
                    trans = transaction;
                }

                if (!string.IsNullOrEmpty(version))
                {
                    version = version.ToLower();
                }

                

                sqlCmd = "SELECT * FROM EmailSettings";

                cmd = new SQLiteCommand(sqlCmd, conn);

                if (trans != null)
                {
                    cmd.Transaction = trans;
                }

                reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            config = new SmtpConfig();
                            config.AccountID = Utils.getInt32Value(reader["SMTP_Account_ID"]);
                            config.Host = Utils.getStringValue(reader["SMTP_HOST"]);
                            config.Port = Utils.getInt32Value(reader["SMTP_PORT"]);
                            config.UserID = Utils.getStringValue(reader["SMTP_UID"]);
                            config.PassWord = Utils.getStringValue(reader["SMTP_PWD"]);
                            config.FromEmailAddress = Utils.getStringValue(reader["SMTP_FROM"]);
                            config.DisplayName = Utils.getStringValue(reader["SMTP_DISPLAY_NAME"]);
                            config.UseSSL = Utils.getBoolValue(reader["SMTP_SSL"]);

                            result.Results.Add(config);
                        }

                        // Success is set only when at least one row exists. With an empty table,
                        // Comments explains and Status keeps whatever value the DB_Result
                        // constructor gave it.
                        result.Status = DBCommandStatus.Success;
                        result.Comments = "Successfully read the eMail account settings.";
                    }
                    else
                    {
                        result.Comments = "Unable to read the eMail account settings."
                                        + Environment.NewLine + "No eMail account records were found.";
                    }
                }
                else
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to read the eMail account settings.  No reader returned from the database.";
                }
            }
            catch (Exception e)
            {
                // The log gets the message and stack trace, while Comments gets only a generic
                // line, so the cause is found only in the log.
                Logger.WriteToLog("Failed to read the eMail account settings."
                                 + Environment.NewLine + e.Message
                                 + Environment.NewLine + e.StackTrace);

                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to read the eMail account settings.";
            }
            finally
            {
                // The finally closes the reader on both the normal and the failed path, so the
                // connection is not left with an open reader.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return result;

        }

        /// <summary>
        /// Saves the SMTP configuration.
        /// </summary>
        /// <param name="smtpConfig">The SMTP config.</param>
        /// <returns>DB_Result.</returns>
        public DB_Result SaveSMTPConfiguration(SmtpConfig smtpConfig)
        {
            // Inserts or updates the stored email account from smtpConfig, then reads the table
            // again so the returned config shows what was actually written, including the account
            // ID the database assigns on insert. A null argument fails at once without touching
            // the database.
            DB_Result result = new DB_Result();
            SmtpConfig writtenConfig = null;
            string sqlCmd = "";

            if (smtpConfig != null)
            {
                try
                {
                    // Blank text fields become empty strings so NULL is never written for them,
                    // and DisplayName instead defaults to "liveChord". PassWord is passed through
                    // unchanged.
                    if (string.IsNullOrEmpty(smtpConfig.UserID))
                    {
                        smtpConfig.UserID = "";
                    }

                    if (string.IsNullOrEmpty(smtpConfig.Host))
                    {
                        smtpConfig.Host = "";
                    }


                    if (string.IsNullOrEmpty(smtpConfig.FromEmailAddress))
                    {
                        smtpConfig.FromEmailAddress = "";
                    }

                    if (string.IsNullOrEmpty(smtpConfig.DisplayName))
                    {
                        smtpConfig.DisplayName = "liveChord";
                    }

                    // A port of -1 is replaced with 80, and any other value, including 0, is
                    // stored as given. For example, Port = -1 is written as 80 and Port = 587 as
                    // 587.
                    if(smtpConfig.Port == -1)
                    {
                        smtpConfig.Port = 80;
                    }

                    // The command runs on dbConn; the transaction is attached only after all
                    // parameters are set, just before execution.
                    SQLiteCommand cmd = new SQLiteCommand(dbConn);

                    SmtpConfig config = null;
                    // The current first row, if any, decides between the INSERT and the UPDATE
                    // below.
                    DB_Result sr = GetSMTPConfig();

                    if(sr != null
                        && sr.Status == DBCommandStatus.Success
                        && sr.HasResults)
                    {
                        config = sr.Results[0] as SmtpConfig;
                    }

                    // With no stored row, or a row whose ID is -1, a new row is inserted;
                    // otherwise the stored row is updated. The UPDATE keys on the ID of the stored
                    // row, not the one on the passed config.
                    if(config == null || config.AccountID == -1)
                    {
                        sqlCmd = "INSERT INTO [EmailSettings] "
                               + "(SMTP_Host, SMTP_Port, SMTP_UID, SMTP_PWD, SMTP_FROM, SMTP_DISPLAY_NAME, SMTP_SSL) "
                               + "VALUES (@HOST, @PORT, @UID, @PWD, @FROM, @DISPLAY_NAME, @SSL)";

                        cmd.CommandText = sqlCmd;
                    }
                    else
                    {
                        sqlCmd = "UPDATE EmailSettings SET SMTP_Host = @HOST, "
                               + "SMTP_Port = @PORT, SMTP_UID = @UID, SMTP_PWD = @PWD, "
                               + "SMTP_FROM = @FROM, SMTP_DISPLAY_NAME = @DISPLAY_NAME, SMTP_SSL = @SSL "
                               + "WHERE SMTP_Account_ID = @ID";

                        cmd.CommandText = sqlCmd;
                        cmd.Parameters.AddWithValue("ID", config.AccountID);
                    }

                    // These value parameters serve both statements; only the UPDATE also binds
                    // @ID.
                    cmd.Parameters.AddWithValue("HOST", smtpConfig.Host);
                    cmd.Parameters.AddWithValue("PORT", smtpConfig.Port);
                    cmd.Parameters.AddWithValue("UID", smtpConfig.UserID);
                    cmd.Parameters.AddWithValue("PWD", smtpConfig.PassWord);
                    cmd.Parameters.AddWithValue("FROM", smtpConfig.FromEmailAddress);
                    cmd.Parameters.AddWithValue("DISPLAY_NAME", smtpConfig.DisplayName);
                    cmd.Parameters.AddWithValue("SSL", smtpConfig.UseSSL);

                    if (transaction != null)
                    {
                        cmd.Transaction = transaction;
                    }

                    int results = cmd.ExecuteNonQuery();

                    // Exactly one affected row counts as success; any other count is reported as
                    // Failed with no re-read.
                    if (results == 1)
                    {
                        // Reading the row back, rather than returning smtpConfig, gives the caller
                        // the stored values and the row's AccountID. The first row is taken,
                        // matching the lookup above.
                        sr = GetSMTPConfig();

                        if (sr != null
                           && sr.Status == DBCommandStatus.Success
                           && sr.HasResults)
                        {
                            writtenConfig = sr.Results[0] as SmtpConfig;
                        }

                        if (writtenConfig != null)
                        {
                            result.Status = DBCommandStatus.Success;
                            result.Comments = "Successfully saved the eMail account settings.";
                            result.Results.Add(writtenConfig);
                            result.NumRecordsAffected = 1;
                        }
                        else
                        {
                            result.Status = DBCommandStatus.Failed;
                            result.Comments = "Failed to update the eMail account settings."
                                            + Environment.NewLine
                                            + "Could not load the settings after the update/insert command was executed.";

                        }
                    }
                    else
                    {
                        result.Status = DBCommandStatus.Failed;
                        result.Comments = "Failed to update the eMail account settings."
                                        + Environment.NewLine
                                        + "No records were affected.";
                    }

                }
                catch (Exception e)
                {
                    // Exceptions from the lookup, the command or the re-read all end up here. The
                    // result is marked Failed and the details go to the log, not to Comments.
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to save the eMail account settings.";

                    Logger.WriteToLog("Failed to save the eMail account settings."
                                     + Environment.NewLine + e.Message
                                     + Environment.NewLine + e.StackTrace);
                }
            }
            else
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "No eMail account settings were provided to save.";
            }
            return result;
        }
        #endregion

        #region Timings
        
        /*
         * Timings
         */
        public DB_Result GetBindableTimings()
        {
            // Loads the whole Timings table into a DataTable for data binding and returns three
            // objects in fixed positions. Results[0] is a BindingSource over the table, Results[1]
            // is the DataTable and Results[2] is the SQLiteDataAdapter, so a caller can push edits
            // back with the adapter's Update.
            DB_Result result = new DB_Result();
            SQLiteDataAdapter sda = null;
            SQLiteCommand cmd = null;
            DataTable dt = new DataTable();
            BindingSource bs = new BindingSource();
            string sqliteCmd = "";

            try
            {
                sqliteCmd = "SELECT * FROM Timings";
                cmd = new SQLiteCommand(sqliteCmd, dbConn);
               if(transaction != null)
               {
                   cmd.Transaction = transaction;
               }

                sda = new SQLiteDataAdapter(cmd);
                // ResetFailedCommand runs after each row the adapter writes during Update.
                sda.RowUpdated += ResetFailedCommand;

                // Just specifiying this class makes the update function work...
                // There seems to be a dependency on this class in the binding source.
                SQLiteCommandBuilder cb = new SQLiteCommandBuilder(sda);

                // SQLiteCommandBuilder registers itself with the adapter and derives its INSERT,
                // UPDATE and DELETE commands from the SELECT. That is why constructing cb is
                // enough even though the variable is never read again.
                sda.Fill(dt);

                bs.DataSource = dt;

                result.Results.Add(bs);
                result.Results.Add(dt);
                result.Results.Add(sda);

                result.Status = DBCommandStatus.Success;
            }
            catch (Exception e)
            {
                // On failure Results stays empty, so callers that index Results[0] to Results[2]
                // must check Status first.
                result.Status = DBCommandStatus.Failed;
                result.Comments = e.Message;
            }

            return result;
        }
        /// <summary>
        /// Gets all the Timings from the database.
        /// </summary>
        /// <returns>DB_Result.</returns>
        public DB_Result GetAllTimings()
        {
            // Reads every Timing row into a sortable binding list. If the table is empty, Results
            // stays as the DB_Result constructor made it. Status is never set on success here;
            // only an exception marks it Failed.
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand cmd = null;
            string sqlCmd = "";

            try
            {

                sqlCmd = "SELECT * FROM Timings";

                cmd = new SQLiteCommand(sqlCmd, dbConn);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // Results is replaced with a new SortablSearchableBindingList only when
                        // rows exist.
                        result.Results = new SortablSearchableBindingList<object>();
                        while (reader.Read())
                        {
                            Timing timing = new Timing();

                            timing.TimingID = Utils.getInt32Value(reader["TimingID"]);
                            timing.TimingName = Utils.getStringValue(reader["TimingName"]);
                            timing.TimingDesc = Utils.getStringValue(reader["TimingDesc"]);

                            result.Results.Add(timing);
                        }
                    }

                    reader.Close();
                }
            }
            catch (Exception e)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = e.Message;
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
        /// Gets the Timing object for the specified key word.
        /// </summary>
        /// <param name="timingName">Name of the keyword.</param>
        /// <returns>A Timing object.</returns>
        public DB_Result GetTiming(string timingName)
        {
            // Finds Timing rows whose TimingName exactly equals timingName, using the shared
            // transaction when one is open.
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;

            // A null or empty name returns null rather than a DB_Result, which is why AddTiming
            // tests r != null before HasResults.
            if (string.IsNullOrEmpty(timingName))
            {
                return null;
            }

            try
            {
                string sqlCmd = "SELECT * FROM Timings WHERE TimingName = @TIMING_NAME";

                SQLiteCommand cmd = new SQLiteCommand(sqlCmd, dbConn);

                cmd.Parameters.AddWithValue("TIMING_NAME", timingName);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                reader = cmd.ExecuteReader();

                // More than one row can match; all of them are added, and callers use Results[0].
                // Status is not set on success, and Comments is set only when a row is found.
                if (reader != null && reader.HasRows)
                {
                    while (reader.Read())
                    {
                        Timing timing = new Timing();

                        timing.TimingID = Utils.getInt32Value(reader["TimingID"]);
                        timing.TimingName = Utils.getStringValue(reader["TimingName"]);
                        timing.TimingDesc = Utils.getStringValue(reader["TimingDesc"]);

                        result.Results.Add(timing);
                        result.Comments = "Got the timing.";
                    }
                }
            }
            catch (Exception e)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to get the timing for key: " + timingName + "."
                                + Environment.NewLine + e.Message;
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
        /// Gets the timing by ID.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>DB_Result.</returns>
        public DB_Result GetTimingByID(int id)
        {
            // The same lookup keyed by TimingID. UpdateTiming calls it both before and after its
            // UPDATE to check whether the row exists.
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;
            try
            {
                string sqlCmd = "SELECT * FROM Timings WHERE TimingID = @TIMING_ID";

                SQLiteCommand cmd = new SQLiteCommand(sqlCmd, dbConn);

                cmd.Parameters.AddWithValue("TIMING_ID", id);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                reader = cmd.ExecuteReader();

                // No match leaves Results empty and Comments unset, which UpdateTiming reads as
                // "not found" and answers by adding the Timing.
                if (reader != null && reader.HasRows)
                {
                    while (reader.Read())
                    {
                        Timing timing = new Timing();

                        // Here TimingID is read with -1 as the fallback value, while the other
                        // Timing readers in this file use getInt32Value's own default.
                        timing.TimingID = Utils.getInt32Value(reader["TimingID"], -1);
                        timing.TimingName = Utils.getStringValue(reader["TimingName"]);
                        timing.TimingDesc = Utils.getStringValue(reader["TimingDesc"]);

                        result.Results.Add(timing);
                        result.Comments = "Got the Timing.";
                    }
                }
            }
            catch (Exception e)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to get the Timing for id: " + id + "."
                                + Environment.NewLine + e.Message;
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
        /// Gets the Timings.
        /// </summary>
        public List<Timing> Timings
        {
            get
            {
                // Unlike the DB_Result methods, this getter returns a plain list. It returns null,
                // not an empty list, when the table has no rows, and it lets exceptions reach the
                // caller.
                List<Timing> timings = null;
                try
                {
                    string sqlCmd = "SELECT * from Timings";

                    // No transaction is attached to this command, unlike the other Timing readers.
                    SQLiteCommand cmd = new SQLiteCommand(sqlCmd, dbConn);
                    SQLiteDataReader reader = cmd.ExecuteReader();

                    if (reader != null)
                    {
                        if(reader.HasRows)
                        {
                            timings = new List<Timing>();
                            while (reader.Read())
                            {
                                Timing timing = new Timing();

                                timing.TimingID =   Utils.getInt32Value(reader["TimingID"]);
                                timing.TimingName = Utils.getStringValue(reader["TimingName"]);
                                timing.TimingDesc = Utils.getStringValue(reader["TimingDesc"]);

                                timings.Add(timing);
                            }
                        }
                        reader.Close();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }

                return timings;
            }
        }

        /// <summary>
        /// Adds the Timing to the database, if it doesn't already exist.
        /// </summary>
        /// <param name="timing">The Timing.</param>
        /// <returns>DB_Result.  Result will be a Timing object.</returns>
        public DB_Result AddTiming(Timing timing, bool showStatus)
        {
            // Adds a Timing only if no row has the same name. Otherwise it returns the existing
            // row with the comment "The Timing already exists." and writes nothing. Either way
            // Results[0] is the stored Timing with its database ID. A null timing throws inside
            // the try and comes back as Failed.
            DB_Result result = new DB_Result();

            try
            {
                // Duplicates are detected by name only, so a Timing with an existing name but a
                // different description is treated as the same one, and the stored description is
                // kept.
                DB_Result r = GetTiming(timing.TimingName);

                //Check if the keyword already exists...
                Timing timingItem;

                if (r != null && r.HasResults)
                {
                    timingItem = r.Results[0] as Timing;
                    if (timingItem != null)
                    {
                        result.Results.Add(timingItem);
                        result.Comments = "The Timing already exists.";
                        return result;
                    }
                }

                // If it doesn't exist, add it...
                if(showStatus)
                    SplashScreen.UdpateStatusText("Adding timing: " + timing.TimingName + "...");

                // When showStatus is true, the splash-screen text is updated before the insert;
                // AddDefaultTimings passes true and UpdateTiming passes false. This insert runs on
                // dbConn without attaching the shared transaction.
                SQLiteCommand cmd = new SQLiteCommand();

                cmd.Connection = dbConn;

                string sqlCmd = "INSERT INTO Timings (TimingName, TimingDesc) VALUES (@TIMING_NAME, @TIMING_DESC)";

                cmd.CommandText = sqlCmd;

                cmd.Parameters.AddWithValue("TIMING_NAME", timing.TimingName);
                cmd.Parameters.AddWithValue("TIMING_DESC", timing.TimingDesc);

                // TimingID is not supplied, so the database assigns it; the row is then read back
                // by name to get that ID.
                int count = cmd.ExecuteNonQuery();

                if (count == 1)
                {
                    r = GetTiming(timing.TimingName);

                    if (r != null && r.HasResults)
                    {
                        Timing addedTiming = r.Results[0] as Timing;

                        if (addedTiming != null)
                        {
                            result.Results.Add(addedTiming);
                        }
                        else
                        {
                            result.Status = DBCommandStatus.Failed;
                            result.Comments = "Failed to add key word " + timing.TimingName + Environment.NewLine
                                             + "The Timing could not be located after it was added.";
                        }
                    }
                    else
                    {
                        result.Status = DBCommandStatus.Failed;
                        result.Comments = "Failed to add Timing " + timing.TimingName + Environment.NewLine
                                        + "The Timing could not be located after it was added.";
                    }

                }
                else
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to add key word " + timing.TimingName + Environment.NewLine
                                    + "Unable to add the Timing.  No records were added.";

                }
            }
            catch (Exception e)
            {
                // The exception details go to the log, and Comments only points the user to
                // Common.logFile.
                Logger.WriteToLog(e);
                result.Comments = "Failed to add the Timing.  Please refer to the application log at: " 
                                + Environment.NewLine + Common.logFile + " for more information.";
                result.Status = DBCommandStatus.Failed;
            }

            return result;
        }



        /// <summary>
        /// Updates the Timing values.
        /// </summary>
        /// <param name="timing">The Timing.</param>
        /// <returns>A DB_Result.  Result will be a Timing object.</returns>
        public DB_Result UpdateTiming(Timing timing)
        {
            // Writes the name and description of an existing Timing, found by TimingID, inside its
            // own transaction. If no row has that ID, it adds the Timing through AddTiming
            // instead. Results[0] is the row as read back from the database.
            DB_Result result = new DB_Result();
            try
            {
                // A null argument is reported as Success, not Failed, and nothing is written.
                if (timing == null)
                {
                    result.Status = DBCommandStatus.Success;
                    result.Comments = "No Timing was provided to update.";
                    return result;
                }

                DB_Result getResults = GetTimingByID(timing.TimingID);

                // If we got one, attempt to update it...
                if (getResults != null && getResults.Status == DBCommandStatus.Success && getResults.HasResults)
                {
                    // StartTransaction opens the shared transaction that both the UPDATE and the
                    // GetTimingByID read-back run under. It is committed only after the row has
                    // been read back.
                    StartTransaction();

                    string sqlCmd = "UPDATE Timings Set TimingName = @NAME, TimingDesc = @DESCRIPTION WHERE TimingID = @ID";

                    SQLiteCommand cmd = new SQLiteCommand(sqlCmd, dbConn, transaction);
                    
                    cmd.Parameters.AddWithValue("NAME", timing.TimingName);
                    cmd.Parameters.AddWithValue("DESCRIPTION", timing.TimingDesc);
                    
                    cmd.Parameters.AddWithValue("ID", timing.TimingID);

                    int numRecordsAffected = cmd.ExecuteNonQuery();

                    // Any outcome other than exactly one updated row that can be read back is
                    // turned into an exception, so every failure path ends in the catch below and
                    // is rolled back.
                    if (numRecordsAffected == 1)
                    {
                        DB_Result dbr = GetTimingByID(timing.TimingID);

                        if (dbr != null)
                        {
                            if (dbr.Status == DBCommandStatus.Success)
                            {
                                if (dbr.HasResults)
                                {
                                    Commit();

                                    result.Status = DBCommandStatus.Success;
                                    result.Comments = "Successfully updated the Timing.";
                                    result.Results.Add(dbr.Results[0] as Timing);
                                    result.NumRecordsAffected = 1;
                                }
                                else
                                {
                                    throw new Exception(dbr.Comments);
                                }
                            }
                            else
                            {
                                throw new Exception(dbr.Comments);
                            }
                        }
                        else
                        {
                            throw new Exception("Could not locate the Timing item after updated.");
                        }
                    }
                    else
                    {
                        throw new Exception("No rows were updated.");
                    }
                }
                else // Otherwise, add it...
                {
                    // An unknown ID falls back to AddTiming, which matches by name. If a row with
                    // that name already exists under another ID, that row is returned unchanged
                    // instead of being updated.
                    DB_Result addResult = AddTiming(timing, false);

                    // The add's status and results are copied only when ValidateResult is
                    // positive. Otherwise the returned result carries neither the add's status nor
                    // its comments.
                    if (DB_Result.ValidateResult(addResult) > 0)
                    {
                        result.Status = addResult.Status;
                        result.Results = addResult.Results;
                        result.Comments = "The Timing was successfully updated.";
                    }
                }


            }
            catch (Exception e)
            {
                // Rollback undoes the UPDATE started above, so a failed read-back does not leave
                // the change pending.
                Rollback();
                result.Status = DBCommandStatus.Failed;
                result.Comments = "The Timing value was not updated."
                                + Environment.NewLine + e.Message;
            }
            return result;

        }
        /// <summary>
        /// Adds the default timings to the database.
        /// </summary>
        public DB_Result AddDefaultTimings()
        {
            // Adds nine Timings named "2/2", "4/2", "2/4", "3/4", "4/4", "3/8", "6/8", "9/8" and
            // "12/8", in that order, each with an empty description and with splash-screen status
            // shown. Because AddTiming skips existing names, calling this on a filled table
            // inserts only the missing ones, yet still returns all nine.
            DB_Result result = new DB_Result();

            DB_Result r = null;

            r = AddTiming(new Timing("2/2", ""), true);

            // A valid result adds its first Timing to Results, and a failed one adds its Comments
            // plus a newline. Results therefore holds only successes, and Comments collects every
            // failure in order. Status is never set by this method.
            if (DB_Result.ValidateResult(r) > 0)
            {
                result.Results.Add(r.Results[0]);
            }
            else
            {
                result.Comments += r.Comments + Environment.NewLine;
            }

            r = AddTiming(new Timing("4/2", ""), true);

            if(DB_Result.ValidateResult(r) > 0)
            {
                result.Results.Add(r.Results[0]);
            }
            else
            {
                result.Comments += r.Comments + Environment.NewLine;
            }

            r = AddTiming(new Timing("2/4", ""), true);

            if (DB_Result.ValidateResult(r) > 0)
            {
                result.Results.Add(r.Results[0]);
            }
            else
            {
                result.Comments += r.Comments + Environment.NewLine;
            }

            r = AddTiming(new Timing("3/4", ""), true);

            if (DB_Result.ValidateResult(r) > 0)
            {
                result.Results.Add(r.Results[0]);
            }
            else
            {
                result.Comments += r.Comments + Environment.NewLine;
            }

            r = AddTiming(new Timing("4/4", ""), true);

            if (DB_Result.ValidateResult(r) > 0)
            {
                result.Results.Add(r.Results[0]);
            }
            else
            {
                result.Comments += r.Comments + Environment.NewLine;
            }

            r = AddTiming(new Timing("3/8", ""), true);

            if (DB_Result.ValidateResult(r) > 0)
            {
                result.Results.Add(r.Results[0]);
            }
            else
            {
                result.Comments += r.Comments + Environment.NewLine;
            }

            r = AddTiming(new Timing("6/8", ""), true);

            if (DB_Result.ValidateResult(r) > 0)
            {
                result.Results.Add(r.Results[0]);
            }
            else
            {
                result.Comments += r.Comments + Environment.NewLine;
            }

            r = AddTiming(new Timing("9/8", ""), true);

            if (DB_Result.ValidateResult(r) > 0)
            {
                result.Results.Add(r.Results[0]);
            }
            else
            {
                result.Comments += r.Comments + Environment.NewLine;
            }

            r = AddTiming(new Timing("12/8", ""), true);

            if (DB_Result.ValidateResult(r) > 0)
            {
                result.Results.Add(r.Results[0]);
            }
            else
            {
                result.Comments += r.Comments + Environment.NewLine;
            }

            return result;
        }

        /// <summary>
        /// Restores the default Timing values by deleting all values, and then re-adding the defaults.
        /// </summary>
        /// <returns>A DB_Result.</returns>
        public DB_Result RestoreDefaultTimings()
        {
            DB_Result result = new DB_Result();

            try
            {
                // Deletes every Timing, checks that the table is empty, and then rebuilds it with
                // AddDefaultTimings, whose result is returned as is.
                string sqlCmd = "DELETE FROM Timings";

                SQLiteCommand cmd = new SQLiteCommand(sqlCmd, dbConn);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                cmd.ExecuteNonQuery();

                // Check that the values were actually removed...
                cmd.CommandText = "SELECT COUNT(*) FROM Timings";

                int c = Utils.getInt32Value(cmd.ExecuteScalar(), 0);

                // Defaults are re-added only when the count is 0. A non-zero count fails without
                // adding anything and leaves the remaining rows in place.
                if (c == 0)
                {
                    result = AddDefaultTimings();
                }
                else
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to restore the default Timings."
                                    + Environment.NewLine + "Not all Timings words were deleted.";
                }
            }
            catch (Exception e)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to delete the Timings."
                                + Environment.NewLine + e.Message;

            }

            return result;
        }

#endregion Timings

        #region Genres

        /*
         * Genres
         */

        /// <summary>
        /// Gets all the Genres for binding to a listbox.
        /// </summary>
        /// <returns>DB_Result.</returns>
        public DB_Result GetBindableGenres()
        {
            // Works the same way as GetBindableTimings but for the Genre table, sorted by
            // GenreName. Results[0] is the BindingSource, Results[1] the DataTable and Results[2]
            // the adapter.
            DB_Result result = new DB_Result();
            SQLiteDataAdapter sda = null;
            SQLiteCommand cmd = null;
            DataTable dt = new DataTable();
            BindingSource bs = new BindingSource();
            string sqliteCmd = "";

            try
            {
                sqliteCmd = "SELECT * FROM Genre ORDER BY GenreName";
                cmd = new SQLiteCommand(sqliteCmd, dbConn);
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                sda = new SQLiteDataAdapter(cmd);
                sda.RowUpdated += ResetFailedCommand;

                // Just specifiying this class makes the update function work...
                // There seems to be a dependency on this class in the binding source.
                SQLiteCommandBuilder cb = new SQLiteCommandBuilder(sda);

                sda.Fill(dt);

                bs.DataSource = dt;

                result.Results.Add(bs);
                result.Results.Add(dt);
                result.Results.Add(sda);

                result.Status = DBCommandStatus.Success;
            }
            catch (Exception e)
            {
                result.Status = DBCommandStatus.Failed;
                // On failure Results stays empty and Comments holds only the exception message.
                result.Comments = e.Message;
            }

            return result;
        }

        /// <summary>
        /// Gets all the Genres.
        /// </summary>
        /// <returns>DB_Result.</returns>
        public DB_Result GetAllGenres(SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            // Reads all genres, sorted by name, for databases whose version number is at least
            // 2.1. Older versions get an explanatory comment and no rows. The caller's connection
            // and transaction are used when given; otherwise the shared fields are used.
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand cmd = null;
            string sqlCmd = "";
            // The version is parsed with the invariant culture before the try block. A null, empty
            // or non-numeric version therefore throws to the caller instead of being reported in
            // the result.
            double passedVersion = double.Parse(version, System.Globalization.CultureInfo.InvariantCulture);
            
            try
            {

                if (conn == null)
                {
                    if (dbConn != null)
                    {
                        conn = dbConn;
                    }
                    else
                    {
                        // Unlike GetSMTPConfig, a missing connection throws here and is caught
                        // below, so the result ends as Failed with this message in Comments.
                        throw new Exception("No db connection was provided.");
                    }
                }
                
                // include the current transaction in case this method is called while processing another command like opening a database.
                if (trans == null)
                {
                    trans = transaction;
                }

                if (!string.IsNullOrEmpty(version))
                {
                    version = version.ToLower();
                }
                else
                {
                    throw new Exception("No db version specified.");
                }


                // The comparison is numeric. For example, "2.1" and "10" both pass, while "2.0"
                // and "1.9" take the no-genres branch.
                if (passedVersion >= 2.1)
                {
                    sqlCmd = "SELECT * FROM Genre ORDER BY GenreName";

                    cmd = new SQLiteCommand(sqlCmd, conn);
                    // The transaction is assigned even when it is null, which leaves the command
                    // outside any transaction.
                    cmd.Transaction = trans;

                    reader = cmd.ExecuteReader();

                    if (reader != null)
                    {
                        if (reader.HasRows)
                        {
                            // As in GetAllTimings, Results is replaced only when rows exist, and
                            // Status stays unset on success.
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
                else
                {
                    // The early return still runs the finally below; reader is null at that point,
                    // so nothing is closed.
                    result.Comments = "liveChord database version " + version + " does not have genres.";
                    return result;
                }
            }
            catch (Exception e)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = e.Message;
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
        #endregion
    }
}
