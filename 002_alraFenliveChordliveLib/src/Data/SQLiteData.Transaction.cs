/*
 * Tracks a single SQLite transaction on dbConn in the shared transaction field. Commit and
 * Rollback end that transaction and clear the field. Readers such as GetDisplay attach their
 * command to it while it is set. ResetFailedCommand is the row-updated handler for the table
 * adapters. GetDisplay maps each Displays row with a given name to a Display object.
 */
using System;
using System.Data.SQLite;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Classes.Presentation;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {
        #region Transactions

        /// <summary>
        /// Commands built afterwards join this transaction only when they set cmd.Transaction, as
        /// GetDisplay does.
        /// </summary>
        public void StartTransaction()
        {
            // One transaction is tracked per instance; starting another replaces the field.
            this.transaction = this.dbConn.BeginTransaction();
        }

        public void Commit()
        {
            if (this.transaction != null)
            {
                this.transaction.Commit();
                // A second Commit or Rollback then does nothing.
                this.transaction = null;
            }
        }

        /// <summary>
        /// Discards the changes made since StartTransaction; it does nothing when no transaction is
        /// open.
        /// </summary>
        public void Rollback()
        {
            if (this.transaction != null)
            {
                this.transaction.Rollback();
                this.transaction = null;
            }
        }

        /// <summary>
        /// The adapters of the bindable tables reset a command whose row failed to save: a
        /// statement left as it failed answers every later save with "bad parameter or other API
        /// misuse".
        /// </summary>
        static void ResetFailedCommand(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            // The handler acts only on SQLite commands that report errors; any other command
            // passes through unchanged.
            SQLiteCommand cmd = e.Command as SQLiteCommand;
            if (e.Errors != null && cmd != null)
            {
                // Reset(false, true) keeps the bound parameters and does not throw on errors from
                // the reset, so the adapter can reuse the command for the next row.
                cmd.Reset(false, true);
            }
        }

        #endregion

        /// <summary>
        /// Reads the display stored under the given system name; Results is empty when none is.
        /// </summary>
        public DB_Result GetDisplay(string displayName)
        {
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;

            try
            {
                // The name is bound as a parameter, not spliced into the SQL text.
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM Displays WHERE DisplayName = @DISPLAY_NAME", dbConn);
                cmd.Parameters.AddWithValue("DISPLAY_NAME", displayName);

                // When a transaction is open, the read runs inside it.
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                reader = cmd.ExecuteReader();

                // Each matching row adds one Display, so a name stored twice yields two results.
                while (reader.Read())
                {
                    Display display = new Display();
                    display.DisplayID = Utils.getInt32Value(reader["DisplayID"]);
                    display.SystemName = Utils.getStringValue(reader["DisplayName"]);
                    display.FriendlyName = Utils.getStringValue(reader["DisplayFriendlyName"]);
                    display.Primary = Utils.getBoolValue(reader["PrimaryDisplay"]);
                    // DisplayType is derived rather than stored: a primary display is Master and
                    // any other is Slave.
                    display.DisplayType = display.Primary ? DisplayTypes.Master : DisplayTypes.Slave;
                    display.ShowChords = Utils.getBoolValue(reader["ShowChords"]);
                    display.DisplayImageIndex = Utils.getInt32Value(reader["ImageIndex"]);
                    display.ShowMetronome = Utils.getBoolValue(reader["ShowMetronome"]);
                    display.ShowStatusBar = Utils.getBoolValue(reader["ShowStatusBar"]);
                    display.ShowSetList = Utils.getBoolValue(reader["ShowSetList"]);
                    display.Visible = Utils.getBoolValue(reader["Visible"]);
                    display.BoolOne = Utils.getBoolValue(reader["Bool1"]);
                    display.BoolTwo = Utils.getBoolValue(reader["Bool2"]);
                    display.BoolThree = Utils.getBoolValue(reader["Bool3"]);
                    display.BoolFour = Utils.getBoolValue(reader["Bool4"]);
                    display.BoolFive = Utils.getBoolValue(reader["Bool5"]);
                    display.IntOne = Utils.getInt32Value(reader["Int1"]);
                    display.IntTwo = Utils.getInt32Value(reader["Int2"]);
                    display.IntThree = Utils.getInt32Value(reader["Int3"]);
                    display.IntFour = Utils.getInt32Value(reader["Int4"]);
                    display.IntFive = Utils.getInt32Value(reader["Int5"]);
                    display.StrOne = Utils.getStringValue(reader["Str1"]);
                    display.StrTwo = Utils.getStringValue(reader["Str2"]);
                    display.StrThree = Utils.getStringValue(reader["Str3"]);
                    display.StrFour = Utils.getStringValue(reader["Str4"]);
                    display.StrFive = Utils.getStringValue(reader["Str5"]);

                    result.Results.Add(display);
                }

                // Success is reported even when no row matched; callers should check Results.
                result.Status = DBCommandStatus.Success;
                result.Comments = "Got the Display.";
            }
            catch (Exception ex)
            {
                // A failure leaves Results empty or partly filled, and Comments names the display
                // along with the error message.
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to get the Display: " + displayName + "." + Environment.NewLine + ex.Message;
            }
            finally
            {
                // The reader is closed whether or not the read succeeded.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return result;
        }
    }
}
