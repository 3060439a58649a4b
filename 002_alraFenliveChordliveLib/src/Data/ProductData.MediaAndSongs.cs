/*
 * Reads media and song records from the SQLite database held in this.dbConn and turns each row
 * into ProductMedia or Song objects, most of them returned inside a DB_Result whose Status and
 * Comments report failures instead of throwing. GetSongFromReader is the shared row mapper:
 * GetAllSongs, GetSong, GetAllSongsWithDetails and SearchSongs all pass it a reader already
 * advanced with Read(). The detail loaders then enrich each Song through further queries
 * (alternates, attachments, attributes, and the Album and Artist config items) while the song
 * reader is still open. The media methods attach the shared this.transaction to their command when
 * one is set, and GetAllSongs does the same when no transaction is passed in; the other song
 * methods never set one. SearchSongs builds its WHERE clause as text from a token list and binds
 * every value through AddSearchParameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;
using System.Data.Common;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class ProductData
    {
        #region Media Methods
        /// <summary>
        /// Returns the Media row or rows whose MediaID equals mediaID as ProductMedia objects in
        /// Results; no match leaves Results as DB_Result supplies it, with Comments unset and
        /// Status untouched.
        /// </summary>
        public DB_Result GetMediaByID(int mediaID)
        {
            DB_Result retVal = new DB_Result();
            SQLiteDataReader reader = null;
            
            try
            {
                // The id is bound as a parameter; AddWithValue's name "MEDIA_ID" matches the
                // @MEDIA_ID placeholder.
                String strSQL = "SELECT * FROM Media WHERE MediaID = @MEDIA_ID";
                SQLiteCommand cmd = new SQLiteCommand(strSQL, this.dbConn);
                cmd.Parameters.AddWithValue("MEDIA_ID", mediaID);
                
                // Enlisting in the pending transaction lets this read see rows written earlier in
                // that same transaction.
                if(this.transaction != null)
                {
                    cmd.Transaction = this.transaction;
                }
                
                reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // Every matching row is mapped, so duplicate MediaIDs would yield several
                        // objects.
                        while (reader.Read())
                        {
                            ProductMedia media = new ProductMedia();
                            media.MediaID = Utils.getInt32Value(reader["MediaID"]);
                            media.MediaName = Utils.getStringValue(reader["MediaName"]);
                            String mediaTypeString = Utils.getStringValue(reader["MediaType"]);
                            // Enum.Parse throws on any MediaType text that is not a
                            // ProductMediaTypes name, which sends control to the catch with Status
                            // Failed, while objects from earlier rows stay in Results.
                            media.MediaType = (ProductMediaTypes)Enum.Parse(typeof(ProductMediaTypes), mediaTypeString);
                            // -1 is passed as the fallback value for Utils.getInt32Value on the
                            // attachment column.
                            media.AttachmentID = Utils.getInt32Value(reader["MediaAttachmentID"], -1);
                            // A direct cast: a NULL MediaData column comes back as DBNull and the
                            // cast throws InvalidCastException, which the catch turns into a
                            // Failed result.
                            media.MediaData = (byte[])reader["MediaData"];
                            retVal.Results.Add(media);
                            // Set on every row, so it only shows that at least one row was read.
                            retVal.Comments = "Got the media record.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended after a newline so callers get both the id and
                // the underlying cause.
                retVal.Status = DBCommandStatus.Failed;
                retVal.Comments = "Failed to get the media record for id: " + mediaID + "." + Environment.NewLine + ex.Message;
            }
            finally
            {
                // Closing in finally frees the reader on both the success and failure paths.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Same mapping as GetMediaByID, but filtered on MediaAttachmentID, so one attachment may
        /// return several media rows.
        /// </summary>
        public DB_Result GetMediaByAttachmentID(int attachmentID)
        {
            DB_Result retVal = new DB_Result();
            SQLiteDataReader reader = null;

            try
            {
                String strSQL = "SELECT * FROM Media WHERE MediaAttachmentID = @ATTACHMENT_ID";
                SQLiteCommand cmd = new SQLiteCommand(strSQL, this.dbConn);
                cmd.Parameters.AddWithValue("ATTACHMENT_ID", attachmentID);

                if(this.transaction != null)
                {
                    cmd.Transaction = this.transaction;
                }
                
                reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            ProductMedia media = new ProductMedia();
                            media.MediaID = Utils.getInt32Value(reader["MediaID"]);
                            media.MediaName = Utils.getStringValue(reader["MediaName"]);
                            String mediaTypeString = Utils.getStringValue(reader["MediaType"]);
                            media.MediaType = (ProductMediaTypes)Enum.Parse(typeof(ProductMediaTypes), mediaTypeString);
                            media.AttachmentID = Utils.getInt32Value(reader["MediaAttachmentID"], -1);
                            media.MediaData = (byte[])reader["MediaData"];
                            retVal.Results.Add(media);
                            retVal.Comments = "Got the media record.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message says "id" but reports the attachment id that was searched for.
                retVal.Status = DBCommandStatus.Failed;
                retVal.Comments = "Failed to get the media record for id: " + attachmentID + "." + Environment.NewLine + ex.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns every Media row mapped to ProductMedia; a conversion failure on any row ends the
        /// scan and marks the whole result Failed.
        /// </summary>
        public DB_Result GetAllMedia()
        {
            DB_Result retVal = new DB_Result();
            SQLiteDataReader mediaListReader = null;
            SQLiteCommand mediaListCmd = null;
            String strSQL = "";

            try
            {
                strSQL = "SELECT * FROM Media";

                mediaListCmd = new SQLiteCommand(strSQL, this.dbConn);

                if (this.transaction != null)
                {
                    mediaListCmd.Transaction = this.transaction;
                }

                // Uses this.dbConn with the optional shared transaction, like the other media
                // methods.
                mediaListReader = mediaListCmd.ExecuteReader();
                if (mediaListReader != null)
                {
                    if (mediaListReader.HasRows)
                    {
                        // A fresh list replaces Results only when rows exist; an empty table
                        // leaves Results as DB_Result supplies it.
                        retVal.Results = new SortablSearchableBindingList<object>();
                        while (mediaListReader.Read())
                        {
                            // Build the media object.
                            ProductMedia media = new ProductMedia();
                            media.MediaID = Utils.getInt32Value(mediaListReader["MediaID"]);
                            media.MediaName = Utils.getStringValue(mediaListReader["MediaName"]);
                            String mediaTypeString = Utils.getStringValue(mediaListReader["MediaType"]);
                            media.MediaType = (ProductMediaTypes)Enum.Parse(typeof(ProductMediaTypes), mediaTypeString);
                            media.AttachmentID = Utils.getInt32Value(mediaListReader["MediaAttachmentID"], -1);
                            media.MediaData = (byte[]) mediaListReader["MediaData"];
                            retVal.Results.Add(media);
                        }
                    }
                    // The reader is closed here and again in finally; the second Close runs on an
                    // already closed reader.
                    mediaListReader.Close();
                }
            }
            catch (Exception ex)
            {
                 // Only the exception message is kept, without the context prefix the
                 // single-record methods add.
                 retVal.Status = DBCommandStatus.Failed;
                 retVal.Comments = ex.Message;
            }
            finally
            {
                if (mediaListReader != null)
                {
                    mediaListReader.Close();
                }
            }
            return retVal;
        }

        #endregion

        #region Song Methods

        /// <summary>
        /// Loads every Song row with its alternates; conn and trans fall back to the instance
        /// connection and transaction when null, and version must be non-empty.
        /// </summary>
        public DB_Result GetAllSongs(SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            DB_Result retVal = new DB_Result();
            SQLiteDataReader songListReader = null;
            SQLiteCommand songListCmd = null;
            String strSQL = "";
            Song song = null;
            
            try
            {
                // Example: a null conn with this.dbConn set uses this.dbConn; if both are null the
                // thrown exception becomes Status Failed with Comments "No db connection was
                // provided."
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
                                
                // A null trans falls back to this.transaction, which may itself be null and then
                // leaves the command outside any transaction.
                if( trans == null)
                {
                    trans = this.transaction;
                }
                
                // An empty or null version is rejected; "current" in any letter case maps to
                // ProductData.CurrentDbVersion and other values are lower-cased.
                if (!String.IsNullOrEmpty(version))
                {
                    if (version.ToLower() == "current")
                    {
                        version = ProductData.CurrentDbVersion;
                    }
                    else
                    {
                        version = version.ToLower();
                    }
                }
                else
                {
                    throw new Exception("No db version specified.");
                }
                
                strSQL = "SELECT * FROM Song";

                songListCmd = new SQLiteCommand(strSQL, conn);
                // Assigned unconditionally, since trans was already resolved above.
                songListCmd.Transaction = trans;

                songListReader = songListCmd.ExecuteReader();
                if (songListReader != null)
                {
                    if (songListReader.HasRows)
                    {
                        retVal.Results = new SortablSearchableBindingList<object>();
                        while (songListReader.Read())
                        {
                            // Build the song object.
                            song = this.GetSongFromReader(songListReader);
                            if (song != null)
                            {
                                // One Exact-style token on SongAlternate.SongID scopes the
                                // alternate lookup to this song.
                                List<SongSearchParameter> altParams = new List<SongSearchParameter>();
                                altParams.Add(new SongSearchParameter("SongAlternate.SongID", "SongID", song.SongID));
                                // This runs another query while songListReader is still open on
                                // the same connection.
                                DB_Result songAltsResult = this.SearchSongAlternates(altParams);
                                // A failed or empty alternate lookup leaves the song without
                                // alternates; it does not fail the whole call.
                                if ((songAltsResult != null) &&
                                    (songAltsResult.Status == DBCommandStatus.Success) &&
                                     songAltsResult.HasResults)
                                {
                                    foreach (SongAlternate sa in songAltsResult.Results)
                                    {
                                        song.AddSongAlternate(sa);
                                    }
                                }

                                // Make sure "IsInSongSet" is false
                                song.IsInSongSet = false;
                                retVal.Results.Add(song);
                            }
                        }
                    }
                    // Closed here and again in finally once the loop ends.
                    songListReader.Close();
                }
            }
            catch (Exception ex)
            {
                 // The error is stored in the result and logged, not rethrown.
                 retVal.Status = DBCommandStatus.Failed;
                 retVal.Comments = ex.Message;
                 Logger.WriteToLog(ex.Message);
            }
            finally
            {
                if (songListReader != null)
                {
                    songListReader.Close();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns all Song rows ordered by Title in a DataTable named "Songs" for direct data
        /// binding; errors propagate to the caller.
        /// </summary>
        public DataTable GetSongs()
        {
            DataTable songList = null;
            
            try
            {
                String strSQL = "SELECT * from Song ORDER BY Title";
                SQLiteCommand cmd = new SQLiteCommand(strSQL, this.dbConn);
                
                // The adapter opens and runs the command itself while filling, and no transaction
                // is attached.
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                songList = new DataTable("Songs");
                da.Fill(songList);
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the exception's stack trace to this line.
                throw ex;
            }

            return songList;
        }

        /// <summary>
        /// Returns the number of rows in Song; a NULL or unconvertible scalar yields the 0
        /// fallback, and database errors propagate.
        /// </summary>
        public int GetSongCount()
        {
            int retVal = 0;

            try
            {
                String strSQL = "SELECT COUNT(*) from Song";
                SQLiteCommand cmd = new SQLiteCommand(strSQL, this.dbConn);
                retVal = Utils.getInt32Value(cmd.ExecuteScalar(), 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retVal;
        }
        
        /// <summary>
        /// Maps the current row of an already advanced reader to a Song; returns null only when the
        /// reader is null or its result set is empty.
        /// </summary>
        private Song GetSongFromReader(SQLiteDataReader reader)
        {
            Song retVal = null;
            
            // HasRows does not confirm that Read() was called, so callers must position the reader
            // first.
            if (reader == null || !reader.HasRows)
            {
                return null;
            }
            
            retVal = new Song();
            // The id is read outside any try, so a failure here propagates to the caller.
            retVal.SongID = Utils.getInt32Value(reader[0]);

            // Columns 0 to 12 are read by position, so they depend on the Song table's column
            // order returned by SELECT *; each read sits in its own try so one bad value falls
            // back to a default without losing the rest of the song.
            try
            {
                retVal.Title = Utils.getStringValue(reader[1]);
            }
            catch
            {
                retVal.Title = "";
            }

            try
            {
                retVal.SongKey = Utils.getStringValue(reader[2]);
            }
            catch
            {
                // Defaults come from Common so a row with an unreadable value still gives a usable
                // song.
                retVal.SongKey = Common.DefaultKey;
            }

            try
            {
                retVal.Tempo = Utils.getInt32Value(reader[3]);
            }
            catch
            {
                retVal.Tempo = Common.DefaultTempo;
            }

            try
            {
                retVal.MetronomeOn = Utils.getBoolValue(reader[4]);
            }
            catch
            {
                retVal.MetronomeOn = Common.DefaultShowMetronome;
            }

            try
            {
                retVal.Timing = Utils.getStringValue(reader[5]);
            }
            catch
            {
                retVal.Timing = Common.DefaultTiming;
            }

            try
            {
                retVal.Category = Utils.getStringValue(reader[6]);
            }
            catch
            {
                retVal.Category = "";
            }

            try
            {
                retVal.LyricSize = Utils.getInt32Value(reader[7]);
            }
            catch
            {
                retVal.LyricSize = Common.DefaultLyricSize;
            }

            try
            {
                retVal.ChordSize = Utils.getInt32Value(reader[8]);
            }
            catch
            {
                retVal.ChordSize = Common.DefaultChordSize;
            }

            try
            {
                retVal.SegmentTitleSize = Utils.getInt32Value(reader[9]);
            }
            catch
            {
                retVal.SegmentTitleSize = Common.DefaultSegmentTitleSize;
            }

            try
            {
                retVal.CenterAlign = Utils.getBoolValue(reader[10]);
            }
            catch
            {
                retVal.CenterAlign = Common.DefaultCenterAlign;
            }

            try
            {
                retVal.Body = Utils.getStringValue(reader[11]);
            }
            catch
            {
                retVal.Body = "";
            }

            try
            {
                retVal.Genre = Utils.getStringValue(reader[12]);
            }
            catch
            {
                retVal.Genre = Common.DefaultGenre;
            }

            // From here columns are read by name; if the column is absent or unconvertible the
            // catch supplies an empty string.
            try
            {
                retVal.Copyright = Utils.getStringValue(reader["Copyright"]);
            }
            catch
            {
                retVal.Copyright = "";
            }

            try
            {
                retVal.Copyright2 = Utils.getStringValue(reader["Copyright2"]);
            }
            catch
            {
                retVal.Copyright2 = "";
            }

            try
            {
                retVal.Copyright3 = Utils.getStringValue(reader["Copyright3"]);
            }
            catch
            {
                retVal.Copyright3 = "";
            }

            try
            {
                retVal.Comment = Utils.getStringValue(reader["Comments"]);
            }
            catch
            {
                retVal.Comment = "";
            }

            try
            {
                retVal.Artist = Utils.getStringValue(reader["Artist"]);
            }
            catch
            {
                retVal.Artist = "";
            }

            try
            {
                retVal.AlbumName = Utils.getStringValue(reader["Album"]);
            }
            catch
            {
                retVal.AlbumName = "";
            }

            try
            {
                retVal.Track = Utils.getStringValue(reader["Track"]);
            }
            catch
            {
                retVal.Track = "";
            }

            // An unreadable Year becomes 0.
            try
            {
                retVal.Year = Utils.getInt32Value(reader["Year"]);
            }
            catch
            {
                retVal.Year = 0;
            }

            // The five string, five bool and five int attribute columns each fall back
            // independently: "" for strings, false for bools, 0 for ints.
            try
            {
                retVal.sAtt1 = Utils.getStringValue(reader["StrAtt1"]);
            }
            catch
            {
                retVal.sAtt1 = "";
            }

            try
            {
                retVal.sAtt2 = Utils.getStringValue(reader["StrAtt2"]);
            }
            catch
            {
                retVal.sAtt2 = "";
            }

            try
            {
                retVal.sAtt3 = Utils.getStringValue(reader["StrAtt3"]);
            }
            catch
            {
                retVal.sAtt3 = "";
            }

            try
            {
                retVal.sAtt4 = Utils.getStringValue(reader["StrAtt4"]);
            }
            catch
            {
                retVal.sAtt4 = "";
            }

            try
            {
                retVal.sAtt5 = Utils.getStringValue(reader["StrAtt5"]);
            }
            catch
            {
                retVal.sAtt5 = "";
            }

            try
            {
                // The false passed here is the helper's fallback; the catch repeats it in case the
                // lookup or conversion throws.
                retVal.bAtt1 = Utils.getBoolValue(reader["BoolAtt1"], false);
            }
            catch
            {
                retVal.bAtt1 = false;
            }

            try
            {
                retVal.bAtt2 = Utils.getBoolValue(reader["BoolAtt2"], false);
            }
            catch
            {
                retVal.bAtt2 = false;
            }

            try
            {
                retVal.bAtt3 = Utils.getBoolValue(reader["BoolAtt3"], false);
            }
            catch
            {
                retVal.bAtt3 = false;
            }

            try
            {
                retVal.bAtt4 = Utils.getBoolValue(reader["BoolAtt4"], false);
            }
            catch
            {
                retVal.bAtt4 = false;
            }

            try
            {
                retVal.bAtt5 = Utils.getBoolValue(reader["BoolAtt5"], false);
            }
            catch
            {
                retVal.bAtt5 = false;
            }

            try
            {
                retVal.iAtt1 = Utils.getInt32Value(reader["IntAtt1"], 0);
            }
            catch
            {
                retVal.iAtt1 = 0;
            }

            try
            {
                retVal.iAtt2 = Utils.getInt32Value(reader["IntAtt2"], 0);
            }
            catch
            {
                retVal.iAtt2 = 0;
            }

            try
            {
                retVal.iAtt3 = Utils.getInt32Value(reader["IntAtt3"], 0);
            }
            catch
            {
                retVal.iAtt3 = 0;
            }

            try
            {
                retVal.iAtt4 = Utils.getInt32Value(reader["IntAtt4"], 0);
            }
            catch
            {
                retVal.iAtt4 = 0;
            }

            try
            {
                retVal.iAtt5 = Utils.getInt32Value(reader["IntAtt5"], 0);
            }
            catch
            {
                retVal.iAtt5 = 0;
            }

            // Alternates, attachments and attributes are not loaded here; callers add them when
            // needed.
            return retVal;
        }
        
        /// <summary>
        /// Loads one song by id with alternates, attachments, attributes, and Album and Artist
        /// values; returns null when the id is absent or any step throws.
        /// </summary>
        public Song GetSong(int songID)
        {
            Song retVal = null;
            SQLiteCommand cmd = null;
            SQLiteDataReader reader = null;

            try
            {
                String strSQL = "SELECT * from Song WHERE SongID = @SONG_ID";
                
                cmd = new SQLiteCommand(strSQL, this.dbConn);
                cmd.Parameters.AddWithValue("SONG_ID", songID);
                reader = cmd.ExecuteReader();
                // Only the first matching row is read.
                if (reader != null && reader.HasRows && reader.Read())
                {
                    retVal = this.GetSongFromReader(reader);
                }
                
                if (retVal != null)
                {
                    // An empty TransposeKey is set to the song's own key so transposition starts
                    // from no shift.
                    if (String.IsNullOrEmpty(retVal.TransposeKey))
                    {
                        retVal.TransposeKey = retVal.SongKey;
                    }

                    // Set the Alternates
                    List<SongSearchParameter> altParams = new List<SongSearchParameter>();
                    // Same alternate lookup as GetAllSongs, run while reader is still open.
                    altParams.Add(new SongSearchParameter("SongAlternate.SongID", "SongID", retVal.SongID));
                    DB_Result songAltsResult = this.SearchSongAlternates(altParams);
                    if ((songAltsResult != null) &&
                        (songAltsResult.Status == DBCommandStatus.Success) &&
                         songAltsResult.HasResults)
                    {
                        foreach (SongAlternate sa in songAltsResult.Results)
                        {
                            retVal.AddSongAlternate(sa);
                        }
                    }
                    
                    // Set the Attachments
                    List<SongAttachment> songAttachments = this.GetSongAttachments(retVal.SongID);
                    // Attachments are appended to the song's existing list.
                    if (songAttachments != null)
                    {
                        for (int b = 0; b < songAttachments.Count; b++)
                        {
                            retVal.SongAttachments.Add(songAttachments[b]);
                        }
                    }
                    
                    // Set the Attributes
                    DB_Result songAttributeResult = this.GetSongAttibutesForSong(retVal.SongID);
                    // Attributes are added only when DB_Result.ValidateResult returns a positive
                    // value.
                    if (DB_Result.ValidateResult(songAttributeResult) > 0)
                    {
                        foreach (SongAttribute attribute in songAttributeResult.Results)
                        {
                            retVal.AddSongAttribute(attribute);
                        }
                    }

                    // Set the Album and Artist
                    DB_Result albumResult = this.GetConfigItem("Album");
                    if (DB_Result.ValidateResult(albumResult) > 0)
                    {
                        // Only the first result is used; a result that is not a ConfigItem is
                        // ignored.
                        ConfigItem item = albumResult.Results[0] as ConfigItem;
                        if (item != null)
                        {
                            // When present, the "Album" config item replaces the AlbumName read
                            // from the song row.
                            retVal.AlbumName = item.ConfigItemValue;
                        
                        }
                    }

                    DB_Result artistResult = this.GetConfigItem("Artist");
                    if (DB_Result.ValidateResult(artistResult) > 0)
                    {
                        ConfigItem item = artistResult.Results[0] as ConfigItem;
                        if (item != null)
                        {
                            // Likewise, the "Artist" config item replaces the Artist read from the
                            // row.
                            retVal.Artist = item.ConfigItemValue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the DB_Result methods, this one reports failure to the user in a dialog,
                // logs the message and returns whatever retVal holds.
                String msg = "Sorry!  An error occurred opening the song." + Environment.NewLine +
                             "More information may be found in the application log located at: " + Environment.NewLine +
                             Common.logFile;
                // Shows a modal MessageBox, so this call needs a UI thread.
                MessageBox.Show(msg, "liveChord - Open Song", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.WriteToLog(ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
                        
            // Null means either not found or failed; the caller cannot tell which from the return
            // value.
            return retVal;
        }

        /// <summary>
        /// Loads every song with the same enrichment GetSong performs, but reports errors in the
        /// DB_Result instead of a dialog.
        /// </summary>
        public DB_Result GetAllSongsWithDetails()
        {
            DB_Result retVal = new DB_Result();
            Song song = null;
            SQLiteCommand cmd = null;
            SQLiteDataReader reader = null;

            try
            {
                // SQLite treats the bare column as a boolean, so only rows whose SongID is
                // non-zero and non-NULL are returned.
                String strSQL = "SELECT * from Song WHERE SongID";
                
                cmd = new SQLiteCommand(strSQL, this.dbConn);

                reader = cmd.ExecuteReader();
                // Results is not replaced here, so songs are added to the list DB_Result supplies.
                if (reader != null && reader.HasRows)
                {
                    // Loop through and get all songs
                    while (reader.Read())
                    {
                        song = this.GetSongFromReader(reader);
                        if (song != null)
                        {
                            // Each song is enriched in the same order as GetSong: transpose key,
                            // alternates, attachments, attributes, then Album and Artist.
                            if (String.IsNullOrEmpty(song.TransposeKey))
                            {
                                song.TransposeKey = song.SongKey;
                            }

                            // Set the Alternates
                            List<SongSearchParameter> altParams = new List<SongSearchParameter>();
                            altParams.Add(new SongSearchParameter("SongAlternate.SongID", "SongID", song.SongID));
                            DB_Result songAltsResult = this.SearchSongAlternates(altParams);
                            if ((songAltsResult != null) &&
                                (songAltsResult.Status == DBCommandStatus.Success) &&
                                 songAltsResult.HasResults)
                            {
                                foreach (SongAlternate sa in songAltsResult.Results)
                                {
                                    song.AddSongAlternate(sa);
                                }
                            }
                    
                            // Set the Attachments
                            List<SongAttachment> songAttachments = this.GetSongAttachments(song.SongID);
                            if (songAttachments != null)
                            {
                                for (int b = 0; b < songAttachments.Count; b++)
                                {
                                    song.SongAttachments.Add(songAttachments[b]);
                                }
                            }
                    
                            // Set the Attributes
                            DB_Result songAttributeResult = this.GetSongAttibutesForSong(song.SongID);
                            if (DB_Result.ValidateResult(songAttributeResult) > 0)
                            {
                                foreach (SongAttribute attribute in songAttributeResult.Results)
                                {
                                    song.AddSongAttribute(attribute);
                                }
                            }

                            // Set the Album and Artist
                            DB_Result albumResult = this.GetConfigItem("Album");
                            if (DB_Result.ValidateResult(albumResult) > 0)
                            {
                                ConfigItem item = albumResult.Results[0] as ConfigItem;
                                if (item != null)
                                {
                                    song.AlbumName = item.ConfigItemValue;
                        
                                }
                            }

                            DB_Result artistResult = this.GetConfigItem("Artist");
                            if (DB_Result.ValidateResult(artistResult) > 0)
                            {
                                ConfigItem item = artistResult.Results[0] as ConfigItem;
                                if (item != null)
                                {
                                    song.Artist = item.ConfigItemValue;
                                }
                            }
                            
                            retVal.Results.Add(song);
                        }
                    }
                }
                else
                {
                    // No songs found
                    retVal.Status = DBCommandStatus.Success;
                    // An empty table is reported as Success with an explanatory comment.
                    retVal.Comments = "No songs were found.";
                }
            }
            catch (Exception ex)
            {
                // The user-facing text goes into Comments; the full exception object goes to the
                // log.
                String msg = "Sorry!  An error occurred opening the song(s)." + Environment.NewLine +
                             "More information may be found in the application log located at: " + Environment.NewLine +
                             Common.logFile;
                retVal.Status = DBCommandStatus.Failed;
                retVal.Comments = msg;
                Logger.WriteToLog(ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Runs a search built from a token list plus an optional any-of attribute filter,
        /// returning matching songs ordered by Title; alternates and attachments are not loaded.
        /// </summary>
        public DB_Result SearchSongs(List<SongSearchParameter> searchParameters, List<SongAttribute> songAttributes)
        {
            DB_Result retVal = new DB_Result();
            SQLiteCommand cmd = null;
            SQLiteDataReader reader = null;
            Song song = null;
            // Collects bound values in the order placeholders are generated; AddSearchParameter
            // names them from this list's count.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            try
            {
                String sqlStatement = "SELECT * from Song ";
                // Tokens are emitted in list order, so callers must supply connectors and groups
                // between conditions themselves; a null list throws and yields Status Failed.
                if (searchParameters.Count > 0)
                {
                    sqlStatement += "WHERE ";
                    foreach (SongSearchParameter sp in searchParameters)
                    {
                        if (sp.ParameterSearchType == SongSearchParameter.SearchType.Contains)
                        {
                            // The column name is inserted into the SQL text as given while the
                            // value is bound; for example Contains on Title with "love" emits
                            // (Title LIKE '%' || @SEARCH_PARAM0 || '%').
                            sqlStatement += "(" + sp.ParameterColumnName + " LIKE '%' || " + this.AddSearchParameter(parameters, sp.ParameterValue) + " || '%')";
                        }
                        else if (sp.ParameterSearchType == SongSearchParameter.SearchType.StartsWith)
                        {
                            // StartsWith puts the wildcard only after the value, for example
                            // (Title LIKE @SEARCH_PARAM0 || '%').
                            sqlStatement += "(" + sp.ParameterColumnName + " LIKE " + this.AddSearchParameter(parameters, sp.ParameterValue) + " || '%')";
                        }
                        else if (sp.ParameterSearchType == SongSearchParameter.SearchType.EndsWith)
                        {
                            // EndsWith puts the wildcard only before the value.
                            sqlStatement += "(" + sp.ParameterColumnName + " LIKE '%' || " + this.AddSearchParameter(parameters, sp.ParameterValue) + ")";
                        }
                        else if (sp.ParameterSearchType == SongSearchParameter.SearchType.Exact)
                        {
                            // Exact compares with = against the bound text value.
                            sqlStatement += "(" + sp.ParameterColumnName + " = " + this.AddSearchParameter(parameters, sp.ParameterValue) + ")";
                        }
                        else if (sp.ParameterSearchType == SongSearchParameter.SearchType.Logical_AND)
                        {
                            // Connectors carry their own spaces; for example [Contains Title,
                            // Logical_AND, StartsWith Artist] gives (Title LIKE ...) AND (Artist
                            // LIKE ...).
                            sqlStatement += " AND ";
                        }
                        else if (sp.ParameterSearchType == SongSearchParameter.SearchType.Logical_OR)
                        {
                            sqlStatement += " OR ";
                        }
                        else if (sp.ParameterSearchType == SongSearchParameter.SearchType.StartGroup)
                        {
                            // Group tokens only add parentheses; callers must balance StartGroup
                            // with EndGroup.
                            sqlStatement += " (";
                        }
                        else if (sp.ParameterSearchType == SongSearchParameter.SearchType.EndGroup)
                        {
                            sqlStatement += ") ";
                        }
                    }
                }

                // A trailing " AND " (five characters) is trimmed so a list that ends with a
                // connector still parses; a trailing OR is not trimmed.
                if (sqlStatement.EndsWith(" AND "))
                {
                    sqlStatement = sqlStatement.Substring(0, sqlStatement.Length - 5);
                }
                // Attribute names add a sub-select that keeps songs carrying at least one of the
                // named attributes.
                if ((songAttributes != null) && (songAttributes.Count > 0))
                {
                    // With no search tokens the attribute filter becomes the whole WHERE clause.
                    if(!sqlStatement.Contains("WHERE"))
                    {
                        sqlStatement += "WHERE ";
                    }
                    else
                    {
                        // Index just past "WHERE"; the existing conditions are wrapped in
                        // parentheses so an OR inside them cannot bind across the AND added next.
                        int whereNdx = sqlStatement.IndexOf("WHERE") + 5;
                        // Example: "WHERE (Title LIKE ...) OR (Artist LIKE ...)" becomes "WHERE
                        // ((Title LIKE ...) OR (Artist LIKE ...)) AND ".
                        sqlStatement = sqlStatement.Substring(0, whereNdx) + " (" + sqlStatement.Substring(whereNdx) + ") AND ";
                    }
                    sqlStatement += "SongID in (SELECT SongID FROM SongAttributes sas JOIN SongAttribute sa ON sas.SongAttributeID = sa.SongAttributeID WHERE ";
                    
                    // The clause starts as "(" so the first name gets no OR; later names are
                    // prefixed with " OR ", for example ( sa.SongAttributeName = @SEARCH_PARAM1
                    // OR  sa.SongAttributeName = @SEARCH_PARAM2 ).
                    String clause = "(";
                    foreach (SongAttribute attribute in songAttributes)
                    {
                        if (clause != "(")
                        {
                            clause += " OR ";
                        }
                        clause += " sa.SongAttributeName = " + this.AddSearchParameter(parameters, attribute.AttributeName) + " ";
                    }
                    // The closing "))" ends both the OR group and the IN sub-select.
                    sqlStatement += clause + "))";
                }

                sqlStatement += " ORDER BY Title";
                
                // Execute the SQL statement
                cmd = new SQLiteCommand(sqlStatement, this.dbConn); 
                // All bound values are added at once; their names match the placeholders already
                // placed in the SQL text.
                cmd.Parameters.AddRange(parameters.ToArray());

                reader = cmd.ExecuteReader();
                if (reader != null && reader.HasRows)
                {
                    retVal.Results = new SortablSearchableBindingList<object>();
                    while (reader.Read())
                    {
                        // Get all the songs returned by the search criteria
                        song = this.GetSongFromReader(reader);
                        if (song != null)
                        {
                            // Search results are reset as not belonging to a song set, as in
                            // GetAllSongs.
                            song.IsInSongSet = false;
                            retVal.Results.Add(song);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller gets a generic message; the exception text goes only to the log.
                retVal.Status = DBCommandStatus.Failed;
                retVal.Comments = "Failed to locate any songs matching the search criteria." + Environment.NewLine +
                             "An error occurred.";
                Logger.WriteToLog(ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Registers a value as the next bound parameter and returns its placeholder name for the
        /// SQL text.
        /// </summary>
        private String AddSearchParameter(List<SQLiteParameter> parameters, object value)
        {
            // Names come from the current count, so successive calls give @SEARCH_PARAM0,
            // @SEARCH_PARAM1 and so on, each unique within one statement.
            String paramName = "@SEARCH_PARAM" + parameters.Count;
            // The value is bound as text through Convert.ToString, so numeric values such as a
            // SongID are compared as strings.
            parameters.Add(new SQLiteParameter(paramName, Convert.ToString(value)));
            return paramName;
        }

        #endregion
    }
}
