/*
 * Reads and writes song attributes, attachment types and attachment formats in the SQLite database
 * for the SQLiteData class. Most methods build an SQLiteCommand on the shared dbConn and enlist it
 * in the shared transaction when one is open. They report back through a DB_Result carrying
 * Status, Comments, NumRecordsAffected and Results, catching exceptions rather than passing them
 * on. Lookups by name, GetSongAttachmentType and GetAttachmentFormat, act as existence checks
 * ahead of inserts, so adding a type or format that is already stored hands back the stored row.
 * UpdateSongAttributes rebuilds a song's attribute links by calling DeleteSongAttributesForSong
 * and then inserting one link row per attribute.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Data;
using System.Data.SQLite;

using Common = alraFen.liveChord.liveLib.Classes.Common;
using Logger = alraFen.liveChord.liveLib.Classes.Logger;
using SongAttachment = alraFen.liveChord.liveLib.Classes.SongAttachment;
using SongAttachmentFormat = alraFen.liveChord.liveLib.Classes.SongAttachmentFormat;
using SongAttachmentType = alraFen.liveChord.liveLib.Classes.SongAttachmentType;
using SortablSearchableBindingList = alraFen.liveChord.liveLib.Classes.SortablSearchableBindingList<object>;
using SplashScreen = alraFen.liveChord.liveLib.Classes.SplashScreen;
using Utils = alraFen.liveChord.liveLib.Classes.Utils;

namespace alraFen.liveChord.liveLib.Data
{
	public partial class SQLiteData
	{
		/// <summary>
		/// Empties the SongAttribute table and, only when a follow-up count proves it is empty,
		/// calls AddDefaultSongAttributes and returns that call's result as its own. If any rows
		/// survive the delete, the defaults are not added and a Failed result explains why.
		/// </summary>
		public DB_Result RestoreDefaultSongAttributes()
		{
			DB_Result result = new DB_Result();
			try
			{
				string sql = "DELETE FROM SongAttribute";

				SQLiteCommand cmd = new SQLiteCommand(sql, this.dbConn);

				// Enlisting in the open transaction lets a caller group this reset with other
				// work; with no transaction the delete runs on its own.
				if (this.transaction != null)
				{
					cmd.Transaction = this.transaction;
				}

				cmd.ExecuteNonQuery();

				// Reuses the same command, and so the same connection and transaction, so the
				// count sees the delete that was just made.
				cmd.CommandText = "SELECT COUNT(*) FROM SongAttribute";
				int count = Utils.getInt32Value(cmd.ExecuteScalar(), 0);
				if (count == 0)
				{
					result = this.AddDefaultSongAttributes();
				}
				else
				{
					result.Status = Classes.DBCommandStatus.Failed;
					result.Comments = "Failed to restore the default Song Attributes." + System.Environment.NewLine + "Not all old Song Attributes were deleted.";
				}
			}
			catch (Exception exc)
			{
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = "Failed to delete the Song Attributes." + System.Environment.NewLine + exc.Message;
			}

			return result;
		}

		/// <summary>
		/// Joins the SongAttributes link table to SongAttribute to list the attributes attached to
		/// one song. Each row becomes a Classes.SongAttribute with ID, name and comments filled in.
		/// </summary>
		public DB_Result GetSongAttibutesForSong(int songID)
		{
			DB_Result result = new DB_Result();
			SQLiteDataReader dr = null;
			SQLiteCommand cmd = null;
			string sql = "";

			try
			{
				sql = "SELECT sas.SongID, sa.SongAttributeID, sa.SongAttributeName, sa.SongAttributeComments " +
						 "FROM SongAttributes AS sas " +
						 "JOIN SongAttribute sa ON sas.SongAttributeID = sa.SongAttributeID " + 
						 "WHERE sas.SongID = @SONG_ID";
				cmd = new SQLiteCommand(sql, this.dbConn);

				cmd.Parameters.AddWithValue("SONG_ID", songID);

				if (this.transaction != null)
				{
					cmd.Transaction = this.transaction;
				}

				dr = cmd.ExecuteReader();
				if (dr != null)
				{
					// Results is swapped for a new sortable list only when rows exist; for a song
					// with no attributes, Results is left as the DB_Result constructor set it and
					// Status is not changed.
					if (dr.HasRows)
					{
						result.Results = new SortablSearchableBindingList();
						while (dr.Read())
						{
							Classes.SongAttribute songAttribute = new Classes.SongAttribute();

							songAttribute.AttributeID = Utils.getInt32Value(dr["SongAttributeID"]);
							songAttribute.AttributeName = Utils.getStringValue(dr["SongAttributeName"]);
							songAttribute.AttributeComments = Utils.getStringValue(dr["SongAttributeComments"]);
							result.Results.Add(songAttribute);
						}
					}
					dr.Close();
				}
			}
			catch (Exception dbExc)
			{
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = dbExc.Message;
			}
			finally
			{
				// The finally block closes the reader on the exception path too, so the connection
				// is not left with an open reader.
				if (dr != null)
				{
					dr.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Removes every link between the song and its attributes, leaving the SongAttribute rows
		/// themselves untouched. Deleting zero rows still counts as Success, with
		/// NumRecordsAffected set to 0.
		/// </summary>
		public DB_Result DeleteSongAttributesForSong(int songID)
		{
			DB_Result result = new DB_Result();
			string sql = "";
			try
			{
				sql = "DELETE FROM SongAttributes WHERE SongID = @SONG_ID";

				// This constructor takes this.transaction directly, so the delete joins whatever
				// transaction the caller has open.
				SQLiteCommand cmd = new SQLiteCommand(sql, this.dbConn, this.transaction);

				cmd.Parameters.AddWithValue("SONG_ID", songID);

				// Execute the DML
				int numRecordsAffected = cmd.ExecuteNonQuery();

				// Update the result object
				result.NumRecordsAffected = numRecordsAffected;
				result.Status = Classes.DBCommandStatus.Success;
				result.Comments = "The song attributes have been removed.";
			}
			catch (Exception e)
			{
				// The exception goes to the log, while Comments carries only a generic message
				// without the exception text.
				Logger.WriteToLog(e);
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = "Failed to delete the song attributes." +
										System.Environment.NewLine;
			}

			return result;
		}

		/// <summary>
		/// Replaces a song's attribute links: existing links are deleted first, then one link row
		/// is inserted per item in songAttributes. A null or empty list therefore leaves the song
		/// with no attributes. For example, with three attributes where the second insert throws,
		/// NumRecordsAffected ends at 2, Status is Failed and Comments holds one error entry.
		/// </summary>
		public DB_Result UpdateSongAttributes(int songID, List<Classes.SongAttribute> songAttributes)
		{
			DB_Result result = new DB_Result();
			string sql = "";
			SQLiteCommand cmd;
			string errorString = "";
			try
			{
				DB_Result delResult = this.DeleteSongAttributesForSong(songID);
				// If the delete fails, no inserts are tried, so the old links are not mixed with
				// new ones.
				if (delResult != null && delResult.Status == Classes.DBCommandStatus.Failed)
				{
					result.Status = Classes.DBCommandStatus.Failed;
					result.Comments = delResult.Comments;
					return result;
				}

				if (songAttributes != null && songAttributes.Count > 0)
				{
					for (int counter = 0; counter < songAttributes.Count; counter++)
					{
						// Each insert has its own try, so one bad attribute does not stop the
						// rest. Failures are collected in errorString and reported in the result.
						try
						{
							sql = "INSERT INTO SongAttributes (SongID, SongAttributeID) " +
								  "Values (@SONG_ID, @ATTRIBUTE_ID)";

							cmd = new SQLiteCommand(sql, this.dbConn, this.transaction);
							cmd.Parameters.AddWithValue("SONG_ID", songID);
							cmd.Parameters.AddWithValue("ATTRIBUTE_ID", songAttributes[counter].AttributeID);

							int numRecordsAffected = cmd.ExecuteNonQuery();

							// Only an insert reporting exactly one row counts towards
							// NumRecordsAffected; any other count adds a line naming the song and
							// attribute IDs to errorString.
							if (numRecordsAffected == 1)
							{
								result.NumRecordsAffected += 1;
							}
							else
							{
								errorString += "Failed to add SongAttributes record: " +
												"SongID: " + songID +
												" AttributeID: " + songAttributes[counter].AttributeID + "." + System.Environment.NewLine;
							}
						}
						catch (Exception exc)
						{
							Logger.WriteToLog(exc);
							errorString += "Failed to add SongAttributes record." + System.Environment.NewLine +
												"Please refer to the application log at: " + System.Environment.NewLine +
												Common.logFile + ".";
						}
					}

					// A single failed insert marks the whole call Failed, even though the links
					// that did go in stay in place.
					if (errorString.Length > 0)
					{
						result.Status = Classes.DBCommandStatus.Failed;
						result.Comments = errorString;
					}
				}
			}
			catch (Exception exc)
			{
				// Rollback undoes the shared transaction, so work done before this call in the
				// same transaction is undone as well.
				this.Rollback();
				Logger.WriteToLog(exc);
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = "An error occurred and the Song Attributes coould not be added." + System.Environment.NewLine;
			}

			return result;
		}

		/// <summary>
		/// Inserts one SongAttributes link row for the given song and attribute. On success the
		/// passed songAttribute object is placed in Results so the caller can use it without
		/// re-reading.
		/// </summary>
		public DB_Result AddSongAttributeToSong(int songID, Classes.SongAttribute songAttribute, bool showStatus)
		{
			DB_Result result = new DB_Result();
			try
			{
				// showStatus lets bulk loads report progress on the splash screen; the text names
				// the attribute being added.
				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding Song Attribute: " + songAttribute.AttributeName + "...");
				}

				SQLiteCommand cmd = new SQLiteCommand();
				cmd.Connection = this.dbConn;
				string sql = "INSERT INTO SongAttributes (SongID, SongAttributeID) " +
								 "VALUES (@SONG_ID, @ATTRIBUTE_ID)";
				cmd.CommandText = sql;
				cmd.Parameters.AddWithValue("SONG_ID", songID);
				cmd.Parameters.AddWithValue("ATTRIBUTE_ID", songAttribute.AttributeID);

				if (this.transaction != null)
				{
					cmd.Transaction = this.transaction;
				}

				int numRecordsAffected = cmd.ExecuteNonQuery();
				// An insert reporting anything other than one row is treated as a failure.
				if (numRecordsAffected == 1)
				{
					result.Status = Classes.DBCommandStatus.Success;
					result.Comments = "The attribute was successfully added to the song.";
					result.NumRecordsAffected = 1;
					result.Results.Add(songAttribute);
				}
				else
				{
					result.Status = Classes.DBCommandStatus.Failed;
					result.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + Environment.NewLine +
										  "Unable to add the Song Attribute.  No records were added.";
				}
			}
			catch (Exception e)
			{
				// This failure path puts the exception message in Comments and does not write to
				// the log.
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = "Failed to add Song Attribute " + songAttribute.AttributeName + "." + Environment.NewLine +
										e.Message;
			}

			return result;
		}

		/// <summary>
		/// Gets the song attachment types, to be used in form binding.
		/// </summary>
		/// <returns></returns>
		public DB_Result GetBindableAttachmentTypes()
		{
			// Results is filled in a fixed order: index 0 is the BindingSource for controls, index
			// 1 the DataTable behind it, and index 2 the data adapter. Callers pick items out by
			// these positions.
			DB_Result result = new DB_Result();
			SQLiteDataAdapter da = null;
			SQLiteCommand cmd = null;
			DataTable dataTable = new DataTable();
			BindingSource bindableSource = new BindingSource();
			string sql = "";

			try
			{
				sql = "SELECT * FROM SongAttachmentType ORDER BY SongAttachmentTypeName";
				cmd = new SQLiteCommand(sql, this.dbConn);
				if (this.transaction != null)
				{
					cmd.Transaction = this.transaction;
				}

				// The adapter is returned so a caller can push edits made through the bound
				// controls back with Update; ResetFailedCommand is attached to its RowUpdated
				// event.
				da = new SQLiteDataAdapter(cmd);
				da.RowUpdated += ResetFailedCommand;
				// The command builder derives INSERT, UPDATE and DELETE commands for the adapter
				// from its SELECT statement; it needs no variable because it attaches itself to
				// the adapter.
				SQLiteCommandBuilder cmdBuilder = new SQLiteCommandBuilder(da);
				da.Fill(dataTable);

				bindableSource.DataSource = dataTable;
				result.Results.Add(bindableSource);
				result.Results.Add(dataTable);
				result.Results.Add(da);
				result.Status = Classes.DBCommandStatus.Success;
			}
			catch (Exception exc)
			{
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = exc.Message;
			}

			return result;
		}

		/// <summary>
		/// Loads every attachment type, ordered by name, on the given connection and transaction,
		/// falling back to the instance's own connection and transaction when they are null.
		/// </summary>
		public DB_Result GetAllSongAttachmentTypes(SQLiteConnection conn, SQLiteTransaction trans, string version)
		{
			DB_Result result = new DB_Result();
			SQLiteDataReader dr = null;
			SQLiteCommand cmd = null;
			string sql = "";

			// Parsing happens before the try, so a null or non-numeric version throws out of the
			// method instead of producing a Failed result. The invariant culture makes "2.1" read
			// the same whatever the machine's locale.
			double dVersion = double.Parse(version, System.Globalization.CultureInfo.InvariantCulture);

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
						// Thrown inside the try, so the caller sees a Failed result whose Comments
						// is this message.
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

				cmd = new SQLiteCommand(sql, conn);
				cmd.Transaction = trans;
				dr = cmd.ExecuteReader();

				if (dr != null)
				{
					if (dr.HasRows)
					{
						result.Results = new SortablSearchableBindingList();
						while (dr.Read())
						{
							SongAttachmentType songAttachmentType = new SongAttachmentType();
							songAttachmentType.AttachmentTypeID = Utils.getInt32Value(dr["SongAttachmentTypeID"]);
							songAttachmentType.AttachmentTypeName = Utils.getStringValue(dr["SongAttachmentTypeName"]);
							// The description column is read only when the version equals 2.1; for
							// any other version, such as "2.0", AttachmentTypeDesc stays unset and
							// the column is never touched.
							if (dVersion == 2.1)
							{
								songAttachmentType.AttachmentTypeDesc = Utils.getStringValue(dr["SongAttachmentTypeDesc"]);
							}
							songAttachmentType.AttachmentTypeImage = Utils.getStringValue(dr["SongAttachmentTypeImage"]);
							result.Results.Add(songAttachmentType);
						}
					}

					dr.Close();
				}
			}
			catch (Exception e)
			{
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = e.Message;
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Looks up attachment types by exact name. It returns null, not a DB_Result, when name is
		/// null or empty, so callers must check for null before using the result.
		/// </summary>
		public DB_Result GetSongAttachmentType(string name)
		{
			DB_Result result = new DB_Result();
			SQLiteDataReader dr = null;

			if (String.IsNullOrEmpty(name))
			{
				// We cannot get the type without the name!
				return null;
			}

			try
			{
				string sql = "SELECT * FROM SongAttachmentType " +
							 "WHERE SongAttachmentTypeName = @NAME";
				SQLiteCommand cmd = new SQLiteCommand(sql, this.dbConn);
				cmd.Parameters.AddWithValue("NAME", name);

				if (this.transaction != null)
				{
					cmd.Transaction = this.transaction;
				}

				dr = cmd.ExecuteReader();

				// Every matching row is added to Results; when nothing matches, Results is left as
				// constructed and Comments stays empty.
				if (dr != null &&
					 dr.HasRows)
				{
					while (dr.Read())
					{
						SongAttachmentType songAttachmentType = new SongAttachmentType();
						songAttachmentType.AttachmentTypeID = Utils.getInt32Value(dr["SongAttachmentTypeID"]);
						songAttachmentType.AttachmentTypeName = Utils.getStringValue(dr["SongAttachmentTypeName"]);
						songAttachmentType.AttachmentTypeDesc = Utils.getStringValue(dr["SongAttachmentTypeDesc"]);
						songAttachmentType.AttachmentTypeImage = Utils.getStringValue(dr["SongAttachmentTypeImage"]);
						result.Results.Add(songAttachmentType);
						result.Comments = "Got the song attachment type.";
					}
				}
			}
			catch (Exception exc)
			{
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = "Failed to get the song attachment type: " + name + "." +
					System.Environment.NewLine + exc.Message;
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the song attachment types.
		/// </summary>
		public List<SongAttachmentType> SongAttachmentTypes
		{
			// Reads all attachment types, description included, on dbConn without enlisting in the
			// open transaction. Unlike the DB_Result methods, any exception reaches the caller.
			get
			{
				List<SongAttachmentType> songAttachmentTypes = new List<SongAttachmentType>();
				try
				{
					string sql = "SELECT * from SongAttachmentType";
					SQLiteCommand cmd = new SQLiteCommand(sql, this.dbConn);
					SQLiteDataReader dr = cmd.ExecuteReader();

					if (dr != null)
					{
						if (dr.HasRows)
						{
							while (dr.Read())
							{
								SongAttachmentType songAttachmentType = new SongAttachmentType();
								songAttachmentType.AttachmentTypeID = Utils.getInt32Value(dr["SongAttachmentTypeID"]);
								songAttachmentType.AttachmentTypeName = Utils.getStringValue(dr["SongAttachmentTypeName"]);
								songAttachmentType.AttachmentTypeDesc = Utils.getStringValue(dr["SongAttachmentTypeDesc"]);
								songAttachmentType.AttachmentTypeImage = Utils.getStringValue(dr["SongAttachmentTypeImage"]);
								songAttachmentTypes.Add(songAttachmentType);
							}
						}

						dr.Close();
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}

				return songAttachmentTypes;
			}
		}

		/// <summary>
		/// Adds a song attachment type to the database.
		/// </summary>
		/// <param name="songAttachmentType">The song attachment type to add.</param>
		/// <param name="showStatus">Whether or not to show status output.</param>
		/// <returns>A DB_Result object.</returns>
		public DB_Result AddSongAttachmentType(SongAttachmentType songAttachmentType, bool showStatus)
		{
			// Checks by name before inserting, so calling this twice with the same name stores one
			// row and returns it both times.
			DB_Result result = new DB_Result();
			try
			{
				DB_Result attachTypeResult = this.GetSongAttachmentType(songAttachmentType.AttachmentTypeName);
				// When the type already exists, its stored row is returned in Results with a
				// comment and the Status is not set to Failed, so callers can treat it like a
				// success.
				if (DB_Result.ValidateResult(attachTypeResult) > 0)
				{
					// We have an Attachment Type that already matches this name.
					result.Results = attachTypeResult.Results;
					result.Comments = "The Attachment Type already exists.";
					return result;
				}

				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding attachment type: " + songAttachmentType.AttachmentTypeName + "...");
				}

				SQLiteCommand cmd = new SQLiteCommand();
				cmd.Connection = this.dbConn;
				string sql = "INSERT INTO SongAttachmentType (SongAttachmentTypeName, SongAttachmentTypeDesc, SongAttachmentTypeImage) " +
								 "VALUES (@ATTACHMENT_TYPE_NAME, @ATTACHMENT_TYPE_DESC, @ATTACHMENT_TYPE_IMAGE)";
				cmd.CommandText = sql;
				cmd.Parameters.AddWithValue("ATTACHMENT_TYPE_NAME", songAttachmentType.AttachmentTypeName);
				cmd.Parameters.AddWithValue("ATTACHMENT_TYPE_DESC", songAttachmentType.AttachmentTypeDesc);
				cmd.Parameters.AddWithValue("ATTACHMENT_TYPE_IMAGE", songAttachmentType.AttachmentTypeImage);

				if (this.transaction != null)
				{
					cmd.Transaction = this.transaction;
				}

				int numRecordsAffected = cmd.ExecuteNonQuery();
				if (numRecordsAffected == 1)
				{
					// The new row's generated ID is not returned by the insert, so the type is
					// read back by name to return the stored copy with its ID.
					attachTypeResult = this.GetSongAttachmentType(songAttachmentType.AttachmentTypeName);
					if (DB_Result.ValidateResult(attachTypeResult) > 0)
					{
						// We have an Attachment Type that already matches this name.
						result.Results = attachTypeResult.Results;
						result.Comments = "The Song Attachment Type was successfully created.";
					}
					else
					{
						result.Status = Classes.DBCommandStatus.Failed;
						result.Comments = "Could not locate the Attachment Type after it was added.";
					}
				}
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex);
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = "Unable to add song attachment type: " + songAttachmentType.AttachmentTypeName + "." +
					Environment.NewLine +
					"More information may be available in the application log located at " + Environment.NewLine +
					Common.logFile + ".";
			}

			return result;
		}

		/// <summary>
		/// Loads every attachment format on the given connection and transaction, falling back to
		/// the instance's own connection and transaction when they are null. Unlike
		/// GetAllSongAttachmentTypes, the version argument does not change which columns are read.
		/// </summary>
		public DB_Result GetAllSongAttachmentFormats(SQLiteConnection conn, SQLiteTransaction trans, string version)
		{
			DB_Result result = new DB_Result();
			SQLiteDataReader dr = null;
			SQLiteCommand cmd = null;
			string sql = "";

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

				sql = "SELECT * FROM SongAttachmentFormat";

				cmd = new SQLiteCommand(sql, conn);
				cmd.Transaction = trans;
				dr = cmd.ExecuteReader();

				if (dr != null)
				{
					if (dr.HasRows)
					{
						result.Results = new SortablSearchableBindingList();
						while (dr.Read())
						{
							SongAttachmentFormat songAttachmentFormat = new SongAttachmentFormat();
							songAttachmentFormat.AttachmentFormatID = Utils.getInt32Value(dr["SongAttachmentFormatID"]);
							songAttachmentFormat.AttachmentFormatName = Utils.getStringValue(dr["SongAttachmentFormatName"]);
							songAttachmentFormat.AttachmentFormatAbbrv = Utils.getStringValue(dr["SongAttachmentFormatAbbrv"]);
							songAttachmentFormat.AttachmentFormatImage = Utils.getStringValue(dr["SongAttachmentFormatImage"]);
							result.Results.Add(songAttachmentFormat);
						}
					}

					dr.Close();
				}
			}
			catch (Exception e)
			{
				result.Status = Classes.DBCommandStatus.Failed;
				result.Comments = e.Message;
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Gets a collection of song attachment formats.
		/// </summary>
		public List<SongAttachmentFormat> SongAttachmentFormats
		{
			get
			{
				// A fixed list built in memory on every read; it does not query the database, so
				// changes to the returned list are lost. Audio and video entries pass a fourth
				// constructor argument of true, and document and image entries mostly leave it
				// out.
				List<SongAttachmentFormat> formats = new List<SongAttachmentFormat>();
				formats.Add(new SongAttachmentFormat("MPEG 3", "MP3", 1, true));
				formats.Add(new SongAttachmentFormat("Waveform Audio File Format", "WAV", 2, true));
				formats.Add(new SongAttachmentFormat("Portable Document Format", "PDF", 3, false));
				formats.Add(new SongAttachmentFormat("Audio Interchange File Format", "AIFF", 4, true));
				formats.Add(new SongAttachmentFormat("Au File Format", "AU", 5, true));
				formats.Add(new SongAttachmentFormat("Microsoft Word Document", "DOC", 5));
				formats.Add(new SongAttachmentFormat("Microsoft Word Document X", "DOCX", 6));
				formats.Add(new SongAttachmentFormat("Rich Text Format", "RTF", 7));
				formats.Add(new SongAttachmentFormat("Text Document", "TXT", 8));
				formats.Add(new SongAttachmentFormat("Audio Video Interleave File", "AVI", 9, true));
				formats.Add(new SongAttachmentFormat("H.264 Encoded Video File", "H264", 10, true));
				formats.Add(new SongAttachmentFormat("Apple QuickTime Movie", "MOV", 11, true));
				formats.Add(new SongAttachmentFormat("MPEG-4 Video File", "MP4", 12, true));
				formats.Add(new SongAttachmentFormat("MPEG Movie File", "MPEG", 13, true));
				formats.Add(new SongAttachmentFormat("MPEG Movie", "MPG", 14, true));
				formats.Add(new SongAttachmentFormat("Portable Network Graphics", "PNG", 15));
				formats.Add(new SongAttachmentFormat("Joint Photographic Experts Group", "JPG", 16));
				formats.Add(new SongAttachmentFormat("Joint Photographic Experts Group", "JPEG", 17));
				formats.Add(new SongAttachmentFormat("Graphics Interchange Format", "GIF", 18));
				formats.Add(new SongAttachmentFormat("Tagged Image File", "TIF", 19));
				formats.Add(new SongAttachmentFormat("Tagged Image File", "TIFF", 20));
				formats.Add(new SongAttachmentFormat("Windows Bitmap", "BMP", 21));

				return formats;
			}
		}

		/// <summary>
		/// Removes the attachments from the song (given songID).
		/// </summary>
		/// <param name="songID">Song ID.</param>
		/// <returns>Returns the number of records deleted.</returns>
		public int RemoveAttachmentsFromSong(int songID)
		{
			// Removes every attachment row for the song and returns the count from
			// ExecuteNonQuery. There is no catch, so exceptions go to the caller.
			string sql = "DELETE FROM SongAttachment WHERE SongAttachmentSongID = " + songID;
			SQLiteCommand cmd = new SQLiteCommand(this.dbConn);

			if (this.transaction != null)
			{
				cmd.Transaction = this.transaction;
			}

			cmd.CommandText = sql;
			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Finds formats that match both name and abbreviation. For example, "Joint Photographic
		/// Experts Group" with "JPG" and with "JPEG" are two separate lookups. It returns null when
		/// either argument is null or empty.
		/// </summary>
		public DB_Result GetAttachmentFormat(string abbrv, string name)
		{
			DB_Result db_result = new DB_Result();
			SQLiteDataReader dr = null;
			if (String.IsNullOrEmpty(abbrv) || String.IsNullOrEmpty(name))
			{
				// We cannot get the format without the name and abbreviation!
				return null;
			}

			try
			{
				string sql = "SELECT * FROM SongAttachmentFormat " +
							 "WHERE SongAttachmentFormatName = @NAME AND SongAttachmentFormatAbbrv = @ABBRV";
				SQLiteCommand cmd = new SQLiteCommand(sql, this.dbConn);
				cmd.Parameters.AddWithValue("NAME", name);
				cmd.Parameters.AddWithValue("ABBRV", abbrv);

				if (this.transaction != null)
				{
					cmd.Transaction = this.transaction;
				}

				dr = cmd.ExecuteReader();

				if (dr != null &&
					 dr.HasRows)
				{
					while (dr.Read())
					{
						SongAttachmentFormat format = new SongAttachmentFormat();
						format.AttachmentFormatID = Utils.getInt32Value(dr["SongAttachmentFormatID"]);
						format.AttachmentFormatImage = Utils.getStringValue(dr["SongAttachmentFormatImage"]);
						format.AttachmentFormatAbbrv = Utils.getStringValue(dr["SongAttachmentFormatAbbrv"]);
						format.AttachmentFormatName = Utils.getStringValue(dr["SongAttachmentFormatName"]);

						// Each match is added in turn; AddSongAttachmentFormat uses only the first
						// entry.
						db_result.Results.Add(format);
						db_result.Comments = "Got the song attachment format.";
					}
				}
			}
			catch (Exception exc)
			{
				db_result.Status = Classes.DBCommandStatus.Failed;
				db_result.Comments = "Failed to get the song attachment format: " + name + " and " + abbrv + "." +
					System.Environment.NewLine + exc.Message;
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
			}

			return db_result;
		}

		public int AddSongAttachmentFormat(SongAttachmentFormat songAttachmentFormat, bool showStatus)
		{
			// Passes commit as true, so the insert gets its own transaction, committed or rolled
			// back inside the call.
			return AddSongAttachmentFormat(songAttachmentFormat, showStatus, true);
		}

		/// <summary>
		/// Returns a format ID: the existing ID when the name and abbreviation pair is already
		/// stored, the new ID after an insert, -2 when the lookup's first result is not a
		/// SongAttachmentFormat, and -1 when the insert or ID read does not succeed. With commit
		/// set, it opens and ends its own transaction; without it, the insert joins any transaction
		/// the caller already holds.
		/// </summary>
		public int AddSongAttachmentFormat(SongAttachmentFormat songAttachmentFormat, bool showStatus, bool commit)
		{
			int songAttachmentFormatID = -1;
			string sql;
			object scalar;

			try
			{
				DB_Result fResult = this.GetAttachmentFormat(songAttachmentFormat.AttachmentFormatAbbrv, songAttachmentFormat.AttachmentFormatName);
				SongAttachmentFormat f;
				if (fResult != null && fResult.HasResults)
				{
					//we have the record, so we can return the ID.
					f = fResult.Results[0] as SongAttachmentFormat;
					if (f != null)
						return f.AttachmentFormatID;
					else
						return -2;
				}

				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding attachment format: " + songAttachmentFormat.AttachmentFormatName + "...");
				}

				SQLiteCommand cmd = new SQLiteCommand();
				cmd.Connection = this.dbConn;
				sql = "INSERT INTO [SongAttachmentFormat] (SongAttachmentFormatName, SongAttachmentFormatAbbrv, SongAttachmentFormatImage) " +
								 "VALUES (@FORMAT_NAME, @FORMAT_ABBRV, @FORMAT_IMAGE)";
				cmd.CommandText = sql;
				cmd.Parameters.AddWithValue("FORMAT_NAME", songAttachmentFormat.AttachmentFormatName);
				cmd.Parameters.AddWithValue("FORMAT_ABBRV", songAttachmentFormat.AttachmentFormatAbbrv);
				cmd.Parameters.AddWithValue("FORMAT_IMAGE", songAttachmentFormat.AttachmentFormatImage);

				if (commit)
				{
					// The transaction is started before this.transaction is read below, so the
					// insert runs inside the transaction this call manages.
					this.StartTransaction();
				}

				if (this.transaction != null)
				{
					cmd.Transaction = this.transaction;
				}

				int numRecordsAffected = cmd.ExecuteNonQuery();
				if (numRecordsAffected == 1)
				{
					// We have added a new song attachment format, 
					// we need to get the automatically generated primary key.
					sql = "SELECT MAX(SongAttachmentFormatID) FROM SongAttachmentFormat";
					cmd.CommandText = sql;
					scalar = cmd.ExecuteScalar();
					if (scalar != null)
					{
						songAttachmentFormatID = Convert.ToInt32(scalar);
						// The commit happens only after the ID has been read; if the scalar is
						// null, the ID stays -1.
						if (commit)
						{
							this.Commit();
						}
					}
				}
				else
				{
					if (commit)
					{
						this.Rollback();
					}
				}
			}
			catch (Exception e)
			{
				if (commit)
				{
					this.Rollback();
				}
				// Errors are shown in a message box with the stack trace rather than logged, and
				// the method then returns -1.
				MessageBox.Show("Unable to save song format.\n\n" + e.Message + "\n\n" + e.StackTrace);
			}

			return songAttachmentFormatID;
		}

		/// <summary>
		/// Passes commit as true, matching the two-argument AddSongAttachmentFormat overload.
		/// </summary>
		public DB_Result AddSongAttachment(SongAttachment songAttachment, bool showStatus)
		{
			return AddSongAttachment(songAttachment, showStatus, true);
		}
	}
}
