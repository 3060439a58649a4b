/*
 * Copies an older liveChord database into the new one, in an order that puts each row's parents
 * before the row itself. Reads go through the Get methods against oldConn, using the version found
 * in the old configuration. Writes go through this instance's Add methods. Dictionaries from old
 * ID to new ID link attachments, set entries and group memberships to their copied songs, types,
 * formats, sets, contacts and groups.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {
        #region Private Methods

        /// <summary>
        /// Copies the data of the older database file OldDbFile into the new database. Rows that
        /// refer to each other are linked through the IDs the new database gives them. Errors are
        /// logged, not thrown, so the new database still gets its defaults.
        /// </summary>
        private void CopyOldData()
        {
            // Declared outside the try so that finally can close the connection even when the open
            // fails.
            SQLiteConnection oldConn = null;

            try
            {
                SQLiteConnectionStringBuilder oldBldr = new SQLiteConnectionStringBuilder();
                oldBldr.DataSource = OldDbFile;

                // The old file is opened with the same PASSWORD value as the new database, and
                // with no password when it is empty.
                if (!string.IsNullOrEmpty(PASSWORD))
                {
                    oldBldr.Password = PASSWORD;
                }

                oldConn = new SQLiteConnection(oldBldr.ToString());
                oldConn.Open();

                SplashScreen.UdpateStatusText("Copying your existing liveChord data...");

                // A 1.0 file has no Config table, so the read fails and the version stays "1.0".
                string version = "1.0";
                // The configuration is read with CurrentDbVersion, because the old file's own
                // version is not known until its DB_Version row has been read.
                DB_Result configItems = GetAllConfigValues(oldConn, null, CurrentDbVersion);
                foreach (ConfigItem configItem in configItems.Results)
                {
                    // If several DB_Version rows exist, the last one read wins.
                    if (configItem.ConfigItemName == "DB_Version")
                    {
                        version = configItem.ConfigItemValue;
                    }
                }

                // Open() writes the current DB_Version after the copy.
                foreach (ConfigItem configItem in configItems.Results)
                {
                    AddConfigItem(configItem, true);
                }

                foreach (KeyWord keyWord in GetAllKeyWords(oldConn, null, version).Results)
                {
                    AddKeyWord(keyWord, true);
                }

                foreach (Genre genre in GetAllGenres(oldConn, null, version).Results)
                {
                    AddGenre(genre, true);
                }

                foreach (AgendaTheme agendaTheme in GetAllAgendaThemes(oldConn, null, version).Results)
                {
                    AddAgendaTheme(agendaTheme, true);
                }

                foreach (State state in GetAllStates(oldConn, null, version).Results)
                {
                    AddState(state, true);
                }

                // Attachment types and formats: old ID -> new ID.
                Dictionary<int, int> typeIDs = new Dictionary<int, int>();
                // Only types whose add returns a row are mapped. The new ID is taken from the
                // first returned row.
                foreach (SongAttachmentType attachmentType in GetAllSongAttachmentTypes(oldConn, null, version).Results)
                {
                    DB_Result typeResult = AddSongAttachmentType(attachmentType, true);
                    if (typeResult.HasResults)
                    {
                        typeIDs[attachmentType.AttachmentTypeID] = ((SongAttachmentType)typeResult.Results[0]).AttachmentTypeID;
                    }
                }

                Dictionary<int, int> formatIDs = new Dictionary<int, int>();
                foreach (SongAttachmentFormat attachmentFormat in GetAllSongAttachmentFormats(oldConn, null, version).Results)
                {
                    // AddSongAttachmentFormat returns the new ID directly, so every format read
                    // gets a mapping.
                    formatIDs[attachmentFormat.AttachmentFormatID] = AddSongAttachmentFormat(attachmentFormat, true);
                }

                // Songs: old ID -> new ID.
                Dictionary<int, int> songIDs = new Dictionary<int, int>();
                foreach (Song song in GetAllSongs(oldConn, null, version).Results)
                {
                    DB_Result songResult = AddSong(song, false, true);
                    if (songResult.HasResults)
                    {
                        songIDs[song.SongID] = ((Song)songResult.Results[0]).SongID;
                    }
                }

                int newID;
                foreach (SongAttachment attachment in GetAllSongAttachments(oldConn, null, version).Results)
                {
                    // An attachment whose song was not copied is dropped. A type or format with no
                    // mapping keeps its old ID. For example, if old song 12 became song 3, an
                    // attachment with SongID 12 is saved with SongID 3.
                    if (songIDs.TryGetValue(attachment.SongID, out newID))
                    {
                        attachment.SongID = newID;
                        if (typeIDs.TryGetValue(attachment.AttachmentTypeID, out newID))
                        {
                            attachment.AttachmentTypeID = newID;
                        }
                        if (formatIDs.TryGetValue(attachment.AttachmentFormatID, out newID))
                        {
                            attachment.AttachmentFormatID = newID;
                        }
                        AddSongAttachment(attachment, true);
                    }
                }

                // Song sets: old ID -> new ID.
                Dictionary<int, int> songSetIDs = new Dictionary<int, int>();
                foreach (SongSet songSet in GetAllSongSets(oldConn, null, version).Results)
                {
                    songSetIDs[songSet.SongSetID] = AddSongSet(songSet, true);
                }

                foreach (SongSetSong songSetSong in GetAllSongSetSongs(oldConn, null, version).Results)
                {
                    if (songIDs.TryGetValue(songSetSong.SongID, out newID))
                    {
                        songSetSong.SongID = newID;
                        // The indexer requires the set to have been copied. A missing set throws
                        // KeyNotFoundException, and the catch below then ends the copy before
                        // contacts, groups and SMTP settings.
                        songSetSong.SongSetID = songSetIDs[songSetSong.SongSetID];
                        AddSongSetSong(songSetSong, true);
                    }
                }

                // Contacts and groups: old ID -> new ID, then the memberships.
                Dictionary<int, int> contactIDs = new Dictionary<int, int>();
                foreach (Contact contact in GetAllContacts(oldConn, null, version).Results)
                {
                    Contact newContact = AddContact(contact, true);
                    // A null return means the contact was not added; it gets no mapping, and its
                    // memberships are skipped below.
                    if (newContact != null)
                    {
                        contactIDs[contact.ID] = newContact.ID;
                    }
                }

                Dictionary<int, int> groupIDs = new Dictionary<int, int>();
                foreach (ContactGroup contactGroup in GetAllContactGroups(oldConn, null).Results)
                {
                    ContactGroup newGroup = AddContactGroup(contactGroup, true);
                    if (newGroup != null)
                    {
                        groupIDs[contactGroup.ID] = newGroup.ID;
                    }
                }

                int groupID;
                foreach (GroupContact groupContact in GetAllGroupContacts(oldConn, null, version).Results)
                {
                    // A membership is copied only when both the contact and the group were mapped.
                    if (contactIDs.TryGetValue(groupContact.memberID, out newID) && groupIDs.TryGetValue(groupContact.groupID, out groupID))
                    {
                        AddContactToGroup(newID, groupID, true);
                    }
                }

                DB_Result smtpResult = GetSMTPConfig(oldConn, null, version);
                if (smtpResult.HasResults)
                {
                    // The as-cast yields null when the first result is not an SmtpConfig.
                    SaveSMTPConfiguration(smtpResult.Results[0] as SmtpConfig);
                }
            }
            catch (Exception ex)
            {
                // The copy stops at the step that failed and the method returns normally, so
                // callers carry on with the new database.
                Logger.WriteToLog("Failed to copy the data of " + OldDbFile + "." + Environment.NewLine + ex.Message);
            }
            finally
            {
                if (oldConn != null)
                {
                    oldConn.Close();
                }
            }
        }

        #endregion
    }
}
