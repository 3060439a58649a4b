/*
 * Reads and writes team members (the Member table), teams (MemberGroups) and the links between
 * them (GroupMembers) through the shared connection and transaction fields of SQLiteData.
 * GetContactFromReader turns the current reader row into a Contact, and every query that yields
 * members goes through it. After an insert or update, the single-row writers read the row back
 * with GetContactByID or GetContactGroupByID, so callers get stored values rather than their own
 * input. The batch and team-level writers call StartTransaction before their commands and end with
 * Commit or Rollback. The per-item helpers AddContactToGroup and RemoveContactFromGroup report
 * failure as false instead of throwing, and those false results drive the rollbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {

        #region Private methods

        /// <summary>
        /// Maps the row the reader is positioned on into a new Contact, or returns null for a null
        /// reader or one with no rows. The caller must already have called Read(). Only the ID read
        /// is unguarded, so a failure there propagates to the caller; every other column is wrapped
        /// separately, so a failure in one column leaves the rest intact.
        /// </summary>
        private Contact GetContactFromReader(SQLiteDataReader reader)
        {
            Contact contact = null;
            if (reader == null || reader.HasRows == false)
            {
                return null;
            }

            contact = new Contact();
            
            // The ID is read outside any try block, so a row whose mr_id cannot be read throws
            // instead of yielding a half-filled Contact.
            contact.ID = Utils.getInt32Value(reader["mr_id"]);

            // Email
            try
            {
                // Each text field follows the same pattern: any exception while reading or
                // converting the column sets the field to an empty string, so a result set missing
                // one column still produces a Contact.
                contact.EmailAddress = Utils.getStringValue(reader["mr_email_address"]);
            }
            catch
            {
                contact.EmailAddress = "";
            }

            // Last Name
            try
            {
                contact.LastName = Utils.getStringValue(reader["mr_last_name"]);
            }
            catch
            {
                contact.LastName = "";
            }

            // First Name
            try
            {
                contact.FirstName = Utils.getStringValue(reader["mr_first_name"]);
            }
            catch
            {
                contact.FirstName = "";
            }

            // Address 1
            try
            {
                contact.Address1 = Utils.getStringValue(reader["mr_address1"]);
            }
            catch
            {
                contact.Address1 = "";
            }

            // Address 2
            try
            {
                contact.Address2 = Utils.getStringValue(reader["mr_address2"]);
            }
            catch
            {
                contact.Address2 = "";
            }

            // Address 3
            try
            {
                contact.Address3 = Utils.getStringValue(reader["mr_address3"]);
            }
            catch
            {
                contact.Address3 = "";
            }

            // City
            try
            {
                contact.City = Utils.getStringValue(reader["mr_city"]);
            }
            catch
            {
                contact.City = "";
            }

            // State Code
            try
            {
                contact.StateCode = Utils.getStringValue(reader["mr_state_cd"]);
            }
            catch
            {
                contact.StateCode = "";
            }

            // Zip Code
            try
            {
                contact.PostalCode = Utils.getStringValue(reader["mr_postal_cd"]);
            }
            catch
            {
                contact.PostalCode = "";
            }

            // Country Code
            try
            {
                contact.CountryCode = Utils.getStringValue(reader["mr_country_cd"]);
            }
            catch
            {
                contact.CountryCode = "";
            }

            // Phone 1
            try
            {
                contact.Phone1 = Utils.getStringValue(reader["mr_phone_1"]);
            }
            catch
            {
                contact.Phone1 = "";
            }

            // Phone 2
            try
            {
                contact.Phone2 = Utils.getStringValue(reader["mr_phone_2"]);
            }
            catch
            {
                contact.Phone2 = "";
            }

            // Birthday
            try
            {
                // A birthday that cannot be read falls back to DateTime.MinValue rather than an
                // empty value, because the field is a DateTime.
                contact.BirthDay = Utils.getDateTimeValue(reader["mr_birthday"]);
            }
            catch
            {
                contact.BirthDay = DateTime.MinValue;
            }

            // Comments
            try
            {
                contact.Comments = Utils.getStringValue(reader["mr_comments"]);
            }
            catch
            {
                contact.Comments = "";
            }

            // Include Chords
            try
            {
                // An unreadable flag falls back to false, so the contact is treated as not opted
                // in.
                contact.IncludeChords = Utils.getBoolValue(reader["mr_include_chords"]);
            }
            catch
            {
                contact.IncludeChords = false;
            }

            return contact;
        }
        
        #endregion

        #region Contacts

        /// <summary>
        /// Inserts one Member row and returns it as re-read from the database, or null if the
        /// insert did not affect exactly one row or no new id could be found. A null contact throws
        /// before any status text or SQL. showStatus only controls the splash-screen message.
        /// </summary>
        public Contact AddContact(Contact contact, bool showStatus)
        {
            Contact returnedContact = null;
            if (contact == null)
            {
                throw new Exception("No contact was provided to add.");
            }

            if (showStatus)
            {
                SplashScreen.UdpateStatusText("Adding team member: " + contact.DisplayName + "...");
            }


            // The 15 values are passed as parameters, so text such as quotes in names or comments
            // goes into the row as data rather than as SQL.
            string sql = "INSERT INTO Member (mr_email_address, mr_last_name, mr_first_name, mr_address1, mr_address2, mr_address3, mr_city, mr_state_cd, mr_postal_cd, mr_country_cd, mr_phone_1, mr_phone_2, mr_birthday, mr_comments, mr_include_chords) VALUES (@EMAIL_ADDRESS, @LAST_NAME, @FIRST_NAME, @ADDRESS_1, @ADDRESS_2, @ADDRESS_3, @CITY, @STATE_CODE, @POSTAL_CODE, @COUNTRY_CODE, @PHONE_1, @PHONE_2, @BIRTHDAY, @COMMENTS, @INCLUDE_CHORDS)";
            SQLiteCommand cmd = new SQLiteCommand(sql, dbConn);

            cmd.Parameters.AddWithValue("EMAIL_ADDRESS", contact.EmailAddress);
            cmd.Parameters.AddWithValue("LAST_NAME", contact.LastName);
            cmd.Parameters.AddWithValue("FIRST_NAME", contact.FirstName);
            cmd.Parameters.AddWithValue("ADDRESS_1", contact.Address1);
            cmd.Parameters.AddWithValue("ADDRESS_2", contact.Address2);
            cmd.Parameters.AddWithValue("ADDRESS_3", contact.Address3);
            cmd.Parameters.AddWithValue("CITY", contact.City);
            cmd.Parameters.AddWithValue("STATE_CODE", contact.StateCode);
            cmd.Parameters.AddWithValue("POSTAL_CODE", contact.PostalCode);
            cmd.Parameters.AddWithValue("COUNTRY_CODE", contact.CountryCode);
            cmd.Parameters.AddWithValue("PHONE_1", contact.Phone1);
            cmd.Parameters.AddWithValue("PHONE_2", contact.Phone2);
            cmd.Parameters.AddWithValue("BIRTHDAY", contact.BirthDay);
            cmd.Parameters.AddWithValue("COMMENTS", contact.Comments);
            cmd.Parameters.AddWithValue("INCLUDE_CHORDS", contact.IncludeChords);
            // The command joins the shared transaction only when one is open; otherwise the insert
            // runs on its own.
            if (transaction != null)
            {
                cmd.Transaction = transaction;
            }

            int rowsAffected = cmd.ExecuteNonQuery();

            // The new row's id is taken as the highest mr_id in the table. The same command object
            // is reused, so the insert parameters are cleared first.
            if (rowsAffected == 1)
            {
                cmd.Parameters.Clear();
                sql = "SELECT MAX(mr_id) FROM Member";
                cmd.CommandText = sql;

                object result = cmd.ExecuteScalar();
                int id = Utils.getInt32Value(result);
                // A value of -1 from getInt32Value is treated as no id, and then null is returned
                // even though the row was inserted.
                if (id != -1)
                {
                    returnedContact = this.GetContactByID(id);
                }
            }

            return returnedContact;
        }

        /// <summary>
        /// Overwrites every column of the Member row whose mr_id equals contact.ID, then returns
        /// the row re-read by GetContactByID. If no row has that id, rowsAffected is 0 and null is
        /// returned without an error.
        /// </summary>
        public Contact UpdateContact(Contact contact)
        {
            Contact returnedContact = null;

            if (contact == null)
            {
                throw new Exception("No contact was provided to update.");
            }

            string sql = "UPDATE Member Set mr_email_address = @EMAIL_ADDRESS, mr_last_name = @LAST_NAME, mr_first_name = @FIRST_NAME, mr_address1 = @ADDRESS_1, mr_address2 = @ADDRESS_2, mr_address3 = @ADDRESS_3, mr_city = @CITY, mr_state_cd = @STATE_CODE, mr_postal_cd = @POSTAL_CODE, mr_country_cd = @COUNTRY_CODE, mr_phone_1 = @PHONE_1, mr_phone_2 = @PHONE_2, mr_birthday = @BIRTHDAY, mr_comments = @COMMENTS, mr_include_chords = @INCLUDE_CHORDS WHERE mr_id = @MEMBER_ID";
            SQLiteCommand cmd = new SQLiteCommand(sql, dbConn);

            // Parameters are matched by name, so MEMBER_ID being added first does not matter for
            // the WHERE clause at the end of the statement.
            cmd.Parameters.AddWithValue("MEMBER_ID", contact.ID);
            cmd.Parameters.AddWithValue("EMAIL_ADDRESS", contact.EmailAddress);
            cmd.Parameters.AddWithValue("LAST_NAME", contact.LastName);
            cmd.Parameters.AddWithValue("FIRST_NAME", contact.FirstName);
            cmd.Parameters.AddWithValue("ADDRESS_1", contact.Address1);
            cmd.Parameters.AddWithValue("ADDRESS_2", contact.Address2);
            cmd.Parameters.AddWithValue("ADDRESS_3", contact.Address3);
            cmd.Parameters.AddWithValue("CITY", contact.City);
            cmd.Parameters.AddWithValue("STATE_CODE", contact.StateCode);
            cmd.Parameters.AddWithValue("POSTAL_CODE", contact.PostalCode);
            cmd.Parameters.AddWithValue("COUNTRY_CODE", contact.CountryCode);
            cmd.Parameters.AddWithValue("PHONE_1", contact.Phone1);
            cmd.Parameters.AddWithValue("PHONE_2", contact.Phone2);
            cmd.Parameters.AddWithValue("BIRTHDAY", contact.BirthDay);
            cmd.Parameters.AddWithValue("COMMENTS", contact.Comments);
            cmd.Parameters.AddWithValue("INCLUDE_CHORDS", contact.IncludeChords);
            if (transaction != null)
            {
                cmd.Transaction = transaction;
            }

            int rowsAffected = cmd.ExecuteNonQuery();

            // Only an exact single-row match counts as success; the returned Contact holds stored
            // values, not the caller's object.
            if (rowsAffected == 1)
            {
                returnedContact = this.GetContactByID(contact.ID);
            }

            return returnedContact;
        }

        /// <summary>
        /// Deletes one Member row by id and returns true only when exactly one row went away. Only
        /// after that are its group links removed.
        /// </summary>
        public bool DeleteContact(int contactID)
        {
            bool returVal = false;

            string sql = "DELETE FROM Member WHERE mr_id = @MEMBER_ID";
            SQLiteCommand cmd = new SQLiteCommand(sql, dbConn);

            cmd.Parameters.AddWithValue("MEMBER_ID", contactID);
            if (transaction != null)
            {
                cmd.Transaction = transaction;
            }

            int rowsAffected = cmd.ExecuteNonQuery();

            returVal = (rowsAffected == 1);
            if (returVal)
            {
                // Passing -1 as the group makes RemoveContactFromGroup drop every link for this
                // member, whatever the team. Its result is not checked, so this method still
                // returns true.
                this.RemoveContactFromGroup(contactID, -1);
            }

            return returVal;
        }

        /// <summary>
        /// Returns the Member row with the given id as a Contact, or null when no row matches. The
        /// command joins the shared transaction when one is open, so rows written earlier in that
        /// transaction are visible.
        /// </summary>
        public Contact GetContactByID(int contactID)
        {
            Contact returnedContact = null;

            string sql = "SELECT * FROM Member WHERE mr_id = @MEMBER_ID";
            SQLiteCommand cmd = new SQLiteCommand(sql, dbConn);
            if (transaction != null)
            {
                cmd.Transaction = transaction;
            }

            cmd.Parameters.AddWithValue("MEMBER_ID", contactID);

            SQLiteDataReader reader = cmd.ExecuteReader();
            if (reader != null)
            {
                // Only the first row is mapped. The reader is closed whether or not a row was
                // found.
                if (reader.Read())
                {
                    returnedContact = this.GetContactFromReader(reader);
                }
                reader.Close();
            }

            return returnedContact;
        }

        /// <summary>
        /// Returns the members linked to a team through GroupMembers. The result is null, not an
        /// empty list, when the team has no members or when any exception occurs, so callers must
        /// check for null.
        /// </summary>
        public List<IContact> GetContactsForGroup(int groupID)
        {
            List<IContact> contacts = null;
            Contact contact = null;
            SQLiteDataReader reader = null;

            try
            {
                string sql = "Select m.* from Member m JOIN GroupMembers gm on gm.mr_id = m.mr_id WHERE mr_group_id = @GROUP_ID";
                SQLiteCommand cmd = new SQLiteCommand(sql, dbConn);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                cmd.Parameters.AddWithValue("GROUP_ID", groupID);
                reader = cmd.ExecuteReader();
                // The list is created only when the reader has rows. For a team with no links the
                // method returns null.
                if (reader != null && reader.HasRows)
                {
                    contacts = new List<IContact>();
                    while (reader.Read())
                    {
                        contact = this.GetContactFromReader(reader);
                        if (contact != null)
                        {
                            contacts.Add(contact);
                        }
                    }
                }
            }
            catch
            {
                // Any exception is swallowed and reported as null, which looks the same to callers
                // as a team with no members.
                contacts = null;
            }
            finally
            {
                // The reader is closed in finally, so it is released even when mapping a row
                // throws.
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return contacts;
        }

        /// <summary>
        /// Loads every Member row into a DB_Result for binding. Results stays null when the table
        /// is empty. On failure, Status is set to Failed, Comments holds the exception message, and
        /// the message is logged.
        /// </summary>
        public DB_Result GetAllContacts(SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            DB_Result returnResult = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand cmd = null;
            string sql = "";

            try
            {
                // A null conn falls back to the shared dbConn, and with neither available the
                // method fails through the catch below instead of throwing to the caller.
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

                // A null trans falls back to the shared transaction, which may itself be null;
                // assigning null to cmd.Transaction then runs the query outside any transaction.
                if (trans == null)
                {
                    trans = transaction;
                }

                if (string.IsNullOrEmpty(version) == false)
                {
                    version = version.ToLower();
                }

                sql = "SELECT * FROM Member";
                cmd = new SQLiteCommand(sql, conn);
                cmd.Transaction = trans;
                reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // Each row becomes a Contact, and rows that map to null are skipped, so
                        // the Results count can be lower than the row count.
                        returnResult.Results = new SortablSearchableBindingList<object>();
                        while (reader.Read())
                        {
                            Contact contact = this.GetContactFromReader(reader);
                            if (contact != null)
                            {
                                returnResult.Results.Add(contact);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                returnResult.Status = DBCommandStatus.Failed;
                returnResult.Comments = ex.Message;
                Logger.WriteToLog(ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Builds one list of IContact holding every member first and then every team, each team
        /// with its members attached. Nothing here catches exceptions, so a failing query throws to
        /// the caller. Example: 3 members and 2 teams give a list of 5, with the teams at indexes 3
        /// and 4.
        /// </summary>
        public List<IContact> GetAllContactsList()
        {
            List<IContact> contactList = new List<IContact>();
            SQLiteDataReader reader = null;
            string sql = "SELECT * FROM Member";
            SQLiteCommand cmd = new SQLiteCommand(sql, dbConn);
            if (transaction != null)
            {
                cmd.Transaction = transaction;
            }
            reader = cmd.ExecuteReader();

            if (reader != null)
            {
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        Contact contact = this.GetContactFromReader(reader);
                        if (contact != null)
                        {
                            contactList.Add(contact);
                        }
                    }
                }
                reader.Close();
            }

            // The same command object is reused for the team query after the first reader is
            // closed; it keeps the transaction set above.
            List<ContactGroup> groupList = null;
            sql = "SELECT mrg.* from membergroups mrg";
            cmd.CommandText = sql;
            reader = cmd.ExecuteReader();
            if (reader != null)
            {
                if (reader.HasRows)
                {
                    groupList = new List<ContactGroup>();
                    while (reader.Read())
                    {
                        int groupID = Utils.getInt32Value(reader["mr_group_id"]);
                        string groupName = Utils.getStringValue(reader["mr_group_name"]);
                        string groupDescription = Utils.getStringValue(reader["mr_group_desc"]);
                        // Teams are built from id and name, with the description set afterwards;
                        // their members are filled in below.
                        ContactGroup cGroup = new ContactGroup(groupID, groupName);
                        cGroup.GroupDescription = groupDescription;
                        groupList.Add(cGroup);
                    }
                }
                reader.Close();
            }
            if (groupList != null)
            {
                // Members are loaded per team after the team reader is closed. Contacts is null
                // for a team with no members, since GetContactsForGroup returns null then.
                for (int i = 0; i < groupList.Count; i++)
                {
                    groupList[i].Contacts = this.GetContactsForGroup(groupList[i].ID);
                    contactList.Add(groupList[i]);
                }
            }

            return contactList;
        }

        /// <summary>
        /// Loads every MemberGroups row as a ContactGroup holding id, name and description only;
        /// members are not loaded. Results stays null when there are no teams, and a failure sets
        /// Status to Failed with the exception message in Comments.
        /// </summary>
        public DB_Result GetAllContactGroups(SQLiteConnection conn, SQLiteTransaction xact)
        {
            DB_Result returnVal = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand cmd = null;
            try
            {
                // A null conn falls back to dbConn, and with neither available the exception is
                // caught below and reported in the result.
                if (conn == null)
                {
                    if (dbConn != null)
                    {
                        conn = dbConn;
                    }
                    else
                    {
                        throw new Exception("No connection provided for getting contact groups.");
                    }
                }

                if (xact == null)
                {
                    xact = transaction;
                }

                string sql = "SELECT * from membergroups";
                cmd = new SQLiteCommand(sql, conn);
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }
                
                reader = cmd.ExecuteReader();
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        // Each row becomes a ContactGroup in the same way as in
                        // GetAllContactsList.
                        returnVal.Results = new SortablSearchableBindingList<object>();
                        while (reader.Read())
                        {
                            int groupID = Utils.getInt32Value(reader["mr_group_id"]);
                            string groupName = Utils.getStringValue(reader["mr_group_name"]);
                            string groupDescription = Utils.getStringValue(reader["mr_group_desc"]);
                            ContactGroup cGroup = new ContactGroup(groupID, groupName);
                            cGroup.GroupDescription = groupDescription;
                            returnVal.Results.Add(cGroup);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                returnVal.Status = DBCommandStatus.Failed;
                returnVal.Comments = ex.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Loads the raw GroupMembers link rows, each as a GroupContact holding a team id and a
        /// member id, without resolving either to a Contact or ContactGroup. Empty tables leave
        /// Results null, and errors set Status to Failed.
        /// </summary>
        public DB_Result GetAllGroupContacts(SQLiteConnection conn, SQLiteTransaction xact, string version)
        {
            DB_Result returnVal = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand cmd = null;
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
                        throw new Exception("No connection provided for getting group contacts.");
                    }
                }

                if (xact == null)
                {
                    xact = transaction;
                }

                string sql = "SELECT * from GroupMembers";
                cmd = new SQLiteCommand(sql, conn);
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }
                
                reader = cmd.ExecuteReader();
                if (reader != null)
                {
                    if (reader.HasRows)
                    {
                        returnVal.Results = new SortablSearchableBindingList<object>();
                        while (reader.Read())
                        {
                            // One GroupContact per link row; a member in two teams appears twice
                            // with different group ids.
                            GroupContact groupContact = new GroupContact();
                            groupContact.groupID = Utils.getInt32Value(reader["mr_group_id"]);
                            groupContact.memberID = Utils.getInt32Value(reader["mr_id"]);
                            returnVal.Results.Add(groupContact);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                returnVal.Status = DBCommandStatus.Failed;
                returnVal.Comments = ex.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return returnVal;
        }       

        /// <summary>
        /// Inserts one GroupMembers link and returns true only when exactly one row was written.
        /// Any exception is shown to the user in a message box and turned into false, so batch
        /// callers can react by rolling back.
        /// </summary>
        public bool AddContactToGroup(int contactID, int groupID, bool showStatus)
        {
            bool added = false;
            // totalCount is a local that starts at 1 on every call, so the status text is built
            // from the value 1.
            int totalCount = 1;

            try
            {
                if (showStatus == true)
                {
                    SplashScreen.UdpateStatusText("Adding team member: " + totalCount + "...");
                    totalCount++;
                }

                string sql = "INSERT INTO GroupMembers (mr_group_id, mr_id) VALUES (@GROUP_ID, @CONTACT_ID)";
                // The link insert is bound to the shared transaction field, so it becomes part of
                // whatever transaction the calling batch has open.
                SQLiteCommand cmd = new SQLiteCommand(sql, dbConn, transaction);
                cmd.Parameters.AddWithValue("GROUP_ID", groupID);
                cmd.Parameters.AddWithValue("CONTACT_ID", contactID);

                int rowsAffected = cmd.ExecuteNonQuery();
                added = (rowsAffected == 1);
            }
            catch (Exception inEx)
            {
                MessageBox.Show("Failed to add a member to the group." + Environment.NewLine + Environment.NewLine + inEx.Message);
            }

            return added;
        }

        /// <summary>
        /// Links each contact to one team and commits only when every insert succeeded. The loop
        /// stops at the first failure, and that failure causes a rollback. A null or empty list
        /// returns false without starting a transaction.
        /// </summary>
        public bool AddContactsToGroup(List<Contact> contacts, int groupID)
        {
            bool added = false;
            try
            {
                if (contacts != null && contacts.Count > 0)
                {
                    this.StartTransaction();

                    foreach (Contact c in contacts)
                    {
                        // AddContactToGroup is called with showStatus false, so a batch shows no
                        // splash text for each member.
                        added = this.AddContactToGroup(c.ID, groupID, false);
                        if (added == false)
                        {
                            break;
                        }
                    }

                    if (added)
                    {
                        this.Commit();
                    }
                    else
                    {
                        this.Rollback();
                    }
                }
            }
            catch
            {
                // Any exception, including one from StartTransaction or Commit, rolls back and
                // returns false.
                this.Rollback();
                added = false;
            }

            return added;
        }

        public bool RemoveContactFromGroup(int contactID, int groupID)
        {
            bool removed = false;
            try
            {
                string sql = "DELETE FROM GroupMembers WHERE mr_id = @CONTACT";
                // The team filter and its parameter are added under the same condition, so the SQL
                // and its parameter list always agree.
                if (groupID >= 0)
                {
                    sql += " AND mr_group_id = @GROUP";
                }

                SQLiteCommand cmd = new SQLiteCommand(sql, dbConn, transaction);
                cmd.Parameters.AddWithValue("CONTACT", contactID);
                if (groupID >= 0)
                {
                    cmd.Parameters.AddWithValue("GROUP", groupID);
                }

                int rowsAffected = cmd.ExecuteNonQuery();
                // True only for exactly one deleted link. Removing a member from all teams when
                // the member has links in two of them deletes 2 rows and returns false.
                removed = (rowsAffected == 1);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown in a dialog that points to Common.logFile, then
                // reported as false.
                Logger.WriteToLog(ex.Message);
                MessageBox.Show("An error occurred while deleting the contact." + Environment.NewLine + "More information may be available in the application log located at: " + Environment.NewLine + Common.logFile + ".", "liveChord - Delete Contact", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return removed;
        }

        /// <summary>
        /// Removes each contact from one team in a single transaction, stopping at the first
        /// contact whose delete did not affect exactly one row and rolling back. Example: with a
        /// negative groupID, a contact linked to two teams gives false and undoes the whole batch.
        /// A null or empty list returns false without starting a transaction.
        /// </summary>
        public bool RemoveContactsFromGroup(List<Contact> contacts, int groupID)
        {
            bool removed = false;
            try
            {
                if (contacts != null && contacts.Count > 0)
                {
                    this.StartTransaction();

                    foreach (Contact c in contacts)
                    {
                        removed = this.RemoveContactFromGroup(c.ID, groupID);
                        if (removed == false)
                        {
                            break;
                        }
                    }

                    if (removed)
                    {
                        this.Commit();
                    }
                    else
                    {
                        this.Rollback();
                    }
                }
            }
            catch
            {
                this.Rollback();
                removed = false;
            }

            return removed;
        }

        #endregion

        #region Contact Groups

        /// <summary>
        /// Creates a team row and its member links in one transaction, then returns the team as
        /// re-read by GetContactGroupByID after the commit. A null argument throws before the
        /// transaction starts. Any later failure, including a failed link insert, rolls back and
        /// returns null.
        /// </summary>
        public ContactGroup AddContactGroup(ContactGroup contactGroup, bool showStatus)
        {
            ContactGroup returnedContactGroup = null;
            if (contactGroup == null)
            {
                throw new Exception("No contact group was provided to add.");
            }

            if (showStatus)
            {
                SplashScreen.UdpateStatusText("Adding team: " + contactGroup.DisplayName + "...");
            }

            try
            {
                // The transaction wraps both the team insert and the link inserts below, so a
                // failed link also undoes the new team row.
                this.StartTransaction();

                string sql = "INSERT INTO MemberGroups (mr_group_name, mr_group_desc) VALUES (@GROUP_NAME, @GROUP_DESC)";
                SQLiteCommand cmd = new SQLiteCommand(sql, dbConn);

                cmd.Parameters.AddWithValue("GROUP_NAME", contactGroup.GroupName);
                cmd.Parameters.AddWithValue("GROUP_DESC", contactGroup.GroupDescription);
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                int rowsAffected = cmd.ExecuteNonQuery();

                if (rowsAffected == 1)
                {
                    cmd.Parameters.Clear();
                    // The new team id is taken as the highest mr_group_id, using the same command
                    // with its parameters cleared.
                    sql = "SELECT MAX(mr_group_id) FROM MemberGroups";
                    cmd.CommandText = sql;

                    object result = cmd.ExecuteScalar();
                    int id = Utils.getInt32Value(result);
                    if (id != -1)
                    {
                        bool success = true;
                        // Each entry in Contacts is cast to Contact by the foreach. An entry of
                        // another IContact type throws, which the catch turns into a rollback and
                        // a null result.
                        if (contactGroup.Contacts != null)
                        {
                            bool addContact = false;
                            // Add any contacts for the group
                            foreach (Contact c in contactGroup.Contacts)
                            {
                                addContact = this.AddContactToGroup(c.ID, id, showStatus);
                                if (!addContact)
                                {
                                    success = false;
                                    // Rollback happens here, before the loop exits, so the success
                                    // flag only needs to prevent the commit below.
                                    this.Rollback();
                                    break;
                                }
                            }
                        }

                        if (success)
                        {
                            this.Commit();
                            // The team is read back only after the commit, so it comes with the
                            // links that were just stored.
                            returnedContactGroup = this.GetContactGroupByID(id);
                        }
                    }
                }
                else
                {
                    this.Rollback();
                    returnedContactGroup = null;
                }
            }
            catch (Exception)
            {
                // Exceptions from the insert, the id query or the commit all end in a rollback and
                // a null result.
                this.Rollback();
                returnedContactGroup = null;
            }

            return returnedContactGroup;
        }

        /// <summary>
        /// Updates a team's name and description and brings its stored member links in line with
        /// group.Contacts, all in one transaction. A null argument throws before StartTransaction.
        /// Example: stored members {1,2,3} and group.Contacts {2,3,4} remove member 1 and add
        /// member 4.
        /// </summary>
        public ContactGroup UpdateContactGroup(ContactGroup group)
        {
            ContactGroup returnedContactGroup = null;
            if (group == null)
            {
                throw new Exception("No contact group was provided to update.");
            }

            // Start a transaction
            this.StartTransaction();

            try
            {
                string sql = "UPDATE MemberGroups Set mr_group_name = @GROUP_NAME, mr_group_desc = @GROUP_DESC WHERE mr_group_id = @GROUP_ID";
                // The command is created with the shared transaction, so the row update and the
                // link changes below commit or roll back together.
                SQLiteCommand cmd = new SQLiteCommand(sql, dbConn, transaction);

                cmd.Parameters.AddWithValue("GROUP_ID", group.ID);
                cmd.Parameters.AddWithValue("GROUP_NAME", group.GroupName);
                cmd.Parameters.AddWithValue("GROUP_DESC", group.GroupDescription);

                int rowsAffected = cmd.ExecuteNonQuery();

                // When no row has group.ID, nothing is changed and the transaction is rolled back,
                // returning null.
                if (rowsAffected == 1)
                {
                    // The stored membership is read inside the same transaction; a null result
                    // means the team had no links, and then only additions follow.
                    List<IContact> oContacts = this.GetContactsForGroup(group.ID);
                    if (oContacts != null && oContacts.Count > 0)
                    {
                        // Now test to determine if any contacts were removed from the group
                        for (int i = 0; i < oContacts.Count; i++)
                        {
                            // A stored member that GetContact cannot find in the edited group is
                            // unlinked from this team only. The result of the delete is not
                            // checked.
                            IContact cnc = group.GetContact(oContacts[i]);
                            if (cnc == null)
                            {
                                // The contact was removed from the group
                                this.RemoveContactFromGroup(oContacts[i].ID, group.ID);
                            }
                        }
                    }

                    if (group.Contacts != null && group.Contacts.Count > 0)
                    {
                        // First see if any of the contacts are new
                        for (int i = 0; i < group.Contacts.Count; i++)
                        {
                            IContact cnt = group.Contacts[i];
                            // Matching goes through ListContainsContact, so a new member is one
                            // whose id is not already in the stored list; the stored list may be
                            // null, in which case every member is added.
                            if (ListContainsContact(oContacts, cnt) == false)
                            {
                                // The contact was not originally in the group, so add it
                                this.AddContactToGroup(cnt.ID, group.ID, false);
                            }
                        }
                    }

                    returnedContactGroup = this.GetContactGroupByID(group.ID);
                    // Commit happens only if the group row can still be read back. Otherwise the
                    // transaction is rolled back and null is returned.
                    if (returnedContactGroup != null)
                    {
                        this.Commit();
                    }
                    else
                    {
                        this.Rollback();
                    }
                }
                else
                {
                    this.Rollback();
                }
            }
            catch (Exception)
            {
                this.Rollback();
            }

            return returnedContactGroup;
        }

        /// <summary>
        /// Returns true when the list holds an entry of the same concrete type (Contact or
        /// ContactGroup) with the same ID as contact. Entries of different types never match, even
        /// when their ids are equal. A null or empty list, or a null contact, gives false.
        /// </summary>
        private bool ListContainsContact(List<IContact> contacts, IContact contact)
        {
            bool contains = false;

            if (contacts != null && contacts.Count > 0 && contact != null)
            {
                for (int i = 0; i < contacts.Count; i++)
                {
                    IContact cnt = contacts[i];
                    // Both type checks must pass. Example: a Contact with ID 5 does not match a
                    // ContactGroup with ID 5.
                    if (cnt is Contact && contact is Contact)
                    {
                        if (cnt.ID == contact.ID)
                        {
                            contains = true;
                        }
                    }
                    else if (cnt is ContactGroup && contact is ContactGroup)
                    {
                        if (cnt.ID == contact.ID)
                        {
                            contains = true;
                        }
                    }
                }
            }

            return contains;
        }

        /// <summary>
        /// Deletes a team and all of its member links in one transaction. It returns true and
        /// commits only when exactly one team row was removed; otherwise the link deletes are
        /// rolled back as well.
        /// </summary>
        public bool DeleteContactGroup(int groupID)
        {
            bool returVal = false;

            // Start a transaction
            this.StartTransaction();

            try
            {
                SQLiteCommand cmd = new SQLiteCommand(dbConn);
                cmd.Transaction = transaction;

                // Delete the contacts in the group first
                string sql = "DELETE FROM GroupMembers WHERE mr_group_id = @GROUP_ID";
                // Links are deleted before the team row, on the same command and transaction.
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("GROUP_ID", groupID);
                cmd.ExecuteNonQuery();
                sql = "DELETE FROM MemberGroups WHERE mr_group_id = @GROUP_ID";
                cmd.CommandText = sql;
                // The parameter list is cleared before the same GROUP_ID is added again, so the
                // second statement does not get the parameter twice.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("GROUP_ID", groupID);
                int rowsAffected = cmd.ExecuteNonQuery();

                // Example: a groupID with no matching team deletes 0 team rows, so any link
                // deletes are rolled back and false is returned.
                returVal = (rowsAffected == 1);
                if (returVal)
                {
                    this.Commit();
                }
                else
                {
                    this.Rollback();
                }
            }
            catch
            {
                // Any exception, including one from Commit, rolls back and leaves the result
                // false.
                this.Rollback();
            }

            return returVal;
        }

        #endregion
    }
}
