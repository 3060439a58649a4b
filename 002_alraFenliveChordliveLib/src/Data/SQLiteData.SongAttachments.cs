/*
 * Reads and writes song attachment rows in SQLite for the SQLiteData class, and seeds the
 * attachment type table. Inserts, updates and deletes run on the shared connection dbConn and
 * attach the class-level transaction field when it is set; AddSongAttachment can also open and end
 * that transaction itself. Each of the three attachment readers builds a SongAttachment from one
 * joined row of SongAttachment, SongAttachmentType and SongAttachmentFormat, nesting a type object
 * and a format object inside it. The public lookups report through DB_Result status and comments,
 * while RemoveSongAttachmentFromSong and the two update methods return a count or a flag and let
 * exceptions reach the caller. A separate converter fills a SongAlternate from a reader row,
 * falling back to a default for each column it cannot read.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using alraFen.liveChord.liveLib.Classes;
using System.Windows.Forms;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {
        
        /// <summary>
        /// Inserts one attachment row and returns it, as read back by GetSongAttachmentByID, in
        /// Results[0]. With commit true the method owns the transaction: it opens one before the
        /// insert and ends it with Commit or Rollback on each path it takes. With commit false it
        /// only joins whatever transaction the transaction field already holds, so ending that
        /// transaction is left to the caller.
        /// </summary>
        public DB_Result AddSongAttachment (SongAttachment songAttachment, bool showStatus, bool commit)
        {
            DB_Result addSongAttachmentResult = new DB_Result ();

            try
            {
                // Status text goes to the splash screen only when showStatus is set; a null
                // AttachmentName concatenates as an empty string.
                if (showStatus)
                    SplashScreen.UdpateStatusText ("Adding song attachment: " + songAttachment.AttachmentName + "...");

                // This local dbCommand hides the class field of the same name, so the shared
                // command used by the update methods is not touched here.
                SQLiteCommand dbCommand = new SQLiteCommand ();
                dbCommand.Connection = dbConn;

                string cmdText = "INSERT INTO [SongAttachment] (SongAttachmentSongID, SongAttachmentName, SongAttachmentFileName, SongAttachmentTypeID, " +
                    "SongAttachmentFormatID, SongAttachmentDefault, SongAttachmentStartVolume, SongAttachmentMuted) " +
                    "VALUES (@ATTACHMENT_SONG_ID, @ATTACHMENT_NAME, @ATTACHMENT_FILE_NAME, @ATTACHMENT_TYPE_ID, @ATTACHMENT_FORMAT_ID, " +
                    "@ATTACHMENT_DEFAULT, @START_VOLUME, @MUTED)";

                dbCommand.CommandText = cmdText;
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_SONG_ID", songAttachment.SongID);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_NAME", songAttachment.AttachmentName);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_FILE_NAME", songAttachment.FileName);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_TYPE_ID", songAttachment.AttachmentTypeID);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_FORMAT_ID", songAttachment.AttachmentFormatID);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_DEFAULT", songAttachment.DefaultAttachment);
                dbCommand.Parameters.AddWithValue ("START_VOLUME", songAttachment.StartVolume);
                dbCommand.Parameters.AddWithValue ("MUTED", songAttachment.Muted);

                // The transaction field is read after StartTransaction, so either the transaction
                // opened there or one a caller opened beforehand (when commit is false) is
                // attached; when the field is null the insert runs without one.
                if (commit)
                    StartTransaction ();

                if (transaction != null)
                    dbCommand.Transaction = transaction;

                int result = dbCommand.ExecuteNonQuery ();

                // One affected row means the insert took place. Any other count skips the
                // read-back; the result keeps the Status and Comments it was constructed with, and
                // the only action is a rollback when commit is true.
                if (result == 1)
                {
                    // last_insert_rowid() is per connection and gives the same value on every row,
                    // so with a FROM clause the query returns one copy per row of SongAttachment
                    // and ExecuteScalar takes the first. The table holds at least the new row, so
                    // a value comes back. The command keeps its earlier parameters and
                    // transaction.
                    cmdText = "SELECT last_insert_rowid() FROM SongAttachment";
                    dbCommand.CommandText = cmdText;

                    object scalarResult = dbCommand.ExecuteScalar ();
                    if (scalarResult != null)
                    {
                        // Convert.ToInt32 narrows the 64-bit rowid; a value above Int32.MaxValue
                        // throws OverflowException, which the catch below turns into a Failed
                        // result.
                        int itemID = Convert.ToInt32 (scalarResult);
                        DB_Result getItemResult = GetSongAttachmentByID (itemID);

                        // The commit happens only once the new row can be read back. On a failed
                        // read-back with commit true, the transaction opened above is rolled back.
                        if (DB_Result.ValidateResult (getItemResult) > 0)
                        {
                            if (commit)
                                Commit ();

                            addSongAttachmentResult.Status = DBCommandStatus.Success;
                            addSongAttachmentResult.Comments = "The attachment was successfully created.";
                            // Results[0] is the object built from the stored row, so its ID, type
                            // and format come from the database rather than from the argument.
                            addSongAttachmentResult.Results.Add (getItemResult.Results[0]);
                        }
                        else
                        {
                            addSongAttachmentResult.Status = DBCommandStatus.Failed;
                            // Reached when the new id cannot be read back; the lookup's error text
                            // is appended after a newline.
                            addSongAttachmentResult.Comments = "Failed to add the song attachment." + Environment.NewLine + DB_Result.GetErrorMessage (getItemResult);
                            if (commit)
                                Rollback ();
                        }
                    }
                    else
                    {
                        addSongAttachmentResult.Status = DBCommandStatus.Failed;
                        addSongAttachmentResult.Comments = "Failed to add the song attachment." + Environment.NewLine +
                                                            "No records were affected.";
                        if (commit)
                            Rollback ();
                    }
                }
                else
                {
                    if (commit)
                        Rollback ();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the status update, the insert or the read-back ends here.
                // Comments gets FormatExceptionMessage with its flag false, the log gets the same
                // call with true, and a transaction opened above is rolled back when commit is
                // true.
                addSongAttachmentResult.Status = DBCommandStatus.Failed;
                addSongAttachmentResult.Comments = "Unable to save song attachment." + Environment.NewLine +
                                                   Utils.FormatExceptionMessage (ex, false);

                Logger.WriteToLog (Utils.FormatExceptionMessage (ex, true));

                if (commit)
                    Rollback ();
            }

            return addSongAttachmentResult;
        }
        
        /// <summary>
        /// Deletes the rows whose SongAttachmentID matches and returns how many went, 0 when none
        /// match. The transaction field is attached as it stands, possibly null, and with no try
        /// block any database error reaches the caller.
        /// </summary>
        public int RemoveSongAttachmentFromSong (int songAttachmentID)
        {
            int nbrRecordsDeleted = 0;

            string cmdText = "DELETE FROM SongAttachment WHERE SongAttachmentID = @ATTACHMENT_ID";

            SQLiteCommand dbCommand = new SQLiteCommand (cmdText, dbConn, transaction);
            dbCommand.Parameters.AddWithValue ("ATTACHMENT_ID", songAttachmentID);

            nbrRecordsDeleted = dbCommand.ExecuteNonQuery ();

            return nbrRecordsDeleted;
        }

        /// <summary>
        /// Loads every attachment of every song into a new list in Results. Any exception,
        /// including the one thrown when neither conn nor dbConn is available, ends as Failed with
        /// the exception's message in Comments.
        /// </summary>
        public DB_Result GetAllSongAttachments (SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            DB_Result getSongAttachmentsResult = new DB_Result ();

            SQLiteDataReader reader = null;
            SQLiteCommand dbCmd = null;
            string cmdText = "";

            try
            {
                // A null conn falls back to the shared dbConn, and a null trans below falls back
                // to the transaction field, which may itself be null.
                if (conn == null)
                {
                    if (dbConn != null)
                        conn = dbConn;
                    else
                        throw new Exception ("No db connection was provided.");
                }
                if (trans == null)
                    trans = transaction;

                if (!string.IsNullOrEmpty (version))
                    version = version.ToLower ();

                // The INNER JOIN on type leaves out any attachment whose SongAttachmentTypeID has
                // no row in SongAttachmentType, whereas GetSongAttachmentByID and
                // GetSongAttachments use LEFT joins and still return it. The format join is LEFT,
                // so a missing format row gives null format name, abbreviation and image columns,
                // which are passed to the Utils converters.
                cmdText = "SELECT sa.*, sat.*, saf.* FROM SongAttachment sa INNER JOIN SongAttachmentType sat ON sa.SongAttachmentTypeID = " + 
                             "sat.SongAttachmentTypeID LEFT OUTER JOIN SongAttachmentFormat saf ON sa.SongAttachmentFormatID = " + 
                             "saf.SongAttachmentFormatID";

                dbCmd = new SQLiteCommand (cmdText, conn);
                dbCmd.Transaction = trans;

                reader = dbCmd.ExecuteReader ();
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // Results is only replaced with a new list when rows exist; an empty table
                        // leaves Results and Status as DB_Result constructs them.
                        getSongAttachmentsResult.Results = new SortablSearchableBindingList<object> ();
                        while (reader.Read ())
                        {
                            // The same row-to-object mapping appears in GetSongAttachmentByID and
                            // GetSongAttachments; a column change has to be made in all three.
                            SongAttachment songAttachment = new SongAttachment ();

                            songAttachment.AttachmentID = Utils.getInt32Value (reader["SongAttachmentID"]);
                            songAttachment.AttachmentName = Utils.getStringValue (reader["SongAttachmentName"]);
                            songAttachment.SongID = Utils.getInt32Value (reader["SongAttachmentSongID"]);
                            songAttachment.FileName = Utils.getStringValue (reader["SongAttachmentFileName"]);
                            songAttachment.DefaultAttachment = Utils.getBoolValue (reader["SongAttachmentDefault"]);
                            songAttachment.StartVolume = Utils.getInt32Value (reader["SongAttachmentStartVolume"]);
                            songAttachment.Muted = Utils.getBoolValue (reader["SongAttachmentMuted"]);

                            SongAttachmentFormat attachmentFormat = new SongAttachmentFormat ();
                            attachmentFormat.AttachmentFormatID = Utils.getInt32Value (reader["SongAttachmentFormatID"]);
                            attachmentFormat.AttachmentFormatName = Utils.getStringValue (reader["SongAttachmentFormatName"]);
                            attachmentFormat.AttachmentFormatAbbrv = Utils.getStringValue (reader["SongAttachmentFormatAbbrv"]);
                            attachmentFormat.AttachmentFormatImage = Utils.getStringValue (reader["SongAttachmentFormatImage"]);

                            songAttachment.AttachmentFormat = attachmentFormat;

                            SongAttachmentType attachmentType = new SongAttachmentType ();
                            attachmentType.AttachmentTypeID = Utils.getInt32Value (reader["SongAttachmentTypeID"]);
                            attachmentType.AttachmentTypeName = Utils.getStringValue (reader["SongAttachmentTypeName"]);
                            attachmentType.AttachmentTypeImage = Utils.getStringValue (reader["SongAttachmentTypeImage"]);

                            songAttachment.AttachmentType = attachmentType;

                            getSongAttachmentsResult.Results.Add (songAttachment);
                        }
                    }

                    reader.Close ();
                }
            }
            catch (Exception ex)
            {
                getSongAttachmentsResult.Status = DBCommandStatus.Failed;
                getSongAttachmentsResult.Comments = ex.Message;
            }
            finally
            {
                if (reader != null)
                    reader.Close ();
            }

            return getSongAttachmentsResult;
        }
        /// <summary>
        /// Looks up one attachment by id. An id of -1 is treated as no id and fails without a
        /// query, while other negative ids are queried like any other. A missing row is reported as
        /// Success with no result added, so Status alone does not tell whether the attachment
        /// exists.
        /// </summary>
        public DB_Result GetSongAttachmentByID (int songAttachmentID)
        {
            DB_Result getSongAttachmentResult = new DB_Result ();

            SQLiteDataReader reader = null;

            try
            {
                if (songAttachmentID != -1)
                {
                    // Both joins are LEFT, so an attachment whose type or format row is missing is
                    // still returned, with null values in those columns passed to the Utils
                    // converters.
                    string cmdText = "SELECT sa.SongAttachmentID, sa.SongAttachmentSongID, sa.SongAttachmentName, sa.SongAttachmentFileName, sa.SongAttachmentDefault, " +
                                               "sa.SongAttachmentStartVolume, sa.SongAttachmentMuted, sat.SongAttachmentTypeID, sat.SongAttachmentTypeName, " +
                                               "sat.SongAttachmentTypeImage, saf.SongAttachmentFormatID, saf.SongAttachmentFormatName, " +
                                               "saf.SongAttachmentFormatAbbrv, saf.SongAttachmentFormatImage FROM SongAttachment sa LEFT OUTER JOIN " +
                                               "SongAttachmentType sat ON sa.SongAttachmentTypeID = sat.SongAttachmentTypeID LEFT OUTER JOIN SongAttachmentFormat saf " +
                                               "ON sa.SongAttachmentFormatID = saf.SongAttachmentFormatID WHERE sa.SongAttachmentID = @ATTACHMENT_ID";

                    SQLiteCommand dbCommand = new SQLiteCommand (cmdText, dbConn);
                    dbCommand.Parameters.AddWithValue ("ATTACHMENT_ID", songAttachmentID);

                    reader = dbCommand.ExecuteReader ();
                    if (reader != null)
                    {
                        if (reader.HasRows)
                        {
                            // Each matching row adds one object and sets Success again; for a
                            // single match the attachment is Results[0], which AddSongAttachment
                            // reads.
                            while (reader.Read ())
                            {
                                SongAttachment songAttachment = new SongAttachment ();

                                songAttachment.AttachmentID = Utils.getInt32Value (reader["SongAttachmentID"]);
                                songAttachment.AttachmentName = Utils.getStringValue (reader["SongAttachmentName"]);
                                songAttachment.SongID = Utils.getInt32Value (reader["SongAttachmentSongID"]);
                                songAttachment.FileName = Utils.getStringValue (reader["SongAttachmentFileName"]);
                                songAttachment.DefaultAttachment = Utils.getBoolValue (reader["SongAttachmentDefault"]);
                                songAttachment.StartVolume = Utils.getInt32Value (reader["SongAttachmentStartVolume"]);
                                songAttachment.Muted = Utils.getBoolValue (reader["SongAttachmentMuted"]);

                                SongAttachmentFormat attachmentFormat = new SongAttachmentFormat ();
                                attachmentFormat.AttachmentFormatID = Utils.getInt32Value (reader["SongAttachmentFormatID"]);
                                attachmentFormat.AttachmentFormatName = Utils.getStringValue (reader["SongAttachmentFormatName"]);
                                attachmentFormat.AttachmentFormatAbbrv = Utils.getStringValue (reader["SongAttachmentFormatAbbrv"]);
                                attachmentFormat.AttachmentFormatImage = Utils.getStringValue (reader["SongAttachmentFormatImage"]);

                                songAttachment.AttachmentFormat = attachmentFormat;

                                SongAttachmentType attachmentType = new SongAttachmentType ();
                                attachmentType.AttachmentTypeID = Utils.getInt32Value (reader["SongAttachmentTypeID"]);
                                attachmentType.AttachmentTypeName = Utils.getStringValue (reader["SongAttachmentTypeName"]);
                                attachmentType.AttachmentTypeImage = Utils.getStringValue (reader["SongAttachmentTypeImage"]);

                                songAttachment.AttachmentType = attachmentType;

                                getSongAttachmentResult.Results.Add (songAttachment);
                                getSongAttachmentResult.Comments = "Found the SongAttachment.";
                                getSongAttachmentResult.Status = DBCommandStatus.Success;
                            }
                        }
                        else
                        {
                            // No row for the id is not an error: Success with an explanatory
                            // comment and nothing added to Results.
                            getSongAttachmentResult.Status = DBCommandStatus.Success;
                            getSongAttachmentResult.Comments = "Found no song attachments for id " + songAttachmentID + ".";
                        }
                    }
                    else
                    {
                        getSongAttachmentResult.Status = DBCommandStatus.Failed;
                        getSongAttachmentResult.Comments = "Failed to search for the song attachment.";
                    }
                }
                else
                {
                    getSongAttachmentResult.Status = DBCommandStatus.Failed;
                    getSongAttachmentResult.Comments = "No id specified to lookup the song attachment.";
                }
            }
            catch (Exception ex)
            {
                // Comments gets the short formatted message and the log the detailed one; the
                // finally block still closes the reader.
                getSongAttachmentResult.Status = DBCommandStatus.Failed;
                getSongAttachmentResult.Comments = Utils.FormatExceptionMessage (ex, false);

                Logger.WriteToLog (Utils.FormatExceptionMessage (ex, true));
            }
            finally
            {
                if (reader != null)
                    reader.Close ();
            }

            return getSongAttachmentResult;
        }
        /// <summary>
        /// Returns the attachments of one song as a plain list, empty for songID -1 or when no rows
        /// match. No exceptions are caught, so a database error reaches the caller.
        /// </summary>
        private List<SongAttachment> GetSongAttachments (int songID)
        {
            List<SongAttachment> songAttachments = new List<SongAttachment> ();

            if (songID != -1)
            {
                string cmdText = "SELECT sa.SongAttachmentID, sa.SongAttachmentSongID, sa.SongAttachmentName, sa.SongAttachmentFileName, sa.SongAttachmentDefault, " +
                                           "sa.SongAttachmentStartVolume, sa.SongAttachmentMuted, sat.SongAttachmentTypeID, sat.SongAttachmentTypeName, " +
                                           "sat.SongAttachmentTypeImage, saf.SongAttachmentFormatID, saf.SongAttachmentFormatName, " +
                                           "saf.SongAttachmentFormatAbbrv, saf.SongAttachmentFormatImage FROM SongAttachment sa LEFT OUTER JOIN " +
                                           "SongAttachmentType sat ON sa.SongAttachmentTypeID = sat.SongAttachmentTypeID LEFT OUTER JOIN SongAttachmentFormat saf " +
                                           "ON sa.SongAttachmentFormatID = saf.SongAttachmentFormatID WHERE sa.SongAttachmentSongID = @SONG_ID";

                SQLiteCommand dbCommand = new SQLiteCommand (cmdText, dbConn);
                dbCommand.Parameters.AddWithValue ("SONG_ID", songID);

                SQLiteDataReader reader = dbCommand.ExecuteReader ();
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read ())
                        {
                            SongAttachment songAttachment = new SongAttachment ();

                            songAttachment.AttachmentID = Utils.getInt32Value (reader["SongAttachmentID"]);
                            songAttachment.AttachmentName = Utils.getStringValue (reader["SongAttachmentName"]);
                            // SongID is taken from the argument rather than the column; the WHERE
                            // clause makes the two equal.
                            songAttachment.SongID = songID;
                            songAttachment.FileName = Utils.getStringValue (reader["SongAttachmentFileName"]);
                            songAttachment.DefaultAttachment = Utils.getBoolValue (reader["SongAttachmentDefault"]);
                            songAttachment.StartVolume = Utils.getInt32Value (reader["SongAttachmentStartVolume"]);
                            songAttachment.Muted = Utils.getBoolValue (reader["SongAttachmentMuted"]);

                            SongAttachmentFormat attachmentFormat = new SongAttachmentFormat ();
                            attachmentFormat.AttachmentFormatID = Utils.getInt32Value (reader["SongAttachmentFormatID"]);
                            attachmentFormat.AttachmentFormatName = Utils.getStringValue (reader["SongAttachmentFormatName"]);
                            attachmentFormat.AttachmentFormatAbbrv = Utils.getStringValue (reader["SongAttachmentFormatAbbrv"]);
                            attachmentFormat.AttachmentFormatImage = Utils.getStringValue (reader["SongAttachmentFormatImage"]);

                            songAttachment.AttachmentFormat = attachmentFormat;

                            SongAttachmentType attachmentType = new SongAttachmentType ();
                            attachmentType.AttachmentTypeID = Utils.getInt32Value (reader["SongAttachmentTypeID"]);
                            attachmentType.AttachmentTypeName = Utils.getStringValue (reader["SongAttachmentTypeName"]);
                            attachmentType.AttachmentTypeImage = Utils.getStringValue (reader["SongAttachmentTypeImage"]);

                            songAttachment.AttachmentType = attachmentType;

                            songAttachments.Add (songAttachment);
                        }
                    }

                    reader.Close ();
                }
            }

            return songAttachments;
        }

        /// <summary>
        /// Writes every column of the attachment's row from the object, matched on AttachmentID. It
        /// returns true once ExecuteNonQuery finishes, whether or not a row matched, and false only
        /// for a null argument; exceptions propagate to the caller.
        /// </summary>
        public bool UpdateSongAttachment (SongAttachment songAttachment)
        {
            bool updated = false;

            if (songAttachment != null)
            {
                string cmdText = "UPDATE SongAttachment SET SongAttachmentSongID = @ATTACHMENT_SONG_ID, SongAttachmentName = @ATTACHMENT_NAME, " +
                                     "SongAttachmentFileName = @ATTACHMENT_FILE_NAME, SongAttachmentTypeID = @ATTACHMENT_TYPE_ID, SongAttachmentFormatID = @ATTACHMENT_FORMAT_ID, " +
                                     "SongAttachmentDefault = @ATTACHMENT_DEFAULT, SongAttachmentStartVolume = @START_VOLUME, SongAttachmentMuted = @MUTED WHERE SongAttachmentID = @ATTACHMENT_ID";

                // This reuses the class-level dbCommand, which must already exist; parameters from
                // an earlier use are cleared here, as in UpdateSongAttachmentVolume.
                dbCommand.CommandText = cmdText;
                dbCommand.Parameters.Clear ();

                // When the field is null, the command's Transaction property keeps whatever an
                // earlier use of the shared command set.
                if (transaction != null)
                    dbCommand.Transaction = transaction;

                dbCommand.Parameters.AddWithValue ("ATTACHMENT_ID", songAttachment.AttachmentID);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_SONG_ID", songAttachment.SongID);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_NAME", songAttachment.AttachmentName);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_FILE_NAME", songAttachment.FileName);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_TYPE_ID", songAttachment.AttachmentTypeID);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_FORMAT_ID", songAttachment.AttachmentFormatID);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_DEFAULT", songAttachment.DefaultAttachment);
                dbCommand.Parameters.AddWithValue ("START_VOLUME", songAttachment.StartVolume);
                dbCommand.Parameters.AddWithValue ("MUTED", songAttachment.Muted);

                dbCommand.ExecuteNonQuery ();
                updated = true;
            }

            return updated;
        }

        /// <summary>
        /// Sets the start volume and mute of one attachment, matched on both attachment and song so
        /// a mismatched pair changes nothing. It returns the affected row count, or -1 when either
        /// ID is negative.
        /// </summary>
        public int UpdateSongAttachmentVolume (int songID, int attachmentID, int volume, bool muted)
        {
            int returnValue = -1;

            if (songID >= 0 && attachmentID >= 0)
            {
                // The shared command is created here on dbConn the first time it is needed; it is
                // the same field UpdateSongAttachment reuses. No transaction is assigned in this
                // method, so the command's Transaction keeps its earlier value.
                if (dbCommand == null)
                    dbCommand = new SQLiteCommand (dbConn);

                // Example: songID 5 with attachmentID 12, where attachment 12 belongs to song 7,
                // matches no row, so ExecuteNonQuery returns 0 and nothing changes.
                dbCommand.CommandText = "UPDATE SongAttachment SET SongAttachmentStartVolume = @START_VOLUME, SongAttachmentMuted = @MUTED WHERE SongAttachmentID = @ATTACHMENT_ID" +
                                        " AND SongAttachmentSongID = @ATTACHMENT_SONG_ID"; 
                dbCommand.Parameters.Clear ();
                dbCommand.Parameters.AddWithValue ("START_VOLUME", volume);
                dbCommand.Parameters.AddWithValue ("MUTED", muted);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_ID", attachmentID);
                dbCommand.Parameters.AddWithValue ("ATTACHMENT_SONG_ID", songID);
                returnValue = dbCommand.ExecuteNonQuery ();
            }

            return returnValue;
        }
        /// <summary>
        /// Adds the three built-in types one at a time, each by name with empty strings for its
        /// other two constructor arguments. A failure does not stop the later ones: each success
        /// contributes its Results[0] and each failure appends its Comments and a newline. Example:
        /// if only "Original Track" fails, Results holds two types and Comments holds that one
        /// message. Status is never set here, so callers need to look at Results and Comments.
        /// </summary>
        public DB_Result AddDefaultSongAttachmentTypes ()
        {
            DB_Result addSongAttachmentTypesResult = new DB_Result ();
            DB_Result addResult = null;

            addResult = AddSongAttachmentType (new SongAttachmentType ("Click Track", "", ""), true);
            if (DB_Result.ValidateResult (addResult) > 0)
                addSongAttachmentTypesResult.Results.Add (addResult.Results[0]);
            else
                addSongAttachmentTypesResult.Comments = addSongAttachmentTypesResult.Comments + addResult.Comments + Environment.NewLine;

            addResult = AddSongAttachmentType (new SongAttachmentType ("Original Track", "", ""), true);
            if (DB_Result.ValidateResult (addResult) > 0)
                addSongAttachmentTypesResult.Results.Add (addResult.Results[0]);
            else
                addSongAttachmentTypesResult.Comments = addSongAttachmentTypesResult.Comments + addResult.Comments + Environment.NewLine;

            addResult = AddSongAttachmentType (new SongAttachmentType ("Support Track", "", ""), true);
            if (DB_Result.ValidateResult (addResult) > 0)
                addSongAttachmentTypesResult.Results.Add (addResult.Results[0]);
            else
                addSongAttachmentTypesResult.Comments = addSongAttachmentTypesResult.Comments + addResult.Comments + Environment.NewLine;

            return addSongAttachmentTypesResult;
        }

        /// <summary>
        /// Empties SongAttachmentType and re-seeds it through AddDefaultSongAttachmentTypes,
        /// returning that method's result. Only the type table is changed; SongAttachment rows keep
        /// their SongAttachmentTypeID values, which GetAllSongAttachments' inner join depends on.
        /// </summary>
        public DB_Result RestoreDefaultSongAttachmentTypes ()
        {
            DB_Result addSongAttachmentTypesResult = new DB_Result ();

            try
            {
                string cmdText = "DELETE FROM SongAttachmentType";

                // This local command hides the class field; the delete and the count both run on
                // it, inside the transaction field when one is set.
                SQLiteCommand dbCommand = new SQLiteCommand (cmdText, dbConn);

                if (transaction != null)
                    dbCommand.Transaction = transaction;

                dbCommand.ExecuteNonQuery ();

                dbCommand.CommandText = "SELECT COUNT(*) FROM SongAttachmentType";

                // The count after the delete guards the re-seed: if any type row survived, no
                // defaults are added and the result is Failed. The second argument 0 is the
                // fallback passed to the converter.
                int nbrToleranceItems = Utils.getInt32Value (dbCommand.ExecuteScalar (), 0);

                if (nbrToleranceItems == 0)
                    addSongAttachmentTypesResult = AddDefaultSongAttachmentTypes ();
                else
                {
                    addSongAttachmentTypesResult.Status = DBCommandStatus.Failed;
                    addSongAttachmentTypesResult.Comments = "Failed to restore the default Song Attachment Types." + Environment.NewLine +
                                                            "Not all old Song Attachment Types were deleted.";
                }
            }
            catch (Exception ex)
            {
                // Any exception in the delete, the count or the re-seed lands here with its
                // message appended after a newline.
                addSongAttachmentTypesResult.Status = DBCommandStatus.Failed;
                addSongAttachmentTypesResult.Comments = "Failed to delete the Song Attachment Types." + Environment.NewLine + ex.Message;
            }

            return addSongAttachmentTypesResult;
        }
        /// <summary>
        /// Builds a SongAlternate from the row the reader is currently on, so the caller must
        /// already have called Read; HasRows only says that the result has rows. A null reader or
        /// an empty result gives null. SongAlternateID, SongID and DisplayID are read without a
        /// guard, so a missing column or bad value there throws to the caller.
        /// </summary>
        private SongAlternate GetSongAlternateFromReader (SQLiteDataReader reader)
        {
            SongAlternate songAlternate = null;

            if (reader == null || !reader.HasRows)
                return null;

            songAlternate = new SongAlternate ();
            songAlternate.SongAlternateID = Utils.getInt32Value (reader["SongAlternateID"]);
            songAlternate.SongID = Utils.getInt32Value (reader["SongID"]);
            songAlternate.DisplayID = Utils.getStringValue (reader["DisplayID"]);
            // From here on each column is read in its own try block, so a column missing from the
            // query or a value the converter rejects sets only that property to its fallback and
            // the remaining columns are still read. The key, the three sizes and the alignment
            // fall back to Common defaults.
            try
            {
                songAlternate.SongKey = Utils.getStringValue (reader["SongKey"]);
            }
            catch
            {
                songAlternate.SongKey = Common.DefaultKey;
            }
            try
            {
                songAlternate.LyricSize = Utils.getInt32Value (reader["LyricSize"]);
            }
            catch
            {
                songAlternate.LyricSize = Common.DefaultLyricSize;
            }
            try
            {
                songAlternate.ChordSize = Utils.getInt32Value (reader["ChordSize"]);
            }
            catch
            {
                songAlternate.ChordSize = Common.DefaultChordSize;
            }
            try
            {
                songAlternate.SegmentTitleSize = Utils.getInt32Value (reader["SegmentTitleSize"]);
            }
            catch
            {
                songAlternate.SegmentTitleSize = Common.DefaultSegmentTitleSize;
            }
            try
            {
                songAlternate.CenterAlign = Utils.getBoolValue (reader["CenterAlign"]);
            }
            catch
            {
                songAlternate.CenterAlign = Common.DefaultCenterAlign;
            }
            try
            {
                // Body comes from the SongText column and Comment from Comments; both fall back to
                // an empty string.
                songAlternate.Body = Utils.getStringValue (reader["SongText"]);
            }
            catch
            {
                songAlternate.Body = "";
            }
            try
            {
                songAlternate.Comment = Utils.getStringValue (reader["Comments"]);
            }
            catch
            {
                songAlternate.Comment = "";
            }
            try
            {
                // The five string attributes fall back to an empty string, and the bool and int
                // attributes below pass an explicit fallback of false or 0 to the converter and
                // use the same value if the read throws.
                songAlternate.sAtt1 = Utils.getStringValue (reader["StrAtt1"]);
            }
            catch
            {
                songAlternate.sAtt1 = "";
            }
            try
            {
                songAlternate.sAtt2 = Utils.getStringValue (reader["StrAtt2"]);
            }
            catch
            {
                songAlternate.sAtt2 = "";
            }
            try
            {
                songAlternate.sAtt3 = Utils.getStringValue (reader["StrAtt3"]);
            }
            catch
            {
                songAlternate.sAtt3 = "";
            }
            try
            {
                songAlternate.sAtt4 = Utils.getStringValue (reader["StrAtt4"]);
            }
            catch
            {
                songAlternate.sAtt4 = "";
            }
            try
            {
                songAlternate.sAtt5 = Utils.getStringValue (reader["StrAtt5"]);
            }
            catch
            {
                songAlternate.sAtt5 = "";
            }
            try
            {
                songAlternate.bAtt1 = Utils.getBoolValue (reader["BoolAtt1"], false);
            }
            catch
            {
                songAlternate.bAtt1 = false;
            }
            try
            {
                songAlternate.bAtt2 = Utils.getBoolValue (reader["BoolAtt2"], false);
            }
            catch
            {
                songAlternate.bAtt2 = false;
            }
            try
            {
                songAlternate.bAtt3 = Utils.getBoolValue (reader["BoolAtt3"], false);
            }
            catch
            {
                songAlternate.bAtt3 = false;
            }
            try
            {
                songAlternate.bAtt4 = Utils.getBoolValue (reader["BoolAtt4"], false);
            }
            catch
            {
                songAlternate.bAtt4 = false;
            }
            try
            {
                songAlternate.bAtt5 = Utils.getBoolValue (reader["BoolAtt5"], false);
            }
            catch
            {
                songAlternate.bAtt5 = false;
            }
            try
            {
                songAlternate.iAtt1 = Utils.getInt32Value (reader["IntAtt1"], 0);
            }
            catch
            {
                songAlternate.iAtt1 = 0;
            }
            try
            {
                songAlternate.iAtt2 = Utils.getInt32Value (reader["IntAtt2"], 0);
            }
            catch
            {
                songAlternate.iAtt2 = 0;
            }
            try
            {
                songAlternate.iAtt3 = Utils.getInt32Value (reader["IntAtt3"], 0);
            }
            catch
            {
                songAlternate.iAtt3 = 0;
            }
            try
            {
                songAlternate.iAtt4 = Utils.getInt32Value (reader["IntAtt4"], 0);
            }
            catch
            {
                songAlternate.iAtt4 = 0;
            }
            try
            {
                songAlternate.iAtt5 = Utils.getInt32Value (reader["IntAtt5"], 0);
            }
            catch
            {
                songAlternate.iAtt5 = 0;
            }

            return songAlternate;
        }
    }
}
