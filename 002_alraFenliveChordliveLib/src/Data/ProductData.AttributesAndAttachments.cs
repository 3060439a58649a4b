/*
 * Reads and writes song-to-attribute links, attachment types, attachment formats and song
 * attachments in a SQLite database, using the partial class's shared connection dbConn and its
 * optional transaction field. Most methods build a parameterized SQLiteCommand on dbConn, and many
 * enlist it in the shared transaction when one is open. Most report their outcome in a DB_Result
 * (Status, Comments, Results, NumRecordsAffected); a few return a row count or a new ID as an int
 * instead. The add methods for types and formats first look up an existing row and return it
 * rather than inserting a duplicate, and after an insert they read the row back so the caller gets
 * its database ID. AddSongAttachmentFormat and AddSongAttachment begin the shared transaction with
 * StartTransaction and end it with Commit or Rollback, which changes the transaction state that
 * the other methods here pick up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;

using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class ProductData
    {
		#region Song Attributes

		/// <summary>
		/// Joins the SongAttributes link table to SongAttribute so that each linked row becomes a
		/// SongAttribute in result.Results. Status is not set on success, so it keeps the default
		/// DB_Result gives it.
		/// </summary>
		public DB_Result GetSongAttibutesForSong(int songID)
		{
			DB_Result result = new DB_Result();

			// The reader is declared outside the try so the finally block can close it on every
			// path, including when reading throws part way.
			SQLiteDataReader dbReader = null;
			SQLiteCommand dbCommand = null;

			string sql = "";
			try
			{
                sql = "SELECT sas.SongID, sa.SongAttributeID, sa.SongAttributeName, sa.SongAttributeComments FROM SongAttributes AS sas " +
                "JOIN SongAttribute sa ON sas.SongAttributeID = sa.SongAttributeID " +
                "WHERE sas.SongID = @SONG_ID";
				dbCommand = new SQLiteCommand(sql, dbConn);
				dbCommand.Parameters.AddWithValue("SONG_ID", songID);
				
				// Enlisting lets this read run inside the same transaction as any pending writes
				// made through the shared field.
				if (this.transaction != null)
				{
					dbCommand.Transaction = this.transaction;
				}

				dbReader = dbCommand.ExecuteReader();
				if (dbReader != null)
				{
					if (dbReader.HasRows)
					{
						// Results is replaced with a fresh list only when rows exist; for a song
						// with no attributes it stays as DB_Result created it.
						result.Results = new SortablSearchableBindingList<object>();
						// fill the result with results... 
						while (dbReader.Read())
						{
							SongAttribute attribute = new SongAttribute();
							attribute.AttributeID = Utils.getInt32Value(dbReader["SongAttributeID"]);
							attribute.AttributeName = Utils.getStringValue(dbReader["SongAttributeName"]);
							attribute.AttributeComments = Utils.getStringValue(dbReader["SongAttributeComments"]);

							result.Results.Add(attribute);
						}
					}
					dbReader.Close();
				}
			}
			catch (Exception ex)
			{
				// Errors are returned in the result rather than rethrown, and Comments carries
				// only the exception message; nothing is logged here.
				result.Status = DBCommandStatus.Failed;
				result.Comments = ex.Message;
			}
			finally
			{
				if (dbReader != null)
				{
					dbReader.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Removes every link row for the song but leaves the SongAttribute definitions themselves
		/// in place. A song with no links gives NumRecordsAffected 0 and still reports Success.
		/// </summary>
		public DB_Result DeleteSongAttributesForSong(int songID)
		{
			DB_Result result = new DB_Result();
			string sql = "";

			try
			{
                sql = "DELETE FROM SongAttributes WHERE SongID = @SONG_ID";
				// The shared transaction field is passed straight to the constructor, whether or
				// not a transaction is currently open.
				SQLiteCommand sqlCommand = new SQLiteCommand(sql, dbConn, transaction);
				sqlCommand.Parameters.AddWithValue("SONG_ID", songID);

				int records = sqlCommand.ExecuteNonQuery();
				
				result.NumRecordsAffected = records;
				result.Status = DBCommandStatus.Success;
				result.Comments = "The song attributes have been removed.";
			}
			catch (Exception ex)
			{
				// The exception detail goes only to the log; the caller receives a generic
				// message.
				Classes.Logger.WriteToLog(ex);
				result.Status = DBCommandStatus.Failed;
				result.Comments = "Failed to delete the song attributes." + Environment.NewLine;
			}


			return result;
		}

		// we expect a list of SongAttribute item to be 
		// passed in.  This function will first delete all the 
		// item associated with the songID and then the corresponding 
		// list of song attributes will be saved for the song.
		public DB_Result UpdateSongAttributes(int songID, List<SongAttribute> songAttributes)
		{
			// NumRecordsAffected counts only the rows inserted by the loop below, not the rows
			// removed by the delete.
			DB_Result result = new DB_Result();
			string sql = "";
			SQLiteCommand sqlCommand;
			String temp = "";

            try
            {
                // first we are going to delete any existing song attributes
                DB_Result deleteResult = DeleteSongAttributesForSong(songID);
                // Only an explicit Failed status stops the update, so the song's old links are
                // never mixed with new ones. A null deleteResult lets the inserts go ahead.
                if (deleteResult != null && deleteResult.Status == DBCommandStatus.Failed)
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = deleteResult.Comments;
                    return result;
                }

                // A null or empty list leaves the song with no attributes once the delete has run,
                // and the result keeps its default status.
                if (songAttributes != null && songAttributes.Count > 0)
                {
                    for (int i = 0; i < songAttributes.Count; i++)
                    {
                        // Each insert has its own try, so one bad attribute does not stop the
                        // rest; messages build up in temp. With three attributes where the second
                        // throws, two rows are inserted, NumRecordsAffected is 2, and Status ends
                        // as Failed with a single message.
                        try
                        {
                            sql = "INSERT INTO SongAttributes (SongID, SongAttributeID) Values (@SONG_ID, @ATTRIBUTE_ID)";
                            sqlCommand = new SQLiteCommand(sql, dbConn, transaction);
                            sqlCommand.Parameters.AddWithValue("SONG_ID", songID);
                            sqlCommand.Parameters.AddWithValue("ATTRIBUTE_ID", songAttributes[i].AttributeID);

                            int records = sqlCommand.ExecuteNonQuery();

                            // A row count other than 1 is recorded as a failure that names both
                            // the song ID and the attribute ID.
                            if (records == 1)
                            {
                                result.NumRecordsAffected += 1;
                            }
                            else
                            {
                                temp += "Failed to add SongAttributes record: SongID: " + songID + " AttributeID: " + songAttributes[i].AttributeID + "." + Environment.NewLine;
                            }
                        }
                        catch (Exception ex)
                        {
                            Classes.Logger.WriteToLog(ex);
                            temp += "Failed to add SongAttributes record." + Environment.NewLine +
                            "Please refer to the application log at: " + Environment.NewLine +
                            Common.logFile + ".";
                        }
                    }
                }
                // Any message in temp marks the whole update Failed, yet the inserts that
                // succeeded stay in place. Per-attribute failures do not call Rollback; only the
                // outer catch does.
                if (!String.IsNullOrEmpty(temp))
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = temp;
                }
            }
            catch (Exception ex)
            {
                // An exception that escapes the inner handlers rolls back the shared transaction
                // before it is logged.
                Rollback();
                Classes.Logger.WriteToLog(ex);
                result.Status = DBCommandStatus.Failed;
                result.Comments = "An error occurred and the Song Attributes coould not be added." + Environment.NewLine;
            }
			return result;
		}
		
		// if the call succeeds, result.Status will be Success
		// and the attribute will be in the 
		// result.Results collection
		public DB_Result AddSongAttributeToSong(int songID, SongAttribute songAttribute, bool showStatus)
		{
			DB_Result result = new DB_Result();

			try
			{
				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding Song Attribute: " + songAttribute.AttributeName + "...");
				}

				// Only the connection is assigned, so this insert is not enlisted in the shared
				// transaction field.
				SQLiteCommand sqlCommand = new SQLiteCommand();
				sqlCommand.Connection = dbConn;

                string sql = "";
				sql = "INSERT INTO SongAttributes (SongID, SongAttributeID) VALUES (@SONG_ID, @ATTRIBUTE_ID)";

				sqlCommand.CommandText = sql;

				sqlCommand.Parameters.AddWithValue("SONG_ID", songID);
				sqlCommand.Parameters.AddWithValue("ATTRIBUTE_ID", songAttribute.AttributeID);

				int records = sqlCommand.ExecuteNonQuery();
				if (records == 1)
				{
					result.Status = DBCommandStatus.Success;
					result.Comments = "The attribute was successfully added to the song.";
					result.NumRecordsAffected = 1;

					// The caller's own SongAttribute instance is added to Results, so the caller
					// gets the same object back.
					result.Results.Add(songAttribute);
				}
				else
				{
					result.Status = DBCommandStatus.Failed;
					result.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine +
						"Unable to add the Song Attribute.  No records were added.";
				}

			}
			catch (Exception ex)
			{
				// Unlike the delete path, this exception is not logged; its message goes into
				// Comments after the attribute name.
				result.Status = DBCommandStatus.Failed;
				result.Comments =
					"Failed to add Song Attribute " + songAttribute.AttributeName + "." + Environment.NewLine +
					ex.Message;
			}
			return result;
		}
		#endregion// end Song Attributes



		#region SongAttachmentType

        // this is used to get the bindable attachment types
		public DB_Result GetBindableAttachmentTypes()
		{
			// Results receives three objects in a fixed order: index 0 is the BindingSource over
			// the table, 1 is the DataTable and 2 is the adapter. Consumers can bind to the table
			// and later push edits back through the adapter.
			DB_Result result = new DB_Result();

			SQLiteDataAdapter adapter = null;
			SQLiteCommand dbCommand = null;
			DataTable dataTable = new DataTable();
			BindingSource bindingSource = new BindingSource();
			string sql = "";

			try
			{
				sql = "SELECT * FROM SongAttachmentType ORDER BY SongAttachmentTypeName";
				dbCommand = new SQLiteCommand(sql, dbConn);
				if (this.transaction != null)
				{
					dbCommand.Transaction = this.transaction;
				}

				adapter = new SQLiteDataAdapter(dbCommand);
				// Creating the command builder attaches it to the adapter, so the adapter can
				// generate INSERT, UPDATE and DELETE commands from this SELECT when Update is
				// called on it later. The builder variable itself is not used again.
				SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter);
				adapter.Fill(dataTable);

				bindingSource.DataSource = dataTable;

				result.Results.Add(bindingSource);
				result.Results.Add(dataTable);
                result.Results.Add(adapter);
				result.Status = DBCommandStatus.Success;
			}
			catch (Exception ex)
			{
				result.Status = DBCommandStatus.Failed;
				result.Comments = ex.Message;
			}
			return result;
		}

        // Get a liste of all SongAttachmentTypes
		public DB_Result GetAllSongAttachmentTypes(SQLiteConnection conn, SQLiteTransaction trans, string version)
		{
			// Lets a caller supply its own connection and transaction. A null conn falls back to
			// dbConn, or throws when dbConn is also null; a null trans falls back to the shared
			// transaction. The version string decides which columns are read.
			DB_Result result = new DB_Result();

			SQLiteDataReader dbReader = null;
			SQLiteCommand dbCommand = null;

			string sql = "";
			// Parsing uses the invariant culture, so "2.1" parses the same way on a machine whose
			// decimal separator is a comma. The parse runs before the try, so an unparseable or
			// null version throws to the caller instead of being reported in the result.
			double versionDouble = Double.Parse(version, System.Globalization.CultureInfo.InvariantCulture);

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
						throw new Exception("No db connection was provided.");
					}
				}

				if (trans == null)
				{
					trans = this.transaction;
				}

				if (!String.IsNullOrEmpty(version))
				{
					version = version.ToLower();
				}

				sql = "SELECT * from SongAttachmentType ORDER BY SongAttachmentTypeName";
				dbCommand = new SQLiteCommand(sql, conn);
				// trans can still be null after the fallback, and the query then runs outside any
				// transaction.
				dbCommand.Transaction = trans;

				dbReader = dbCommand.ExecuteReader();
				if (dbReader != null)
				{
					if (dbReader.HasRows)
					{
						result.Results = new SortablSearchableBindingList<object>();
						// fill the result with results... 
						while (dbReader.Read())
						{
							SongAttachmentType songAttachmentType = new SongAttachmentType();
							songAttachmentType.AttachmentTypeID = Utils.getInt32Value(dbReader["SongAttachmentTypeID"]);
							songAttachmentType.AttachmentTypeName = Utils.getStringValue(dbReader["SongAttachmentTypeName"]);
							// The description column is read only when the parsed version equals
							// exactly 2.1; for any other version AttachmentTypeDesc keeps its
							// default. For example, "2.0" skips it, while "2.10" parses to the
							// same double as "2.1" and reads it.
							if (versionDouble == 2.1)
							{
								songAttachmentType.AttachmentTypeDesc = Utils.getStringValue(dbReader["SongAttachmentTypeDesc"]);
							}
							songAttachmentType.AttachmentTypeImage = Utils.getStringValue(dbReader["SongAttachmentTypeImage"]);

							result.Results.Add(songAttachmentType);
						}
					}
					dbReader.Close();
				}
			}
			catch (Exception ex)
			{
				result.Status = DBCommandStatus.Failed;
				result.Comments = ex.Message;
			}
			finally
			{
				if (dbReader != null)
				{
					dbReader.Close();
				}
			}

			return result;
		}

		// get the song attachment type specified by the name.
		// if there is a result, Results will contain the matches.
		// Returns null if no name is given.
		public DB_Result GetSongAttachmentType(string name)
		{
			// Returns null rather than a DB_Result when name is null or empty, so callers must
			// check for null. Otherwise, each row whose name matches exactly is added to Results.
			DB_Result result = new DB_Result();

			SQLiteDataReader dbReader = null;

			if (String.IsNullOrEmpty(name))
			{
				return null;
			}

			try
			{
				string sql = "SELECT * FROM SongAttachmentType WHERE SongAttachmentTypeName = @NAME";

				SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
				dbCommand.Parameters.AddWithValue("NAME", name);
				if (this.transaction != null)
				{
					dbCommand.Transaction = this.transaction;
				}

				dbReader = dbCommand.ExecuteReader();
				if (dbReader != null && dbReader.HasRows)
				{
					while (dbReader.Read())
					{
						SongAttachmentType songAttachmentType = new SongAttachmentType();
						songAttachmentType.AttachmentTypeID = Utils.getInt32Value(dbReader["SongAttachmentTypeID"]);
						songAttachmentType.AttachmentTypeName = Utils.getStringValue(dbReader["SongAttachmentTypeName"]);
						songAttachmentType.AttachmentTypeDesc = Utils.getStringValue(dbReader["SongAttachmentTypeDesc"]);
						songAttachmentType.AttachmentTypeImage = Utils.getStringValue(dbReader["SongAttachmentTypeImage"]);

						result.Results.Add(songAttachmentType);
						// Status is not set on success; Comments is set only inside the loop, so a
						// non-empty message means at least one row matched.
						result.Comments = "Got the song attachment type.";
					}
				}
			}
			catch (Exception ex)
			{
				result.Status = DBCommandStatus.Failed;
				result.Comments = "Failed to get the song attachment type: " + name + "." +
					Environment.NewLine + ex.Message;
			}
			finally
			{
				if (dbReader != null)
				{
					dbReader.Close();
				}
			}

			return result;
		}


		public DB_Result AddSongAttachmentType(SongAttachmentType songAttachmentType, bool showStatus)
		{
			// Works as get-or-create keyed by AttachmentTypeName: an existing type is returned
			// as-is, and only an unknown name is inserted.
			DB_Result result = new DB_Result();

			try
			{
				DB_Result getResult = this.GetSongAttachmentType(songAttachmentType.AttachmentTypeName);
				// A positive ValidateResult on the lookup is taken to mean the type exists; its
				// rows are returned and nothing is inserted.
				if (DB_Result.ValidateResult(getResult) > 0)
				{
					result.Results = getResult.Results;
					result.Comments = "The Attachment Type already exists.";

					// the record already exists
					return result;
				}

				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding attachment type: " + songAttachmentType.AttachmentTypeName + "...");
				}

				// As with the song-attribute insert, only the connection is set, so this insert is
				// not enlisted in the shared transaction.
				SQLiteCommand sqlCommand = new SQLiteCommand();
				sqlCommand.Connection = dbConn;

				string sql = "INSERT INTO SongAttachmentType (SongAttachmentTypeName, SongAttachmentTypeDesc, SongAttachmentTypeImage)" +
					" VALUES (@ATTACHMENT_TYPE_NAME, @ATTACHMENT_TYPE_DESC, @ATTACHMENT_TYPE_IMAGE)";

				sqlCommand.CommandText = sql;

				sqlCommand.Parameters.AddWithValue("ATTACHMENT_TYPE_NAME", songAttachmentType.AttachmentTypeName);
				sqlCommand.Parameters.AddWithValue("ATTACHMENT_TYPE_DESC", songAttachmentType.AttachmentTypeDesc);
				sqlCommand.Parameters.AddWithValue("ATTACHMENT_TYPE_IMAGE", songAttachmentType.AttachmentTypeImage);

				int records = sqlCommand.ExecuteNonQuery();
				if (records == 1)
				{
					// The row is read back by name so the caller receives it with its generated
					// AttachmentTypeID, which the insert alone does not return.
					getResult = this.GetSongAttachmentType(songAttachmentType.AttachmentTypeName);
					if (DB_Result.ValidateResult(getResult) > 0)
					{
						result.Results = getResult.Results;
						result.Comments = "The Song Attachment Type was successfully created.";
					}
					else
					{
						result.Status = DBCommandStatus.Failed;
						result.Comments = "Could not locate the Attachment Type after it was added.";
					}
				}
			}
			catch (Exception ex)
			{
				// The full exception goes to the log, and Comments points the user to the log file
				// location.
				Logger.WriteToLog(ex);
				result.Status = DBCommandStatus.Failed;
				result.Comments = "Unable to add song attachment type: " + songAttachmentType.AttachmentTypeName + "." + Environment.NewLine +
					"More information may be available in the application log located at " + Environment.NewLine +
					Common.logFile + ".";
			}
			return result;
		}
		#endregion // Song Attachemnt Type


        //**************************************************
        // used to remove the attachments from a song
        //***************************************************
        public int RemoveAttachmentsFromSong(int songID)
        {
            // Deletes every attachment row for the song and returns how many were removed, 0 if
            // there were none. There is no try/catch here, so database errors reach the caller.
            string sql = "DELETE FROM SongAttachment WHERE SongAttachmentSongID = @SONG_ID";
            SQLiteCommand myDBCommand = new SQLiteCommand(dbConn);

            if (transaction != null)
            {
                myDBCommand.Transaction = transaction;
            }

            myDBCommand.CommandText = sql;
            myDBCommand.Parameters.AddWithValue("SONG_ID", songID);
            int rowsAffected = myDBCommand.ExecuteNonQuery();

            return rowsAffected;
        }
		#region AttachmentFormats

		public DB_Result GetAttachmentFormat(string abbrv, string name)
		{
			// Both the abbreviation and the name must match; if either argument is null or empty,
			// the method returns null rather than a result.
			DB_Result result = new DB_Result();

			SQLiteDataReader dbReader = null;

			if (String.IsNullOrEmpty(abbrv) || String.IsNullOrEmpty(name))
			{
				return null;
			}

			try
			{
				string sql = "SELECT * FROM SongAttachmentFormat WHERE SongAttachmentFormatName = @NAME AND SongAttachmentFormatAbbrv = @ABBRV";

				SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
				dbCommand.Parameters.AddWithValue("NAME", name);
				dbCommand.Parameters.AddWithValue("ABBRV", abbrv);
				if (this.transaction != null)
				{
					dbCommand.Transaction = this.transaction;
				}

				dbReader = dbCommand.ExecuteReader();
				if (dbReader != null && dbReader.HasRows)
				{
					while (dbReader.Read())
					{
						SongAttachmentFormat songAttachmentFormat = new SongAttachmentFormat();
						songAttachmentFormat.AttachmentFormatID = Utils.getInt32Value(dbReader["SongAttachmentFormatID"]);
						songAttachmentFormat.AttachmentFormatImage = Utils.getStringValue(dbReader["SongAttachmentFormatImage"]);
						songAttachmentFormat.AttachmentFormatAbbrv = Utils.getStringValue(dbReader["SongAttachmentFormatAbbrv"]);
						songAttachmentFormat.AttachmentFormatName = Utils.getStringValue(dbReader["SongAttachmentFormatName"]);

						result.Results.Add(songAttachmentFormat);
						result.Comments = "Got the song attachment format.";
					}
				}
			}
			catch (Exception ex)
			{
				result.Status = DBCommandStatus.Failed;
				result.Comments = "Failed to get the song attachment format: " + name + " and " + abbrv + "." +
					Environment.NewLine + ex.Message;
			}
			finally
			{
				if (dbReader != null)
				{
					dbReader.Close();
				}
			}

			return result;
		}

		// just adds a new attachment format record

		public DB_Result AddSongAttachmentFormat(SongAttachmentFormat songAttachmentFormat, bool showStatus)
		{
			DB_Result result = new DB_Result();
			try
			{
				// Get-or-create keyed by the pair of abbreviation and name. This lookup runs
				// before the transaction below is started.
				DB_Result getResult = this.GetAttachmentFormat(songAttachmentFormat.AttachmentFormatAbbrv, songAttachmentFormat.AttachmentFormatName);
				if (getResult != null && getResult.HasResults)
				{
					// Only the first match is returned. If that entry is not a
					// SongAttachmentFormat, the method returns null instead of a DB_Result.
					SongAttachmentFormat cachedFormat = getResult.Results[0] as SongAttachmentFormat;
					if (cachedFormat != null)
					{
						result.Status = DBCommandStatus.Success;
						result.Results.Add(cachedFormat);
						result.Comments = "The attachment format already exists.";
						return result;
					}
					else
					{
						return null;
					}
				}

				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding attachment format: " + songAttachmentFormat.AttachmentFormatName + "...");
				}

				SQLiteCommand sqlCommand = new SQLiteCommand();
				sqlCommand.Connection = dbConn;

				string sql = "INSERT INTO [SongAttachmentFormat] (SongAttachmentFormatName, SongAttachmentFormatAbbrv, SongAttachmentFormatImage)" +
					" VALUES (@FORMAT_NAME, @FORMAT_ABBRV, @FORMAT_IMAGE)";

				sqlCommand.CommandText = sql;

				sqlCommand.Parameters.AddWithValue("FORMAT_NAME", songAttachmentFormat.AttachmentFormatName);
				sqlCommand.Parameters.AddWithValue("FORMAT_ABBRV", songAttachmentFormat.AttachmentFormatAbbrv);
				sqlCommand.Parameters.AddWithValue("FORMAT_IMAGE", songAttachmentFormat.AttachmentFormatImage);

				// The shared transaction is started only after the parameters are set. The insert
				// and the read-back run inside it, and each outcome branch below, as well as the
				// catch, ends with Commit or Rollback.
				this.StartTransaction();
				if (transaction != null)
				{
					sqlCommand.Transaction = transaction;
				}

				int records = sqlCommand.ExecuteNonQuery();
				if (records == 1)
				{
					// GetAttachmentFormat enlists in this.transaction, so it can see the
					// uncommitted row; the commit happens only once that read-back succeeds.
					getResult = this.GetAttachmentFormat(songAttachmentFormat.AttachmentFormatAbbrv, songAttachmentFormat.AttachmentFormatName);
					if (DB_Result.ValidateResult(getResult) > 0)
					{
						result.Comments = "The attachment format was created.";
						result.Status = DBCommandStatus.Success;
						result.Results = getResult.Results;
						this.Commit();
					}
					else
					{
						result.Status = DBCommandStatus.Failed;
						result.Comments = "Could not locate the attachment format after it was inserted.";
						this.Rollback();
					}
				}
				else
				{
					result.Status = DBCommandStatus.Failed;
					result.Comments = "Unable to save the attachment format. No records were affected.";
					this.Rollback();
				}
			}
			catch (Exception ex)
			{
				result.Status = DBCommandStatus.Failed;
				// Comments carries the stack trace as well as the message, and the transaction is
				// rolled back.
				result.Comments = "Unable to save song format.\n\n" + ex.Message + "\n\n" + ex.StackTrace;
				this.Rollback();
			}

			return result;
		}
		#endregion // attachment format

        public int AddSongAttachment(SongAttachment songAttachment, bool showStatus)
        {
            // Returns the new SongAttachmentID, or -1 in any of these cases: the insert does not
            // affect exactly one row, the ID query returns null, or an exception occurs. Errors
            // are shown to the user in a message box rather than returned.
            int songAttachmentID = -1;
            try
            {
                if (showStatus)
                {
                    SplashScreen.UdpateStatusText("Adding song attachment: " + songAttachment.AttachmentName + "...");
                }
                SQLiteCommand sqlCommand = new SQLiteCommand();
                sqlCommand.Connection = dbConn;
                string sql = "INSERT INTO [SongAttachment] (SongAttachmentSongID, SongAttachmentName, " +
                    "SongAttachmentFileName, SongAttachmentTypeID, SongAttachmentFormatID, SongAttachmentDefault, SongAttachmentStartVolume, SongAttachmentMuted) VALUES " +
                    "(@ATTACHMENT_SONG_ID, @ATTACHMENT_NAME, @ATTACHMENT_FILE_NAME, @ATTACHMENT_TYPE_ID, @ATTACHMENT_FORMAT_ID, @ATTACHMENT_DEFAULT, @START_VOLUME, @MUTED)";

                sqlCommand.CommandText = sql;

                sqlCommand.Parameters.AddWithValue("ATTACHMENT_SONG_ID", songAttachment.SongID);
                sqlCommand.Parameters.AddWithValue("ATTACHMENT_NAME", songAttachment.AttachmentName);
                sqlCommand.Parameters.AddWithValue("ATTACHMENT_FILE_NAME", songAttachment.FileName);
                sqlCommand.Parameters.AddWithValue("ATTACHMENT_TYPE_ID", songAttachment.AttachmentTypeID);
                sqlCommand.Parameters.AddWithValue("ATTACHMENT_FORMAT_ID", songAttachment.AttachmentFormatID);
                sqlCommand.Parameters.AddWithValue("ATTACHMENT_DEFAULT", songAttachment.DefaultAttachment);
                sqlCommand.Parameters.AddWithValue("START_VOLUME", songAttachment.StartVolume);
                sqlCommand.Parameters.AddWithValue("MUTED", songAttachment.Muted);

                // Starts the shared transaction just before the insert, so the insert and the ID
                // query both run inside it.
                this.StartTransaction();

                if (transaction != null)
                {
                    sqlCommand.Transaction = transaction;
                }

                int records = sqlCommand.ExecuteNonQuery();
                if (records == 1)
                {
                    // The new ID is taken to be the largest SongAttachmentID in the table. The
                    // query reuses the same command, so it runs in the same transaction before
                    // Commit.
                    sql = "SELECT MAX(SongAttachmentID) FROM SongAttachment";
                    sqlCommand.CommandText = sql;
                    object scalarResult = sqlCommand.ExecuteScalar();
                    if (scalarResult != null)
                    {
                        songAttachmentID = Convert.ToInt32(scalarResult);
                        Commit();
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
                MessageBox.Show("Unable to save song attachment.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
            }
            return songAttachmentID;
        }

        // if there is a problem this function returns -1, otherwise it returns the songAttachmentID
        private int AddAttachmentToSong(SongAttachment attachment, int songID)
        {
            // Unlike AddSongAttachment, this method neither starts nor commits a transaction; it
            // joins the shared one if it is open. The songID argument is stored instead of
            // attachment.SongID. A null attachment returns -1 without touching the database.
            int retResult = -1;
            int songAttachmentID = -1;
            if (attachment != null)
            {
                try
                {
                    string sql = "INSERT INTO [SongAttachment] (SongAttachmentSongID, SongAttachmentName, " +
                        "SongAttachmentFileName, SongAttachmentTypeID, SongAttachmentFormatID, SongAttachmentDefault, SongAttachmentStartVolume, SongAttachmentMuted) VALUES " +
                        "(@SongID, @AttachmentName, @FileName, @TypeID, @FormatID, @DefaultAttachment, @StartVolume, @Muted)";

                    // dbCommand here is the class-level field, not a local variable. It is created
                    // on first use against dbConn and reused on later calls.
                    if (dbCommand == null)
                    {
                        dbCommand = new SQLiteCommand(dbConn);
                    }
                    if (this.transaction != null)
                    {
                        dbCommand.Transaction = transaction;
                    }

                    dbCommand.CommandText = sql;
                    // Clearing is needed because the reused field command still holds the
                    // parameters from its previous use.
                    dbCommand.Parameters.Clear();
                    dbCommand.Parameters.AddWithValue("@SongID", songID);
                    dbCommand.Parameters.AddWithValue("@AttachmentName", attachment.AttachmentName);
                    dbCommand.Parameters.AddWithValue("@FileName", attachment.FileName);
                    dbCommand.Parameters.AddWithValue("@TypeID", attachment.AttachmentTypeID);
                    dbCommand.Parameters.AddWithValue("@FormatID", attachment.AttachmentFormatID);
                    dbCommand.Parameters.AddWithValue("@DefaultAttachment", attachment.DefaultAttachment);
                    dbCommand.Parameters.AddWithValue("@StartVolume", attachment.StartVolume);
                    dbCommand.Parameters.AddWithValue("@Muted", attachment.Muted);

                    // retResult holds only the affected row count; the method returns
                    // songAttachmentID, which stays -1 unless the MAX query yields a value.
                    retResult = dbCommand.ExecuteNonQuery();
                    if (retResult == 1)
                    {
                        sql = "SELECT MAX(SongAttachmentID) FROM [SongAttachment]";
                        dbCommand.CommandText = sql;
                        // The MAX query takes no parameters, so the insert's parameters are
                        // removed before it runs.
                        dbCommand.Parameters.Clear();
                        object result = dbCommand.ExecuteScalar();
                        if (result != null)
                        {
                            songAttachmentID = Convert.ToInt32(result);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions are shown in a message box and the method returns -1; nothing is
                    // rolled back here.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }

            return songAttachmentID;
        }

		// this will remove a single attachment from the associated song
		public int RemoveSongAttachmentFromSong(int songAttachmentID)
		{
			int retResult = 0;

			// Deletes the single attachment whose ID is given and returns the number of rows
			// removed, 0 if no such attachment exists. There is no catch, so errors reach the
			// caller.
			string sql = "DELETE FROM SongAttachment WHERE SongAttachmentID = @ATTACHMENT_ID";

			// The shared transaction field is passed directly, so the delete joins it when one is
			// open.
			SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn, transaction);
            dbCommand.Parameters.AddWithValue("ATTACHMENT_ID", songAttachmentID);

			retResult = dbCommand.ExecuteNonQuery();

			return retResult;
		}
    }
}
