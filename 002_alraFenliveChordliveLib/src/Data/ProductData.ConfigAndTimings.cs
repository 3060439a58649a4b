/*
 * Reads and writes song alternates, configuration key/value rows and timing rows in SQLite, as
 * part of the ProductData class. Most methods share the class's dbConn connection and, when one is
 * open, its transaction field. Writes call StartTransaction or rely on an already open
 * transaction, then finish with Commit or Rollback. The update methods first look up the existing
 * row and fall back to the matching add method when none is found. Reads re-run inside the open
 * transaction so that an update can confirm its own uncommitted change before committing. Outcomes
 * are reported through DB_Result's Status, Comments, Results and NumRecordsAffected rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using alraFen.liveChord.liveLib.Classes;
using alraFen.liveChord.liveLib.Data;


namespace alraFen.liveChord.liveLib.Data
{
    public partial class ProductData
    {
		#region SongAlternates

		/// <summary>
		/// Upserts a song alternate keyed by SongAlternateID: if a row with that ID is found, its
		/// columns are overwritten, otherwise the call is handed to AddSongAlternate and that
		/// result is returned unchanged. A null argument returns Failed without touching the
		/// database.
		/// </summary>
		public DB_Result UpdateSongAlternate(SongAlternate songAlternate)
		{
			DB_Result results = new DB_Result();
			if (songAlternate == null)
			{
				results.Comments = "No SongAlternate provided to update.";
				results.Status = DBCommandStatus.Failed;
				return (results);
			}

			// The search decides between update and insert; a failed search (Status not Success)
			// falls through to the insert path just like an empty one.
			List<SongSearchParameter> parms = new List<SongSearchParameter>();
			parms.Add(new SongSearchParameter("SongAlternate.SongAlternateID", "SongAlternateID", songAlternate.SongAlternateID));
			DB_Result searchResults = SearchSongAlternates(parms);

			if (searchResults != null && searchResults.Status == DBCommandStatus.Success && searchResults.HasResults)
			{
				try
				{
					// The command object is the shared dbCommand field, created on first use and
					// reused across calls, so its text and parameters must be reset each time.
					if (dbCommand == null)
					{
						dbCommand = new SQLiteCommand(dbConn);
					}

					String sql = "UPDATE SongAlternate SET SongID = @SONG_ID, DisplayID = @DISPLAY_ID, SongKey = @SONG_KEY, "
						+ " LyricSize = @LYRIC_SIZE, ChordSize = @CHORD_SIZE, SegmentTitleSize = @SEGMENT_TITLE_SIZE, CenterAlign = @CENTER_ALIGN, SongText = @SONG_TEXT, Comments = @COMMENTS,"
						+ " StrAtt1 = @STRATT1, StrAtt2 = @STRATT2, StrAtt3 = @STRATT3, StrAtt4 = @STRATT4, StrAtt5 = @STRATT5, "
						+ " BoolAtt1 = @BOOLATT1, BoolAtt2 = @BOOLATT2, BoolAtt3 = @BOOLATT3, BoolAtt4 = @BOOLATT4, BoolAtt5 = @BOOLATT5,"
						+ " IntAtt1 = @INTATT1, IntAtt2 = @INTATT2, IntAtt3 = @INTATT3, IntAtt4 = @INTATT4, IntAtt5 = @INTATT5 "
						+ " WHERE SongAlternateID = @SONG_ALTERNATE_ID";
					dbCommand.CommandText = sql;
					// Clearing is required because the shared command may still hold parameters
					// from an earlier call, which would otherwise be sent again alongside these.
					dbCommand.Parameters.Clear();
					dbCommand.Parameters.AddWithValue("SONG_ALTERNATE_ID", songAlternate.SongAlternateID);
					dbCommand.Parameters.AddWithValue("SONG_ID", songAlternate.SongID);
					dbCommand.Parameters.AddWithValue("DISPLAY_ID", songAlternate.DisplayID);
					dbCommand.Parameters.AddWithValue("SONG_KEY", songAlternate.SongKey);
					dbCommand.Parameters.AddWithValue("LYRIC_SIZE", songAlternate.LyricSize);
					dbCommand.Parameters.AddWithValue("CHORD_SIZE", songAlternate.ChordSize);
					dbCommand.Parameters.AddWithValue("SEGMENT_TITLE_SIZE", songAlternate.SegmentTitleSize);
					dbCommand.Parameters.AddWithValue("CENTER_ALIGN", songAlternate.CenterAlign);
					// The Body property is stored in the SongText column and Comment in the
					// Comments column.
					dbCommand.Parameters.AddWithValue("SONG_TEXT", songAlternate.Body);
					dbCommand.Parameters.AddWithValue("COMMENTS", songAlternate.Comment);

					dbCommand.Parameters.AddWithValue("STRATT1", songAlternate.sAtt1);
					dbCommand.Parameters.AddWithValue("STRATT2", songAlternate.sAtt2);
					dbCommand.Parameters.AddWithValue("STRATT3", songAlternate.sAtt3);
					dbCommand.Parameters.AddWithValue("STRATT4", songAlternate.sAtt4);
					dbCommand.Parameters.AddWithValue("STRATT5", songAlternate.sAtt5);

					dbCommand.Parameters.AddWithValue("BOOLATT1", songAlternate.bAtt1);
					dbCommand.Parameters.AddWithValue("BOOLATT2", songAlternate.bAtt2);
					dbCommand.Parameters.AddWithValue("BOOLATT3", songAlternate.bAtt3);
					dbCommand.Parameters.AddWithValue("BOOLATT4", songAlternate.bAtt4);
					dbCommand.Parameters.AddWithValue("BOOLATT5", songAlternate.bAtt5);

					dbCommand.Parameters.AddWithValue("INTATT1", songAlternate.iAtt1);
					dbCommand.Parameters.AddWithValue("INTATT2", songAlternate.iAtt2);
					dbCommand.Parameters.AddWithValue("INTATT3", songAlternate.iAtt3);
					dbCommand.Parameters.AddWithValue("INTATT4", songAlternate.iAtt4);
					dbCommand.Parameters.AddWithValue("INTATT5", songAlternate.iAtt5);

					// The transaction is started only after all parameters are bound, and the
					// command is attached to it only if the transaction field ended up set.
					StartTransaction();

					if (transaction != null)
					{
						dbCommand.Transaction = transaction;
					}

					results.NumRecordsAffected = dbCommand.ExecuteNonQuery();
					// SongAlternateID identifies one row, so exactly one affected row counts as
					// success and is committed; zero or several rows roll the change back and
					// report zero records affected.
					if (results.NumRecordsAffected == 1)
					{
						Commit();
						results.Comments = "The SongAlternate was successfully updated.";
						results.Status = DBCommandStatus.Success;
					}
					else
					{
						Rollback();
						results.Comments = "No records were modified while updating the SongAlternate.";
						results.NumRecordsAffected = 0;
					}
				}
				catch (Exception ex)
				{
					// Any failure while binding or executing rolls back and logs the message and
					// stack trace; the caller sees only a short Failed comment.
					Rollback();
					results.Status = DBCommandStatus.Failed;
					results.Comments = "Unable to update the SongAlternate";
					Logger.WriteToLog("Unable to update the SongAlternate.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
				}
			}
			else
			{
				// Not found, or the search itself did not succeed, so the alternate is inserted
				// instead.
				return (AddSongAlternate(songAlternate));
			}

			return (results);
		}

		#endregion


        #region Config Items

        #region Select
		/// <summary>
		/// GetAllConfigValues
		/// </summary>
		/// <param name="conn"></param>
		/// <param name="trans"></param>
		/// <param name="version"></param>
		/// <returns></returns>
		public DB_Result GetAllConfigValues(SQLiteConnection conn, SQLiteTransaction trans, String version)
		{
			// Unlike the other readers here, this one can run on a caller-supplied connection and
			// transaction, which lets it read the Config table on a connection other than dbConn.
			// Exceptions, including the argument checks below, become a Failed result whose
			// Comments is the exception message.
			DB_Result results = new DB_Result();
			SQLiteDataReader dataReader = null;
			SQLiteCommand dbCommand = null;
			String sql = "";

			try
			{
				// A null connection falls back to dbConn; if that is also null the thrown
				// exception is caught below and reported as Failed.
				if (conn == null)
				{
					if (dbConn != null)
					{
						conn = dbConn;
					}
					else
					{
						throw (new Exception("No db connection was provided."));
					}
                }

                // A null transaction falls back to the shared field, which may itself be null, in
                // which case the query runs outside any transaction.
                if (trans == null)
                {
					trans = transaction;
                }

				// An empty or null version is an error; otherwise it is lower-cased before
				// comparison, which leaves numeric strings such as "1.0" unchanged.
				if( !String.IsNullOrEmpty(version) )
				{
					version = version.ToLower();
				}
				else
				{
					throw (new Exception("No db version specified."));
				}

                // For version "1.0" the method returns before querying, with only an explanatory
                // comment and no rows; any other version, for example "2.0", reads the Config
                // table.
                if (version == "1.0")
                {
                    results.Comments = "liveChord 1.0 does not have database configuration.";
                    return (results);
                }
                
                
                sql = "SELECT * FROM Config";
				dbCommand = new SQLiteCommand(sql, conn);
				dbCommand.Transaction = trans;
                dataReader = dbCommand.ExecuteReader();

				if (dataReader != null)
				{
					if (dataReader.HasRows)
					{
						// The results list is replaced only when rows exist; with an empty table
						// Results stays as DB_Result constructed it.
						results.Results = new SortablSearchableBindingList<Object>();
						ConfigItem item;
						while (dataReader.Read())
						{
							item = new ConfigItem();
							item.ConfigItemID = Utils.getInt32Value(dataReader["ConfigID"]);
							item.ConfigItemName = Utils.getStringValue(dataReader["ConfigName"]);
							item.ConfigItemValue = Utils.getStringValue(dataReader["ConfigValue"]);
							results.Results.Add(item);
						}
					}
					// The reader is closed here on the normal path and again in the finally block,
					// which also covers the exception path.
					dataReader.Close();
				}
			}
			catch (Exception ex)
			{
				results.Status = DBCommandStatus.Failed;
				results.Comments = ex.Message;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}

			return (results);
		}

		/// <summary>
		/// GetConfigItem
		/// </summary>
		/// <param name="configName"></param>
		/// <returns></returns>
		public DB_Result GetConfigItem(String configName)
		{
			// Looks up config rows by exact ConfigName. Every matching row is added to Results, so
			// duplicated names yield several items; no match leaves Results empty and Comments
			// unset. Runs inside the shared transaction when one is open, which is how
			// UpdateConfigItem sees its own uncommitted change.
			DB_Result results = new DB_Result();
			SQLiteDataReader dataReader = null;

			// An empty or null name returns null rather than a DB_Result, so callers must
			// null-check before reading Status or HasResults.
			if (String.IsNullOrEmpty(configName))
			{
				return (null);
			}

			try
            {
				String sql = "SELECT * FROM Config WHERE ConfigName = @CONFIG_NAME";
				SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
				dbCommand.Parameters.AddWithValue("CONFIG_NAME", configName);

				// Attaching the open transaction lets this read see rows written but not yet
				// committed on the same connection.
				if( transaction != null )
				{
					dbCommand.Transaction = transaction;
				}

				dataReader = dbCommand.ExecuteReader();

				if (dataReader != null && dataReader.HasRows)
				{
					while (dataReader.Read())
					{
						ConfigItem item = new ConfigItem();
						item.ConfigItemID = Utils.getInt32Value(dataReader["ConfigID"]);
						item.ConfigItemName = Utils.getStringValue(dataReader["ConfigName"]);
						item.ConfigItemValue = Utils.getStringValue(dataReader["ConfigValue"]);
						results.Results.Add( item );
						results.Comments = "Got the config value.";
					}
				}
			}
			catch (Exception ex)
			{
				results.Status = DBCommandStatus.Failed;
				results.Comments = "Failed to get the config value for key: " + configName + "." + Environment.NewLine + ex.Message;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}

			return (results);
		}

		/// <summary>
		/// getConfigItems
		/// </summary>
		public List<ConfigItem> GetConfigItems()
		{
			// Returns every Config row as a plain list. Both an empty table and any exception
			// yield null, because the catch block swallows the error, so callers cannot tell the
			// two apart.
			List<ConfigItem> itemList = null;
			SQLiteDataReader dataReader = null;

			try
			{
				String sql = "SELECT * FROM Config";
				SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
				if (transaction != null)
				{
					dbCommand.Transaction = transaction;
				}

				dataReader = dbCommand.ExecuteReader();

				if (dataReader != null && dataReader.HasRows)
				{
					itemList = new List<ConfigItem>();
					while (dataReader.Read())
					{
						ConfigItem item = new ConfigItem();
						item.ConfigItemID = Utils.getInt32Value(dataReader["ConfigID"]);
						item.ConfigItemName = Utils.getStringValue(dataReader["ConfigName"]);
						item.ConfigItemValue = Utils.getStringValue(dataReader["ConfigValue"]);
						itemList.Add(item);
					}
				}
			}
			catch (Exception)
			{ }
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}

			return (itemList);
		}
        #endregion

        #region Insert
        /// <summary>
        /// AddConfigItem
        /// </summary>
        /// <param name="configItem"></param>
        /// <param name="showStatus"></param>
        /// <returns></returns>
        public Int32 AddConfigItem(ConfigItem configItem, Boolean showStatus)
		{
			// Returns the config row's ID: the existing ID when the name is already present, -2
			// when the lookup returned something other than a ConfigItem, the new ID after a
			// successful insert, and -1 on any failure. The variable imageID carries that return
			// value.
			Int32 imageID = -1;
            Object checkForNameResults;

			try
			{
				// Check if this config item already exists.
				DB_Result existing = GetConfigItem(configItem.ConfigItemName);
				ConfigItem existingItem;
				// GetConfigItem returns null for an empty name, so that case skips the existence
				// check and goes on to insert a row with that name.
				if (existing != null && existing.HasResults)
				{
					existingItem = existing.Results[0] as ConfigItem;
					if (existingItem != null)
					{
						return (existingItem.ConfigItemID);
					}
					return (-2);
				}

				// UpdateConfigItem passes false here, so status text is shown only for callers
				// that ask for it.
				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding configuration item: " + configItem.ConfigItemName + "...");
				}

				SQLiteCommand dbCommand = new SQLiteCommand();
				dbCommand.Connection = dbConn;
				
				#region Add Config record
				String sql = "INSERT INTO [Config] (ConfigName, ConfigValue) VALUES (@CONFIG_NAME, @CONFIG_VALUE)";
				dbCommand.CommandText = sql;
				dbCommand.Parameters.AddWithValue("CONFIG_NAME", configItem.ConfigItemName);
				dbCommand.Parameters.AddWithValue("CONFIG_VALUE", configItem.ConfigItemValue);

                // This method does not start a transaction itself; the insert joins one only if it
                // is already open, yet Commit or Rollback is still called below.
                if (transaction != null)
                {
                    dbCommand.Transaction = transaction;
                }
				int affectedRecords = dbCommand.ExecuteNonQuery();
				#endregion

				#region If a successfull insert then get the ConfigID
				if (affectedRecords == 1)
				{
					// The new row's ID is taken as the largest ConfigID; for example, with rows 1
					// through 7 present the insert is read back as 8. The command is reused, so
					// the transaction stays attached and the leftover insert parameters are
					// ignored by this query.
					sql = "SELECT MAX(ConfigID) FROM Config";
					dbCommand.CommandText = sql;
					checkForNameResults	= dbCommand.ExecuteScalar();
					if (checkForNameResults != null)
					{
						imageID = Convert.ToInt32(checkForNameResults);
						// Commit happens only after the ID has been read; if the scalar is null,
						// neither Commit nor Rollback is called and -1 is returned.
						Commit();
					}
				}
				else
				{
					Rollback();
				}
				
				#endregion
			}
			catch (Exception ex)
			{
                // Errors are shown to the user in a message box instead of being returned, and the
                // method still returns -1.
                MessageBox.Show("Unable to add the config item.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
			}

			return (imageID);
		}
        #endregion

        #region Update

		/// <summary>
		/// UpdateConfigItem
		/// </summary>
		/// <param name="configKey"></param>
		/// <param name="configValue"></param>
		/// <returns></returns>
		public DB_Result UpdateConfigItem(String configKey, String configValue)
		{
            // Upserts a config value by name. A null value is stored as an empty string. An
            // existing key is updated inside a transaction, then re-read before committing, and
            // any problem is thrown and rolled back in the catch block. A missing key is inserted
            // through AddConfigItem and then re-read; for example, a new key "Theme" gets a fresh
            // row, and its ConfigItem is returned in Results.
            DB_Result results = new DB_Result();
            try
            {
                if (String.IsNullOrEmpty(configKey))
                {
                    throw (new Exception("Config key is required."));
                }

                //If config value is null, just set it to empty.
                if (configValue == null)
                {
                    configValue = "";
                }

                DB_Result item = GetConfigItem(configKey);
                if (item != null && item.Status == DBCommandStatus.Success && item.HasResults)
                {
                    StartTransaction();
                    
                    String sql = "UPDATE Config Set ConfigValue = @VALUE WHERE ConfigName = @NAME";
				    // This constructor binds the command to the transaction field just set by
				    // StartTransaction.
				    SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn, transaction);
				    dbCommand.Parameters.AddWithValue("NAME", configKey);
				    dbCommand.Parameters.AddWithValue("VALUE", configValue);
                    int rowsAffected = dbCommand.ExecuteNonQuery();

                    // Exactly one affected row is expected; any other count, including two when a
                    // name is duplicated, throws and is rolled back.
                    if (rowsAffected == 1)
                    {
                        // The re-read runs before Commit, inside the same transaction, to confirm
                        // the row and return its current state.
                        DB_Result newConfigItem = GetConfigItem(configKey);
                        if( newConfigItem != null )
                        {
                            if( newConfigItem.Status == DBCommandStatus.Success )
                            {
                                if (newConfigItem.HasResults )
                                {
                                    Commit();
                                    results.Status = DBCommandStatus.Success;
                                    results.Comments = "Successfully updated the config item.";
                                    results.Results.Add(newConfigItem.Results[0] as ConfigItem);
                                    results.NumRecordsAffected = 1;
                                }
                                else
                                {
                                    throw (new Exception(newConfigItem.Comments));
                                }
                            }
                            else
                            {
                                throw (new Exception(newConfigItem.Comments));
                            }
                        }
                        else
                        {
                            throw (new Exception("Could not locate the config item after updated."));
                        }
                    }
                    else
                    {
                        throw (new Exception("No rows were updated."));
                    }
                }
                else
                {
                    ConfigItem newItem = new ConfigItem(configKey, configValue);
                    int configId = AddConfigItem(newItem, false);
                    // -1 from AddConfigItem is treated as failure and leaves results as
                    // constructed; -2 or any real ID leads to the re-read, whose Status and rows
                    // are copied over.
                    if (configId != -1)
                    {
                        DB_Result newConfigItem = GetConfigItem(configKey);
                        if (newConfigItem != null)
                        {
                            results.Status = newConfigItem.Status;
                            results.Results = newConfigItem.Results;
                            results.Comments = "The configuration value was successfully updated.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This Rollback also runs for errors raised before any transaction was started
                // here, such as an empty key.
                Rollback();
                results.Status = DBCommandStatus.Failed;
                results.Comments = "The config value was not updated." + Environment.NewLine + ex.Message;
            }
            return (results);
		}
        #endregion

        #region Delete

        /// <summary>
        /// RemoveConfigItem
        /// </summary>
        /// <param name="configKey"></param>
        public DB_Result RemoveConfigItem(string configKey)
        {
            // Deletes every Config row with the given name. An empty key returns Failed without
            // touching the database. A key that matches nothing is not an error: the change is
            // committed, and the result reports zero records with a "No records were deleted."
            // comment.
            DB_Result results = new DB_Result();

            if (String.IsNullOrEmpty(configKey))
            {
                results.Status = DBCommandStatus.Failed;
                results.Comments = "No key provided to delete.";
                return (results);
            }

            // StartTransaction is called outside the try block, so any exception it throws reaches
            // the caller directly.
            StartTransaction();

            try
            {
                SQLiteCommand dbCommand = new SQLiteCommand(dbConn);
                if (transaction != null)
                {
                    dbCommand.Transaction = transaction;
                }

                String sql = "DELETE FROM Config WHERE ConfigName = @KEY";
                dbCommand.CommandText = sql;
                dbCommand.Parameters.AddWithValue("KEY", configKey);
                int rc = dbCommand.ExecuteNonQuery();
                // Commit runs whatever the count is, since deleting zero rows is not treated as a
                // failure.
                Commit();

                if (rc > 0)
                {
                    results.Comments = "ConfigItem " + configKey + " was successfully deleted.";
                    // Results carries the deleted key string, not a ConfigItem.
                    results.Results.Add(configKey);
                }
                else
                {
                    results.Comments = "No records were deleted.";
                }
                results.NumRecordsAffected = rc;
            }
            catch (Exception)
            {
                results.Comments = "Failed to delete the ConfigItem " + configKey + ".";
                results.Status = DBCommandStatus.Failed;
                Rollback();
            }
            return (results);
        }

        #endregion

        #endregion

        #region Timing Methods
        public DB_Result GetBindableTimings()
		{
			// Loads the whole Timings table into a DataTable for grid binding. Results returns the
			// BindingSource, the DataTable and the adapter in that order, so callers index them by
			// position. The adapter is returned so that edits to the table can later be written
			// back through it.
			DB_Result results = new DB_Result();

			SQLiteDataAdapter dbAdapter = null;
			SQLiteCommand dbCommand = null;
			
			DataTable dataGridSongResults = new DataTable();
			BindingSource bindSongResults = new BindingSource();
			
			String sql = "";

			try
			{
				sql = "SELECT * FROM Timings";

				dbCommand = new SQLiteCommand(sql, dbConn);
				if (transaction != null)
				{
					dbCommand.Transaction = transaction;
				}

				dbAdapter = new SQLiteDataAdapter(dbCommand);

				// The command builder is not kept in a variable; constructing it attaches it to
				// the adapter, which lets the adapter generate insert, update and delete commands
				// when it is later asked to save changes.
				SQLiteCommandBuilder dbCommandBuilder = new SQLiteCommandBuilder(dbAdapter);

				dbAdapter.Fill(dataGridSongResults);
                bindSongResults.DataSource = dataGridSongResults;
                
                results.Results.Add(bindSongResults);
                // Order matters: index 0 is the BindingSource, index 1 the DataTable and index 2
                // the adapter.
                results.Results.Add(dataGridSongResults);
                results.Results.Add(dbAdapter);
                results.Status = DBCommandStatus.Success;
			}
			catch (Exception ex)
			{
				results.Status = DBCommandStatus.Failed;
				results.Comments = ex.Message;
			}

			return (results);
		}


		/// <summary>
		/// GetAllTimings
		/// </summary>
		/// <returns></returns>
		public DB_Result GetAllTimings()
		{
			// Reads every timing through a data reader, in the same pattern as GetAllConfigValues
			// but always on dbConn. An empty table leaves Results as constructed; errors become
			// Failed with the exception message.
			DB_Result results = new DB_Result();
			SQLiteDataReader dataReader = null;
			SQLiteCommand dbCommand = null;
			String sql = "";

			try
			{
				sql = "SELECT * FROM Timings";
				dbCommand = new SQLiteCommand(sql, dbConn);
				if (transaction != null)
				{
					dbCommand.Transaction = transaction;
				}
				dataReader = dbCommand.ExecuteReader();

				if (dataReader != null)
				{
					if (dataReader.HasRows)
					{
						results.Results = new SortablSearchableBindingList<Object>();
						Timing tming;
						while (dataReader.Read())
						{
							tming = new Timing();
							tming.TimingID = Utils.getInt32Value(dataReader["TimingID"]);
							tming.TimingName = Utils.getStringValue(dataReader["TimingName"]);
							tming.TimingDesc = Utils.getStringValue(dataReader["TimingDesc"]);
							results.Results.Add(tming);
						}
					}
					dataReader.Close();
				}
			}
			catch (Exception ex)
			{
				results.Status = DBCommandStatus.Failed;
				results.Comments = ex.Message;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}

			return (results);
		}

		/// <summary>
		/// GetTiming
		/// </summary>
		/// <param name="timingName"></param>
		/// <returns></returns>
		public DB_Result GetTiming(String timingName)
		{
			// Looks up timings by exact TimingName, adding each matching row to Results. An empty
			// or null name returns null instead of a DB_Result, which AddTiming relies on being
			// null-checked.
			DB_Result results = new DB_Result();
			SQLiteDataReader dataReader = null;

			if (String.IsNullOrEmpty(timingName))
			{
				return (null);
			}

			try
			{
				String sql = "SELECT * FROM Timings WHERE TimingName = @TIMING_NAME";
				SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
				dbCommand.Parameters.AddWithValue("TIMING_NAME", timingName);

				if (transaction != null)
				{
					dbCommand.Transaction = transaction;
				}

				dataReader = dbCommand.ExecuteReader();

				if (dataReader != null && dataReader.HasRows)
				{
					while (dataReader.Read())
					{
						Timing item = new Timing();
						item.TimingID = Utils.getInt32Value(dataReader["TimingID"]);
						item.TimingName = Utils.getStringValue(dataReader["TimingName"]);
						item.TimingDesc = Utils.getStringValue(dataReader["TimingDesc"]);
						results.Results.Add(item);
						results.Comments = "Got the timing.";
					}
				}
			}
			catch (Exception ex)
			{
				results.Status = DBCommandStatus.Failed;
				results.Comments = "Failed to get the timing for key: " + timingName + "." + Environment.NewLine + ex.Message;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}

			return (results);
		}


		/// <summary>
		/// GetTimingByID
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public DB_Result GetTimingByID(Int32 id)
		{
			// Looks up a timing by TimingID; an ID that matches no row gives an empty Results and
			// no comment. Unlike the other readers here, it passes -1 as the extra argument to
			// getInt32Value when reading the ID.
			DB_Result results = new DB_Result();
			SQLiteDataReader dataReader = null;

			try
			{
				String sql = "SELECT * FROM Timings WHERE TimingID = @TIMING_ID";
				SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
				dbCommand.Parameters.AddWithValue("TIMING_ID", id);

				if (transaction != null)
				{
					dbCommand.Transaction = transaction;
				}

				dataReader = dbCommand.ExecuteReader();

				if (dataReader != null && dataReader.HasRows)
				{
					while (dataReader.Read())
					{
						Timing item = new Timing();
						item.TimingID = Utils.getInt32Value(dataReader["TimingID"], -1);
						item.TimingName = Utils.getStringValue(dataReader["TimingName"]);
						item.TimingDesc = Utils.getStringValue(dataReader["TimingDesc"]);
						results.Results.Add(item);
						results.Comments = "Got the Timing.";
					}
				}
			}
			catch (Exception ex)
			{
				results.Status = DBCommandStatus.Failed;
				results.Comments = "Failed to get the Timing for id: " + id + "." + Environment.NewLine + ex.Message;
			}
			finally
			{
				if (dataReader != null)
				{
					dataReader.Close();
				}
			}

			return (results);
		}


		/// <summary>
		/// getTimings
		/// </summary>
		public List<Timing> Timings
		{
			get
			{
				// The query runs again on every get, with no transaction attached, unlike the
				// other readers in this file. It returns null when the table is empty, and
				// exceptions propagate to the caller.
				List<Timing> timings = null;

				try
				{
					String sql = "SELECT * from Timings";
					SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn);
					SQLiteDataReader dataReader = dbCommand.ExecuteReader();
					if (dataReader != null)
					{
						if (dataReader.HasRows)
						{
							timings = new List<Timing>();

							while (dataReader.Read())
							{
								Timing item = new Timing();
								item.TimingID = Utils.getInt32Value(dataReader["TimingID"]);
								item.TimingName = Utils.getStringValue(dataReader["TimingName"]);
								item.TimingDesc = Utils.getStringValue(dataReader["TimingDesc"]);
								timings.Add(item);
							}
						}
						dataReader.Close();
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}

				return (timings);
			}


		}

		/// <summary>
		/// AddTiming
		/// </summary>
		/// <param name="timing"></param>
		/// <param name="showStatus"></param>
		/// <returns></returns>
		public DB_Result AddTiming(Timing timing, Boolean showStatus)
		{
			// Inserts a timing unless one with the same name exists, in which case the stored row
			// is returned with an "already exists" comment. After inserting, the row is read back
			// by name so that Results carries the database-assigned TimingID. A null argument
			// throws inside the try and is logged and reported as Failed.
			DB_Result results = new DB_Result();

			try
			{
				// Check if this timing already exists.
				DB_Result queryResults = GetTiming(timing.TimingName);
				Timing rtTiming;
				// A null lookup (empty name) or an empty one both fall through to the insert.
				if (queryResults != null && queryResults.HasResults)
				{
					rtTiming = queryResults.Results[0] as Timing;
					if (rtTiming != null)
					{
						results.Results.Add(rtTiming);
						results.Comments = "The Timing already exists.";
						return (results);
					}
				}

				//otherwise add it
				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding timing: " + timing.TimingName + "...");
				}

				SQLiteCommand dbCommand = new SQLiteCommand();
				dbCommand.Connection = dbConn;

				#region Add Timing record
				String sql = "INSERT INTO Timings (TimingName, TimingDesc) VALUES (@TIMING_NAME, @TIMING_DESC)";
				dbCommand.CommandText = sql;
				dbCommand.Parameters.AddWithValue("TIMING_NAME", timing.TimingName);
				dbCommand.Parameters.AddWithValue("TIMING_DESC", timing.TimingDesc);
				// The insert runs with no transaction attached and with no Commit or Rollback
				// afterwards.
				int affectedRecords = dbCommand.ExecuteNonQuery();
				#endregion

				#region If a successfull insert then get the Timing
				if (affectedRecords == 1)
				{
					// Reading back by name, rather than by MAX(ID) as AddConfigItem does, returns
					// the first row with that name.
					queryResults = GetTiming(timing.TimingName);
					if (queryResults != null && queryResults.HasResults)
					{
						rtTiming = queryResults.Results[0] as Timing;
						if (rtTiming != null)
						{
							results.Results.Add(rtTiming);
						}
						else
						{
							results.Status = DBCommandStatus.Failed;
							results.Comments = "Failed to add key word " + timing.TimingName + Environment.NewLine + "The Timing could not be located after it was added.";
						}
					}
					else
					{
						results.Status = DBCommandStatus.Failed;
						results.Comments = "Failed to add Timing " + timing.TimingName + Environment.NewLine + "The Timing could not be located after it was added.";
					}
				}
				else
				{
					results.Status = DBCommandStatus.Failed;
					results.Comments = "Failed to add key word " + timing.TimingName + Environment.NewLine + "Unable to add the Timing.  No records were added.";
				}
				#endregion
			}
			catch (Exception ex)
			{
				// The full exception goes to the log, and the caller is only given the log file
				// location.
				Logger.WriteToLog(ex);
				results.Comments = "Failed to add the Timing.  Please refer to the application log at: " + Environment.NewLine 
					+ Common.logFile + " for more information.";
				results.Status = DBCommandStatus.Failed;
			}

			return (results);
		}


		/// <summary>
		/// UpdateTiming
		/// </summary>
		/// <param name="timing"></param>
		/// <returns></returns>
		public DB_Result UpdateTiming(Timing timing)
		{
			// Updates a timing's name and description by TimingID, or adds it when no row has that
			// ID. A null timing returns Success with an explanatory comment rather than Failed.
			// The update is confirmed by re-reading inside the transaction before Commit, and any
			// failure along that path throws and is rolled back.
			DB_Result results = new DB_Result();
			
			try
			{
				if (timing == null)
				{
					results.Status = DBCommandStatus.Success;
					results.Comments = "No Timing was provided to update.";
					return (results);
				}

				// For example, a timing whose TimingID matches no row skips the update and is
				// added by name instead; if that name already exists, AddTiming returns the
				// existing row rather than inserting.
				DB_Result item = GetTimingByID(timing.TimingID);
				if (item != null && item.Status == DBCommandStatus.Success && item.HasResults)
				{
					StartTransaction();

					String sql = "UPDATE Timings Set TimingName = @NAME, TimingDesc = @DESCRIPTION WHERE TimingID = @ID";
					SQLiteCommand dbCommand = new SQLiteCommand(sql, dbConn, transaction);
					dbCommand.Parameters.AddWithValue("NAME", timing.TimingName);
					dbCommand.Parameters.AddWithValue("DESCRIPTION", timing.TimingDesc);
					dbCommand.Parameters.AddWithValue("ID", timing.TimingID);
					int rowsAffected = dbCommand.ExecuteNonQuery();

					// The ID is unique per row, so any count other than one throws and is rolled
					// back.
					if (rowsAffected == 1)
					{
						DB_Result newTiming = GetTimingByID(timing.TimingID);
						if (newTiming != null)
						{
							if (newTiming.Status == DBCommandStatus.Success)
							{
								if (newTiming.HasResults)
								{
									Commit();
									results.Status = DBCommandStatus.Success;
									results.Comments = "Successfully updated the Timing.";
									results.Results.Add(newTiming.Results[0] as Timing);
									results.NumRecordsAffected = 1;
								}
								else
								{
									throw (new Exception(newTiming.Comments));
								}
							}
							else
							{
								throw (new Exception(newTiming.Comments));
							}
						}
						else
						{
							throw (new Exception("Could not locate the Timing item after updated."));
						}
					}
					else
					{
						throw (new Exception("No rows were updated."));
					}
				}
				else
				{
					DB_Result addResults = AddTiming(timing, false);
					// The add results are copied only when DB_Result.ValidateResult returns a
					// positive value; otherwise results keeps its constructed state with no
					// comment.
					if (DB_Result.ValidateResult(addResults) > 0)
					{
						results.Status = addResults.Status;
						results.Results = addResults.Results;
						results.Comments = "The Timing was successfully updated.";
					}
				}
			}
			catch (Exception ex)
			{
				Rollback();
				results.Status = DBCommandStatus.Failed;
				results.Comments = "The Timing value was not updated." + Environment.NewLine + ex.Message;
			}
			return (results);
		}
		#endregion
    }
}
