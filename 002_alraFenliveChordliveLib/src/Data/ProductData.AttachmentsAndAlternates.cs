/*
 * Reads and writes song attachment rows and song alternate rows in a SQLite database for the
 * ProductData class. Attachment reads join SongAttachment with its SongAttachmentType and
 * SongAttachmentFormat lookup tables and turn each row into a SongAttachment holding its own
 * nested format and type objects. Writes mostly reuse the shared dbCommand field, clearing its
 * parameters first, and attach the shared transaction field when one is set. Restoring attachment
 * types deletes every type row, confirms the count is zero, then re-adds three defaults. Adding an
 * alternate inserts inside a transaction, finds the highest ID, reads that row back through
 * SearchSongAlternates, and commits only when the read-back succeeds.
 */
namespace alraFen.liveChord.liveLib.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using alraFen.liveChord.liveLib.Classes;

    public partial class ProductData
    {
        #region Song Attachment Methods

        /// <summary>
        /// Returns all records from the SongAttachment table.
        /// </summary>
        /// <param name="conn">Conncection to use for the database transaction.</param>
        /// <param name="trans">Transaction to use.</param>
        /// <param name="version">Version of the database being transacted.</param>
        /// <returns>All records in the SongAttachment table.</returns>
        public DB_Result GetAllSongAttachments(SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            // Failures in this method are reported through result.Status and result.Comments
            // instead of being thrown to the caller.
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand command = null;
            string strCommand = "";

            try
            {
                // A null conn falls back to the class's dbConn; if that is null as well, the
                // exception thrown here is caught below and comes back as a Failed result.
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
                // A null trans falls back to the shared transaction field, which may itself be
                // null, in which case the command runs with no transaction.
                if (trans == null)
                {
                    trans = this.transaction;
                }
                if (!String.IsNullOrEmpty(version))
                {
                    version = version.ToLower();
                }

                // Build the SQL to be executed
                strCommand = "SELECT sa.*, sat.*, saf.* FROM SongAttachment sa " +
                            "INNER JOIN SongAttachmentType sat ON sa.SongAttachmentTypeID = sat.SongAttachmentTypeID " +
                            "INNER JOIN SongAttachmentFormat saf ON sa.SongAttachmentFormatID = saf.SongAttachmentFormatID";

                // The join condition makes sa.SongAttachmentTypeID equal sat.SongAttachmentTypeID
                // and likewise for the format ID, so reading those duplicated column names by name
                // gives the same value whichever copy the reader picks.
                command = new SQLiteCommand(strCommand, conn);
                command.Transaction = trans;
                reader = command.ExecuteReader();

                // Return the results
                if (reader != null)
                {
                    // Results is only replaced when rows exist; with no rows the caller sees
                    // whatever Results DB_Result holds by default.
                    if (reader.HasRows)
                    {
                        result.Results = new SortablSearchableBindingList<object>();
                        while (reader.Read())
                        {
                            // Each row gets its own new format and type objects, so two
                            // attachments with the same format hold separate, equal objects rather
                            // than a shared instance.
                            SongAttachment att = new SongAttachment();
                            att.AttachmentID = Utils.getInt32Value(reader["SongAttachmentID"]);
                            att.AttachmentName = Utils.getStringValue(reader["SongAttachmentName"]);
                            att.SongID = Utils.getInt32Value(reader["SongAttachmentSongID"]);
                            att.FileName = Utils.getStringValue(reader["SongAttachmentFileName"]);
                            att.DefaultAttachment = Utils.getBoolValue(reader["SongAttachmentDefault"]);
                            att.StartVolume = Utils.getInt32Value(reader["SongAttachmentStartVolume"]);
                            att.Muted = Utils.getBoolValue(reader["SongAttachmentMuted"]);

                            SongAttachmentFormat format = new SongAttachmentFormat();
                            format.AttachmentFormatID = Utils.getInt32Value(reader["SongAttachmentFormatID"]);
                            format.AttachmentFormatName = Utils.getStringValue(reader["SongAttachmentFormatName"]);
                            format.AttachmentFormatAbbrv = Utils.getStringValue(reader["SongAttachmentFormatAbbrv"]);
                            format.AttachmentFormatImage = Utils.getStringValue(reader["SongAttachmentFormatImage"]);
                            att.AttachmentFormat = format;

                            SongAttachmentType type = new SongAttachmentType();
                            type.AttachmentTypeID = Utils.getInt32Value(reader["SongAttachmentTypeID"]);
                            type.AttachmentTypeName = Utils.getStringValue(reader["SongAttachmentTypeName"]);
                            type.AttachmentTypeImage = Utils.getStringValue(reader["SongAttachmentTypeImage"]);
                            att.AttachmentType = type;

                            result.Results.Add(att);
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
                // This close covers the path where reading throws before the close above is
                // reached.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Get all the song attachments for a given song.
        /// </summary>
        /// <param name="songID">songID to search on.</param>
        /// <returns>SongAttachments for the song.</returns>
        public List<SongAttachment> GetSongAttachments(int songID)
        {
            // The list is always returned, never null: it stays empty for songID -1 or when no
            // attachment matches.
            List<SongAttachment> attachments = new List<SongAttachment>();

            // Only -1 is treated as no song; other negative IDs still run the query. The int is
            // concatenated as digits, so songID 42 gives "WHERE sa.SongAttachmentSongID = 42".
            if (songID != -1)
            {
                string strCommand = "SELECT sa.SongAttachmentID, sa.SongAttachmentSongID, sa.SongAttachmentName, " +
                                    "sa.SongAttachmentFileName, sa.SongAttachmentDefault, sa.SongAttachmentStartVolume, " +
                                    "sa.SongAttachmentMuted, " +
                                    "sat.SongAttachmentTypeID, sat.SongAttachmentTypeName, sat.SongAttachmentTypeImage, " +
                                    "saf.SongAttachmentFormatID, saf.SongAttachmentFormatName, saf.SongAttachmentFormatAbbrv, " +
                                    "saf.SongAttachmentFormatImage " +
                                    "FROM SongAttachment sa " +
                                    "INNER JOIN SongAttachmentType sat ON sa.SongAttachmentTypeID = sat.SongAttachmentTypeID " +
                                    "INNER JOIN SongAttachmentFormat saf ON sa.SongAttachmentFormatID = saf.SongAttachmentFormatID " +
                                    "WHERE sa.SongAttachmentSongID = " + songID;

                // Runs on dbConn with no transaction and no try/catch, so a database error
                // propagates to the caller instead of coming back as a status.
                SQLiteCommand command = new SQLiteCommand(strCommand, dbConn);
                SQLiteDataReader reader = command.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read()) // For each song attachment found...
                        {
                            SongAttachment att = new SongAttachment();
                            att.AttachmentID = Utils.getInt32Value(reader["SongAttachmentID"]);
                            att.AttachmentName = Utils.getStringValue(reader["SongAttachmentName"]);
                            // SongID comes from the argument rather than the column; the WHERE
                            // clause guarantees the two are equal.
                            att.SongID = songID;
                            att.FileName = Utils.getStringValue(reader["SongAttachmentFileName"]);
                            att.DefaultAttachment = Utils.getBoolValue(reader["SongAttachmentDefault"]);
                            att.StartVolume = Utils.getInt32Value(reader["SongAttachmentStartVolume"]);
                            att.Muted = Utils.getBoolValue(reader["SongAttachmentMuted"]);

                            SongAttachmentFormat format = new SongAttachmentFormat();
                            format.AttachmentFormatID = Utils.getInt32Value(reader["SongAttachmentFormatID"]);
                            format.AttachmentFormatName = Utils.getStringValue(reader["SongAttachmentFormatName"]);
                            format.AttachmentFormatAbbrv = Utils.getStringValue(reader["SongAttachmentFormatAbbrv"]);
                            format.AttachmentFormatImage = Utils.getStringValue(reader["SongAttachmentFormatImage"]);
                            att.AttachmentFormat = format;

                            SongAttachmentType type = new SongAttachmentType();
                            type.AttachmentTypeID = Utils.getInt32Value(reader["SongAttachmentTypeID"]);
                            type.AttachmentTypeName = Utils.getStringValue(reader["SongAttachmentTypeName"]);
                            type.AttachmentTypeImage = Utils.getStringValue(reader["SongAttachmentTypeImage"]);
                            att.AttachmentType = type;

                            attachments.Add(att);
                        }
                    }
                    reader.Close();
                }
            }

            return attachments;
        }

        /// <summary>
        /// Updates a SongAttachment record.
        /// </summary>
        /// <param name="songAttachment">Song Attachment to update.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool UpdateSongAttachment(SongAttachment songAttachment)
        {
            // false is returned only for a null songAttachment; a database failure throws out of
            // the method instead.
            bool success = false;

            if (songAttachment != null)
            {
                string strCommand = "UPDATE SongAttachment SET SongAttachmentSongID = @ATTACHMENT_SONG_ID, " +
                                    "SongAttachmentName = @ATTACHMENT_NAME, SongAttachmentFileName = @ATTACHMENT_FILE_NAME, " +
                                    "SongAttachmentTypeID = @ATTACHMENT_TYPE_ID, SongAttachmentFormatID = @ATTACHMENT_FORMAT_ID, " +
                                    "SongAttachmentDefault = @ATTACHMENT_DEFAULT, SongAttachmentStartVolume = @START_VOLUME, " +
                                    "SongAttachmentMuted = @MUTED " +
                                    "WHERE SongAttachmentID = @ATTACHMENT_ID";

                // The shared dbCommand is not created here, unlike in UpdateSongAttachmentVolume
                // and AddSongAlternate, so it must already exist before this is called.
                this.dbCommand.CommandText = strCommand;

                // When no transaction is active, dbCommand keeps whatever Transaction it was last
                // given.
                if (this.transaction != null)
                {
                    this.dbCommand.Transaction = this.transaction;
                }

                // Clearing is required because dbCommand is shared; parameters left from an
                // earlier call would otherwise remain. Names are added without the @ prefix used
                // in the SQL text.
                this.dbCommand.Parameters.Clear();
                this.dbCommand.Parameters.AddWithValue("ATTACHMENT_ID", songAttachment.AttachmentID);
                this.dbCommand.Parameters.AddWithValue("ATTACHMENT_SONG_ID", songAttachment.SongID);
                this.dbCommand.Parameters.AddWithValue("ATTACHMENT_NAME", songAttachment.AttachmentName);
                this.dbCommand.Parameters.AddWithValue("ATTACHMENT_FILE_NAME", songAttachment.FileName);
                // The type and format IDs come from the attachment's AttachmentTypeID and
                // AttachmentFormatID properties, not from the nested AttachmentType and
                // AttachmentFormat objects the read methods fill.
                this.dbCommand.Parameters.AddWithValue("ATTACHMENT_TYPE_ID", songAttachment.AttachmentTypeID);
                this.dbCommand.Parameters.AddWithValue("ATTACHMENT_FORMAT_ID", songAttachment.AttachmentFormatID);
                this.dbCommand.Parameters.AddWithValue("ATTACHMENT_DEFAULT", songAttachment.DefaultAttachment);
                this.dbCommand.Parameters.AddWithValue("START_VOLUME", songAttachment.StartVolume);
                this.dbCommand.Parameters.AddWithValue("MUTED", songAttachment.Muted);

                this.dbCommand.ExecuteNonQuery();
                // success becomes true once ExecuteNonQuery returns, even when no row had that
                // AttachmentID and nothing changed.
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Update the default volume and mute of a file attachment.
        /// </summary>
        /// <param name="songID">SongID to Update.</param>
        /// <param name="attachmentID">attachmentID to Update.</param>
        /// <param name="volume">Volume to Update.</param>
        /// <returns>The number of rows affected or -1 if error.</returns>
        public int UpdateSongAttachmentVolume(int songID, int attachmentID, int volume, bool muted)
        {
            // -1 is returned when either ID is negative; otherwise the row count from
            // ExecuteNonQuery, which is 0 when no row matches both IDs.
            int result = -1;
            if ((songID >= 0) && (attachmentID >= 0))
            {
                // dbCommand is created on dbConn the first time it is needed and reused after
                // that.
                if (this.dbCommand == null)
                {
                    this.dbCommand = new SQLiteCommand(this.dbConn);
                }

                // The three ints go into the SQL text as plain numbers, and muted as a parameter.
                // The WHERE needs both the attachment ID and the song ID to match.
                this.dbCommand.CommandText = "UPDATE SongAttachment SET SongAttachmentStartVolume = " + volume +
                                             ", SongAttachmentMuted = @MUTED" +
                                             " WHERE SongAttachmentID = " + attachmentID +
                                             " AND SongAttachmentSongID = " + songID;
                // For songID 3, attachmentID 7 and volume 80 the text reads "UPDATE SongAttachment
                // SET SongAttachmentStartVolume = 80, SongAttachmentMuted = @MUTED WHERE
                // SongAttachmentID = 7 AND SongAttachmentSongID = 3". No transaction is assigned
                // here, so the command keeps the one it last had.
                this.dbCommand.Parameters.Clear();
                this.dbCommand.Parameters.AddWithValue("MUTED", muted);

                result = this.dbCommand.ExecuteNonQuery();
            }
            return result;
        }

        /// <summary>
        /// Adds the default Song Attachment Types found in the SongAtachmentType table.
        /// </summary>
        /// <returns>A DB_Result object and results for all of the AddSongAttachmentType calls.</returns>
        public DB_Result AddDefaultSongAttachmentTypes()
        {
            // The three types are added in a fixed order: Click Track, Original Track, Support
            // Track. Each call is independent, so one failure does not stop the others. This
            // method sets no Status itself; a caller learns of failures from Comments or from
            // fewer than three Results.
            DB_Result result = new DB_Result();
            DB_Result tempResult = null;

            tempResult = this.AddSongAttachmentType(new SongAttachmentType("Click Track", "", ""), true);
            // Only a ValidateResult above zero counts as success, and then the first item of that
            // call's Results is taken as the added type.
            if (DB_Result.ValidateResult(tempResult) > 0)
            {
                result.Results.Add(tempResult.Results[0]);
            }
            else
            {
                // Failure messages are appended with a newline each, so Comments can collect up to
                // three messages.
                result.Comments += tempResult.Comments + Environment.NewLine;
            }

            tempResult = this.AddSongAttachmentType(new SongAttachmentType("Original Track", "", ""), true);
            if (DB_Result.ValidateResult(tempResult) > 0)
            {
                result.Results.Add(tempResult.Results[0]);
            }
            else
            {
                result.Comments += tempResult.Comments + Environment.NewLine;
            }

            tempResult = this.AddSongAttachmentType(new SongAttachmentType("Support Track", "", ""), true);
            if (DB_Result.ValidateResult(tempResult) > 0)
            {
                result.Results.Add(tempResult.Results[0]);
            }
            else
            {
                result.Comments += tempResult.Comments + Environment.NewLine;
            }

            return result;
        }
        /// <summary>
        /// Restores the SongAttachmentTypes table to the default types.
        /// </summary>
        /// <returns>DB_Result with the operation status.</returns>
        public DB_Result RestoreDefaultSongAttachmentTypes()
        {
            // The order delete, count, re-add means the defaults are never added on top of
            // surviving rows; on success the whole result is replaced by the one
            // AddDefaultSongAttachmentTypes returns.
            DB_Result result = new DB_Result();
            // Delete all Song Attachment Types
            try
            {
                string strCommand = "DELETE FROM SongAttachmentType";

                // The delete and the count both run on this one command, joined to the shared
                // transaction when one is set.
                SQLiteCommand command = new SQLiteCommand(strCommand, this.dbConn);
                if (this.transaction != null)
                {
                    command.Transaction = this.transaction;
                }

                // Execute the command.
                command.ExecuteNonQuery();

                // Make sure all records were removed.
                command.CommandText = "SELECT COUNT(*) FROM SongAttachmentType";
                // Only a count of exactly zero leads to re-adding the defaults; any other count
                // reports failure without adding anything.
                int count = Utils.getInt32Value(command.ExecuteScalar(), 0);
                if (count == 0)
                {
                    // Add the default attachments.
                    result = this.AddDefaultSongAttachmentTypes();   
                }
                else
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to restore the default Song Attachment Types." + Environment.NewLine + 
                                      "Not all old Song Attachment Types were deleted.";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the delete, the count or the re-add all end here, with the
                // exception message appended to a fixed first line.
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to delete the Song Attachment Types." + Environment.NewLine + ex.Message;
            }

            return result;
        }

        #endregion

        #region SongAlternate

        /// <summary>
        /// Gets a song alternate.
        /// </summary>
        /// <param name="reader">The reder containing the song alternate.</param>
        /// <returns>A valid SongAlternate if found, null otherwise.</returns>
        private SongAlternate GetSongAlternateFromReader(SQLiteDataReader reader)
        {
            // Reads only the row the reader is currently on, so the caller must already have
            // called Read(); HasRows says the result set has rows, not that the reader is
            // positioned on one.
            SongAlternate alt = null;

            // A null reader or an empty result set returns null.
            if ((reader != null) && reader.HasRows)
            {
                alt = new SongAlternate();
                // SongAlternateID, SongID and DisplayID have no fallback, so a missing column or
                // bad value there throws to the caller; every field after this is wrapped so a
                // failure gives a default instead.
                alt.SongAlternateID = Utils.getInt32Value(reader["SongAlternateID"]);
                alt.SongID = Utils.getInt32Value(reader["SongID"]);
                alt.DisplayID = Utils.getStringValue(reader["DisplayID"]);
                // For example, a table lacking a SongKey column still yields an alternate, with
                // Common.DefaultKey as its key.
                try { alt.SongKey = Utils.getStringValue(reader["SongKey"]); }
                catch { alt.SongKey = Common.DefaultKey; }
                // The three sizes are read as Int32 values and widened to decimal; their fallbacks
                // come from Common.
                try { alt.LyricSize = (decimal)Utils.getInt32Value(reader["LyricSize"]); }
                catch { alt.LyricSize = Common.DefaultLyricSize; }
                try { alt.ChordSize = (decimal)Utils.getInt32Value(reader["ChordSize"]); }
                catch { alt.ChordSize = Common.DefaultChordSize; }
                try { alt.SegmentTitleSize = (decimal)Utils.getInt32Value(reader["SegmentTitleSize"]); }
                catch { alt.SegmentTitleSize = Common.DefaultSegmentTitleSize; }
                try { alt.CenterAlign = Utils.getBoolValue(reader["CenterAlign"]); }
                catch { alt.CenterAlign = Common.DefaultCenterAlign; }
                // The SongText column maps to Body and Comments to Comment; both fall back to an
                // empty string.
                try { alt.Body = Utils.getStringValue(reader["SongText"]); }
                catch { alt.Body = ""; }
                try { alt.Comment = Utils.getStringValue(reader["Comments"]); }
                catch { alt.Comment = ""; }
                // The five string attributes StrAtt1 to StrAtt5 fall back to an empty string when
                // the read fails.
                try { alt.sAtt1 = Utils.getStringValue(reader["StrAtt1"]); }
                catch { alt.sAtt1 = ""; }
                try { alt.sAtt2 = Utils.getStringValue(reader["StrAtt2"]); }
                catch { alt.sAtt2 = ""; }
                try { alt.sAtt3 = Utils.getStringValue(reader["StrAtt3"]); }
                catch { alt.sAtt3 = ""; }
                try { alt.sAtt4 = Utils.getStringValue(reader["StrAtt4"]); }
                catch { alt.sAtt4 = ""; }
                try { alt.sAtt5 = Utils.getStringValue(reader["StrAtt5"]); }
                catch { alt.sAtt5 = ""; }
                // The bool and int attributes pass explicit defaults, false and 0, to the Utils
                // readers, and the catch blocks use the same values, so both paths give the same
                // default.
                try { alt.bAtt1 = Utils.getBoolValue(reader["BoolAtt1"], false); }
                catch { alt.bAtt1 = false; }
                try { alt.bAtt2 = Utils.getBoolValue(reader["BoolAtt2"], false); }
                catch { alt.bAtt2 = false; }
                try { alt.bAtt3 = Utils.getBoolValue(reader["BoolAtt3"], false); }
                catch { alt.bAtt3 = false; }
                try { alt.bAtt4 = Utils.getBoolValue(reader["BoolAtt4"], false); }
                catch { alt.bAtt4 = false; }
                try { alt.bAtt5 = Utils.getBoolValue(reader["BoolAtt5"], false); }
                catch { alt.bAtt5 = false; }
                try { alt.iAtt1 = Utils.getInt32Value(reader["IntAtt1"], 0); }
                catch { alt.iAtt1 = 0; }
                try { alt.iAtt2 = Utils.getInt32Value(reader["IntAtt2"], 0); }
                catch { alt.iAtt2 = 0; }
                try { alt.iAtt3 = Utils.getInt32Value(reader["IntAtt3"], 0); }
                catch { alt.iAtt3 = 0; }
                try { alt.iAtt4 = Utils.getInt32Value(reader["IntAtt4"], 0); }
                catch { alt.iAtt4 = 0; }
                try { alt.iAtt5 = Utils.getInt32Value(reader["IntAtt5"], 0); }
                catch { alt.iAtt5 = 0; }
            }

            return alt;
        }

        /// <summary>
        /// Searches for all SongAlternates that match a set of search parameters.
        /// </summary>
        /// <param name="searchParameters">List of SongSearchParameters.</param>
        /// <returns>DB_Result containing a SortableSearchableBindingList of SongAlternates.</returns>
        public DB_Result SearchSongAlternates(List<SongSearchParameter> searchParameters)
        {
            // Each search parameter becomes one equality test, and the tests are joined with AND,
            // so a row must match all of them.
            DB_Result result = new DB_Result();
            SQLiteCommand command = null;
            SQLiteDataReader reader = null;
            SongAlternate alt = null;
            List<object> parameterValues = new List<object>();

            try
            {
                // Two parameters on SongID and DisplayID build "SELECT * from SongAlternate WHERE
                // (SongID = @PARAM0) AND (DisplayID = @PARAM1) ORDER BY SongAlternateID" once the
                // trailing AND is cut.
                string strCommand = "SELECT * from SongAlternate ";

                // An empty list adds no WHERE and returns every alternate; a null list throws here
                // and comes back as a Failed result.
                if (searchParameters.Count > 0)
                {
                    strCommand += "WHERE ";

                    // Build the list of seach parameters...
                    foreach (SongSearchParameter ssp in searchParameters)
                    {
                        // The column name goes into the text as given, while the value is bound as
                        // a parameter. The placeholder index is the list count before the value is
                        // added, so @PARAM0 pairs with parameterValues[0].
                        strCommand += "(" + ssp.ParameterColumnName + " = @PARAM" + parameterValues.Count + ") " + "AND ";
                        parameterValues.Add(ssp.ParameterValue);
                    }
                }
                // Cuts the five characters " AND " left after the last test, leaving the closing
                // bracket at the end of the text.
                if (strCommand.EndsWith(" AND "))
                {
                    strCommand = strCommand.Substring(0, strCommand.Length - 5);
                }

                strCommand += " ORDER BY SongAlternateID";
                command = new SQLiteCommand(strCommand, this.dbConn);
                // Binds each value under the same PARAMi name used in the text, in the order the
                // loop above stored them.
                for (int i = 0; i < parameterValues.Count; i++)
                {
                    command.Parameters.AddWithValue("PARAM" + i, parameterValues[i]);
                }

                reader = command.ExecuteReader();
                // Results is replaced only when rows exist; rows for which the helper returns null
                // are skipped.
                if ((reader != null) && (reader.HasRows))
                {
                    result.Results = new SortablSearchableBindingList<object>();

                    while (reader.Read()) // For each song alternate found...
                    {
                        alt = GetSongAlternateFromReader(reader);
                        if (alt != null)
                        {
                            result.Results.Add(alt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only e.Message goes to the log; the Comments returned to the caller are a fixed
                // text.
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to locate any song alternates matching the search criteria." +
                                  Environment.NewLine + "An error occurred.";
                Logger.WriteToLog(e.Message);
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
        /// Creates a song alternate.
        /// </summary>
        /// <param name="songAlternate">Song alternate to create.</param>
        /// <returns>DB_Result containing the created song alternate if successful.</returns>
        public DB_Result AddSongAlternate(SongAlternate songAlternate)
        {
            // songAlternate is not null-checked; a null throws inside the try and takes the
            // rollback path with a Failed status.
            DB_Result result = new DB_Result();
            try
            {
                if (this.dbCommand == null)
                {
                    this.dbCommand = new SQLiteCommand(this.dbConn);
                }
                string strCommand = "INSERT INTO [SongAlternate] (SongID, DisplayID, SongKey, LyricSize, ChordSize, SegmentTitleSize, CenterAlign, SongText, Comments, " +
                                    "StrAtt1, StrAtt2, StrAtt3, StrAtt4, StrAtt5, BoolAtt1, BoolAtt2, BoolAtt3, BoolAtt4, BoolAtt5, IntAtt1, IntAtt2, IntAtt3, IntAtt4, IntAtt5)" +
                                    "VALUES (@SONG_ID, @DISPLAY_ID, @SONG_KEY, @LYRIC_SIZE, @CHORD_SIZE, @SEGMENT_TITLE_SIZE, @CENTER_ALIGN, @SONG_TEXT, @COMMENTS, " +
                                    "@STRATT1, @STRATT2, @STRATT3, @STRATT4, @STRATT5, @BOOLATT1, @BOOLATT2, @BOOLATT3, @BOOLATT4, @BOOLATT5, @INTATT1, @INTATT2, @INTATT3, @INTATT4, @INTATT5)";
                this.dbCommand.CommandText = strCommand;
                this.dbCommand.Parameters.Clear();
                // All parameters are bound before the transaction starts; the command is joined to
                // the transaction just before it runs.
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

                // StartTransaction comes after binding and before execution; the command uses the
                // transaction only when the field is non-null afterwards.
                this.StartTransaction();
                if (this.transaction != null)
                {
                    this.dbCommand.Transaction = this.transaction;                    
                }
                result.NumRecordsAffected = this.dbCommand.ExecuteNonQuery();
                // Only exactly one inserted row goes on to the read-back; any other count rolls
                // back and reports 0 records affected.
                if (result.NumRecordsAffected == 1)
                {
                    // Get the ID of the newly added SongAlternate
                    strCommand = "SELECT MAX(SongAlternateID) FROM SongAlternate";
                    this.dbCommand.CommandText = strCommand;
                    object id = this.dbCommand.ExecuteScalar();
                    int sal_id = Utils.getInt32Value(id);
                    // A value of -1 is treated as no ID found and rolls the insert back.
                    if (sal_id != -1)
                    {
                        // Retrieve the newly created song
                        List<SongSearchParameter> parameters = new List<SongSearchParameter>();
                        // Reading back through SearchSongAlternates returns the alternate with
                        // every field as stored, and the commit depends on that read succeeding
                        // with results.
                        parameters.Add(new SongSearchParameter("SongAlternate.SongAlternateID", "SongAlternateID", sal_id));
                        DB_Result tempResult = this.SearchSongAlternates(parameters);                        
                        if ((tempResult != null) && (tempResult.Status == DBCommandStatus.Success) && (tempResult.HasResults))
                        {
                            this.Commit();
                            result.Results = tempResult.Results;
                            result.Comments = "The SongAlternate was successfully updated.";
                            result.Status = DBCommandStatus.Success;
                        }
                        else
                        {
                            // Rolling back removes the inserted row, and NumRecordsAffected is
                            // reset to 0 so callers do not count it; Status is not set on this
                            // path.
                            this.Rollback();
                            result.Comments = "Could not locate the song alternate after it was created.";
                            result.NumRecordsAffected = 0;
                        }
                    }
                    else
                    {
                        this.Rollback();
                        result.Comments = "Could not locate the song alternate after it was created.";
                        result.NumRecordsAffected = 0;
                    }
                }
                else
                {
                    // Reached when the insert affected zero rows or more than one; the rollback
                    // undoes anything written.
                    this.Rollback();
                    result.Comments = "No records were modified while updating the SongAlternate.";
                    result.NumRecordsAffected = 0;
                }
            }
            catch (Exception e)
            {
                // Log it...
                this.Rollback();
                // Any exception, including one from the read-back or the commit, rolls back, marks
                // the result Failed and logs both the message and the stack trace.
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Unable to update the SongAlternate";
                Logger.WriteToLog("Unable to update the SongAlternate.\n\n" + e.Message + "\n\n" + e.StackTrace);
            }

            return result;
        }

        #endregion
    }
}
