/*
 * Reads and writes two SQLite tables, QuickMessages and KeyWords, for the partial SQLiteData
 * class. Every command runs on the shared dbConn connection and joins the shared transaction field
 * whenever it is set. Quick messages are held to numbers 0 through 9: GetQuickMessages reads the
 * stored rows and calls AddQuickMessage for each number that has no row, and UpdateQuickMessage
 * falls back to AddQuickMessage when the ID is not found. Key words can be returned as a
 * DB_Result, as a plain list, or as a bindable DataTable with its adapter. AddDefaultKeyWords
 * seeds a fixed set through AddKeyWord, which skips names already stored, and
 * RestoreDefaultKeyWords deletes every row before seeding again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {

        #region Quick Messages

        /// <summary>
        /// Returns the quick messages in MessageNumber order, keeping only numbers 0 through 9 and
        /// at most one row per number. Any number in that range with no row is inserted through
        /// AddQuickMessage and added to the results. A failure sets Status to Failed and puts the
        /// exception text in Comments. When the table has no rows at all, the fill loop is not
        /// reached and nothing is inserted.
        /// </summary>
        public DB_Result GetQuickMessages()
        {
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand cmd = null;

            string sql = "";
            try
            {
                sql = "SELECT * FROM QuickMessages ORDER BY MessageNumber";

                cmd = new SQLiteCommand(sql, dbConn);

                // Joining the open transaction lets this read see rows written earlier in that
                // transaction but not yet committed.
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows == true)
                    {
                        // The results list is replaced only when rows exist, so an empty table
                        // leaves Results as DB_Result constructed it.
                        result.Results = new SortablSearchableBindingList<object>();

                        // Tracks which message numbers have been seen, so that duplicates can be
                        // dropped and the missing slots found afterwards.
                        Hashtable messagesFoundHash = new Hashtable();

                        while (reader.Read() == true)
                        {
                            QuickMessage quickMessage = new QuickMessage();
                            quickMessage.MessageID = Utils.getInt32Value(reader["MessageID"]);
                            quickMessage.MessageNumber = Utils.getInt32Value(reader["MessageNumber"]);
                            quickMessage.Message = Utils.getStringValue(reader["Message"]);

                            // Rows whose MessageNumber is outside 0..9 are skipped and are not
                            // returned.
                            if (quickMessage.MessageNumber >= 0 && quickMessage.MessageNumber <= 9)
                            {
                                // Hashtable.Add throws on a duplicate key, and the empty catch
                                // swallows that exception. Because the hash insert comes before
                                // the list insert, a second row with the same number never reaches
                                // Results. With the ORDER BY, the first row read for each number
                                // is the one kept.
                                try
                                {
                                    messagesFoundHash.Add(quickMessage.MessageNumber, quickMessage);
                                    result.Results.Add(quickMessage);
                                }
                                catch
                                {
                                }
                            }
                        }

                        // Walks all ten slots. For example, if the rows found were numbers 0, 1
                        // and 3, then slots 2 and 4 through 9 are created here.
                        for (int i = 0; i <= 9; i++)
                        {
                            if (messagesFoundHash.ContainsKey(i) == false)
                            {
                                QuickMessage newQuickMessage = new QuickMessage(i, i, "Type your message here.");

                                // AddQuickMessage returns -1 on failure and -2 when the lookup
                                // returned something that is not a QuickMessage. The check below
                                // therefore keeps only real IDs, which are 0 or greater.
                                newQuickMessage.MessageID = this.AddQuickMessage(newQuickMessage, false);
                                if (newQuickMessage.MessageID > -1)
                                {
                                    // The new slot is appended after the rows that were read, so
                                    // the returned list is no longer strictly in MessageNumber
                                    // order.
                                    result.Results.Add(newQuickMessage);
                                }
                            }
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
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Looks up quick messages by primary key. Each matching row is added to Results, and
        /// Comments is overwritten on every row read. With no match, Results gets nothing and
        /// Comments stays unset, so callers decide by HasResults. Exceptions set Status to Failed
        /// and put the ID and the exception text in Comments.
        /// </summary>
        public DB_Result GetQuickMessageByID(int messageID)
        {
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;
            try
            {
                string sql = "SELECT * FROM QuickMessages WHERE MessageID = @MESSAGE_ID";
                SQLiteCommand cmd = new SQLiteCommand(sql, this.dbConn);
                // The ID is bound as a command parameter rather than concatenated into the SQL
                // text.
                cmd.Parameters.AddWithValue("MESSAGE_ID", messageID);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                reader = cmd.ExecuteReader();

                if ((reader != null) && (reader.HasRows == true))
                {
                    while (reader.Read() == true)
                    {
                        QuickMessage quickMessage = new QuickMessage();

                        quickMessage.MessageID = Utils.getInt32Value(reader["MessageID"]);
                        quickMessage.MessageNumber = Utils.getInt32Value(reader["MessageNumber"]);
                        quickMessage.Message = Utils.getStringValue(reader["Message"]);

                        result.Results.Add(quickMessage);

                        result.Comments = "Got the QuickMessage.";
                    }
                }
            }
            catch (Exception ex)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to get the QuickMessage for id: " + messageID + "." + System.Environment.NewLine + ex.Message;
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
        /// Same shape as GetQuickMessageByID but filters on MessageNumber. AddQuickMessage relies
        /// on it to tell whether a slot is already taken, and only the first row of the result is
        /// used there.
        /// </summary>
        public DB_Result GetQuickMessageByMessageNumber(int messageNumber)
        {
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;
            try
            {
                string sql = "SELECT * FROM QuickMessages WHERE MessageNumber = @MESSAGE_NUMBER";
                SQLiteCommand cmd = new SQLiteCommand(sql, this.dbConn);
                cmd.Parameters.AddWithValue("MESSAGE_NUMBER", messageNumber);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                reader = cmd.ExecuteReader();

                if ((reader != null) && (reader.HasRows == true))
                {
                    while (reader.Read() == true)
                    {
                        QuickMessage quickMessage = new QuickMessage();

                        quickMessage.MessageID = Utils.getInt32Value(reader["MessageID"]);
                        quickMessage.MessageNumber = Utils.getInt32Value(reader["MessageNumber"]);
                        quickMessage.Message = Utils.getStringValue(reader["Message"]);

                        result.Results.Add(quickMessage);

                        result.Comments = "Got the QuickMessage.";
                    }
                }
            }
            catch (Exception ex)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to get the QuickMessage for Message Number: " + messageNumber + "." + System.Environment.NewLine + ex.Message;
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
        /// Inserts a quick message unless its MessageNumber already has a row, and returns a
        /// MessageID. It returns the existing row's ID when the number is taken, -2 when the
        /// lookup's first result is not a QuickMessage, and -1 when the insert fails or throws.
        /// Otherwise it returns the new ID read back with MAX(MessageID). The Message text of an
        /// existing row is not compared or changed.
        /// </summary>
        public int AddQuickMessage(QuickMessage quickMessage, bool showStatus)
        {
            int newModelID = -1;

            try
            {
                // Check if the quick message already exists
                DB_Result testQuickMessagesResult = GetQuickMessageByMessageNumber(quickMessage.MessageNumber);

                // For example, if number 3 is already stored with ID 14, the method returns 14 at
                // once and no row is inserted.
                if ((testQuickMessagesResult != null) && (testQuickMessagesResult.HasResults == true))
                {
                    QuickMessage oldQuickMessage = testQuickMessagesResult.Results[0] as QuickMessage;
                    if (oldQuickMessage != null)
                    {
                        return oldQuickMessage.MessageID;
                    }
                    else
                    {
                        return -2;
                    }
                }

                // Only callers that pass true push progress text to the splash screen;
                // GetQuickMessages and UpdateQuickMessage pass false.
                if (showStatus == true)
                {
                    SplashScreen.UdpateStatusText("Adding QuickMessage: " + quickMessage.Message + "...");
                }

                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = this.dbConn;

                string sql = "INSERT INTO [QuickMessages] (MessageNumber, Message) VALUES (@MESSAGE_NUMBER, @MESSAGE)";
                cmd.CommandText = sql;

                cmd.Parameters.AddWithValue("MESSAGE_NUMBER", quickMessage.MessageNumber);
                cmd.Parameters.AddWithValue("MESSAGE", quickMessage.Message);

                // StartTransaction runs before the command picks up the transaction field, so the
                // insert and the MAX lookup that follows run inside the same transaction.
                this.StartTransaction();

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                int numRowsAffected = cmd.ExecuteNonQuery();

                if (numRowsAffected == 1)
                {
                    // The same command object is reused. Its two parameters are still attached but
                    // are not referenced by this SQL. Reading MAX inside the transaction returns
                    // the largest ID, which is taken to be the row just inserted.
                    sql = "SELECT MAX(MessageID) FROM QuickMessages";
                    cmd.CommandText = sql;

                    object result = cmd.ExecuteScalar();
                    if (result != null)
                    {
                        // Commit is called only once an ID has been read back.
                        newModelID = Convert.ToInt32(result);

                        this.Commit();
                    }
                }
                else
                {
                    // Any row count other than one rolls back, and the method returns -1.
                    this.Rollback();
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user in a message box that includes the stack trace,
                // and the method returns -1.
                this.Rollback();
                MessageBox.Show("Unable to add the QuickMessage.\n\n" + ex.Message + "\n\n" + ex.StackTrace);
            }

            return newModelID;
        }

        /// <summary>
        /// Saves a quick message's text and number by ID. When the ID is not found, or the lookup
        /// fails, the message is passed to AddQuickMessage instead. A null argument returns Success
        /// with an explanatory comment and touches nothing.
        /// </summary>
        public DB_Result UpdateQuickMessage(QuickMessage quickMessage)
        {
            DB_Result result = new DB_Result();
            try
            {
                if (quickMessage == null)
                {
                    result.Status = DBCommandStatus.Success;
                    result.Comments = "No QuickMessage was provided to update.";
                    return result;
                }

                // Check if the quickMessage exists
                DB_Result prevResults = this.GetQuickMessageByID(quickMessage.MessageID);
                // The update path runs only when the lookup succeeded and found a row, and it
                // requires both conditions.
                if ((prevResults != null) && (prevResults.Status == DBCommandStatus.Success) && (prevResults.HasResults == true))
                {
                    // The transaction is opened here so that the UPDATE and the read-back below
                    // share it, and the catch can roll both back.
                    this.StartTransaction();

                    string sql = "UPDATE QuickMessages Set Message = @MESSAGE, MessageNumber = @MESSAGE_NUMBER WHERE MessageID = @MESSAGE_ID";
                    // The transaction is passed to the constructor directly rather than through
                    // the null check the other methods use.
                    SQLiteCommand cmd = new SQLiteCommand(sql, dbConn, transaction);
                    cmd.Parameters.AddWithValue("MESSAGE", quickMessage.Message);
                    cmd.Parameters.AddWithValue("MESSAGE_NUMBER", quickMessage.MessageNumber);
                    cmd.Parameters.AddWithValue("MESSAGE_ID", quickMessage.MessageID);

                    int numRowsAffected = cmd.ExecuteNonQuery();
                    // One affected row is expected because MessageID is the filter. Zero rows, or
                    // any failure reading the row back, is thrown so the catch rolls back and
                    // reports Failed.
                    if (numRowsAffected == 1)
                    {
                        // The read-back joins the still-open transaction, so it sees the
                        // uncommitted change. Commit happens only after the row has been
                        // confirmed.
                        DB_Result quickMessageResults = GetQuickMessageByID(quickMessage.MessageID);
                        if (quickMessageResults != null)
                        {
                            if (quickMessageResults.Status == DBCommandStatus.Success)
                            {
                                if (quickMessageResults.HasResults == true)
                                {
                                    this.Commit();

                                    result.Status = DBCommandStatus.Success;
                                    result.Comments = "Successfully updated the QuickMessage.";
                                    result.Results.Add(quickMessageResults.Results[0] as QuickMessage);
                                    result.NumRecordsAffected = 1;
                                }
                                else
                                {
                                    throw new Exception(quickMessageResults.Comments);
                                }
                            }
                            else
                            {
                                throw new Exception(quickMessageResults.Comments);
                            }
                        }
                        else
                        {
                            throw new Exception("Could not locate the QuickMessage item after updated.");
                        }
                    }
                    else
                    {
                        throw new Exception("No rows were updated.");
                    }
                }
                else
                {
                    // On this path, AddQuickMessage matches by MessageNumber. If that number
                    // already has a row, the ID that comes back is the existing row's, and its
                    // stored text is returned unchanged.
                    int newMessageID = this.AddQuickMessage(quickMessage, false);
                    // A result of -1 leaves the result as constructed, with no comment. Any other
                    // ID, including -2, goes on to the read-back.
                    if (newMessageID != -1)
                    {
                        DB_Result scheduleResults = GetQuickMessageByID(newMessageID);
                        if (scheduleResults != null)
                        {
                            result.Status = scheduleResults.Status;
                            result.Results = scheduleResults.Results;
                            result.Comments = "The QuickMessage value was successfully updated.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rollback runs for every exception, including those thrown before
                // StartTransaction was reached.
                this.Rollback();

                result.Status = DBCommandStatus.Failed;
                result.Comments = "The QuickMessage value was not updated." + System.Environment.NewLine + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Deletes a quick message by its MessageID and commits, whatever the row count. On
        /// success, Status is left as DB_Result constructed it, and Comments tells whether any row
        /// went. A null argument returns Failed before any transaction is started.
        /// </summary>
        public DB_Result RemoveQuickMessage(QuickMessage quickMessage)
        {
            DB_Result result = new DB_Result();

            if (quickMessage == null)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "No QuickMessage was provided to remove.";
                return result;
            }

            // The transaction is opened outside the try, so a failure inside the try can always
            // roll it back.
            this.StartTransaction();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(this.dbConn);
                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                string sql = "DELETE FROM QuickMessages WHERE MessageID = @MESSAGE_ID";
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("MESSAGE_ID", quickMessage.MessageID);
                result.NumRecordsAffected = cmd.ExecuteNonQuery();
                
                // The commit comes before the row count is checked, so deleting an ID that does
                // not exist still commits and only changes the comment.
                this.Commit();

                if (result.NumRecordsAffected > 0)
                {
                    result.Comments = "QuickMessage \"" + quickMessage.Message + "\" was successfully deleted.";
                }
                else
                {
                    result.Comments = "No QuickMessages were deleted.";
                }
            }
            catch (Exception)
            {
                result.Comments = "Failed to delete the QuickMessage \"" + quickMessage.Message + "\".";
                result.Status = DBCommandStatus.Failed;

                this.Rollback();
            }

            return result;
        }

        #endregion Quick Messages

        #region Key Words

        /// <summary>
        /// Loads every key word, sorted by name, into a DataTable for grid binding. Results holds
        /// three objects in a fixed order that callers index by position: [0] the BindingSource,
        /// [1] the DataTable, [2] the SQLiteDataAdapter, which can later write edits back. No
        /// reader is opened, since Fill manages its own.
        /// </summary>
        public DB_Result GetBindableKeyWords()
        {
            DB_Result result = new DB_Result();
            SQLiteDataAdapter dataAdapter = null;
            SQLiteCommand cmd = null;

            DataTable dtKeyWords = new DataTable();
            BindingSource bindingSource = new BindingSource();

            string sql = "";
            try
            {
                sql = "SELECT * FROM KeyWords ORDER BY KeyWordName";
                cmd = new SQLiteCommand(sql, dbConn);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                dataAdapter = new SQLiteDataAdapter(cmd);
                // ResetFailedCommand handles the adapter's RowUpdated event, which fires after
                // each row is sent to the database during a later Update call.
                dataAdapter.RowUpdated += ResetFailedCommand;
                // The builder is never referenced again. Constructing it attaches it to the
                // adapter, which lets the adapter derive INSERT, UPDATE and DELETE commands from
                // this SELECT when Update runs. Removing this line would break saving edits from
                // the grid.
                SQLiteCommandBuilder commandBuilder = new SQLiteCommandBuilder(dataAdapter);
                dataAdapter.Fill(dtKeyWords);

                bindingSource.DataSource = dtKeyWords;

                result.Results.Add(bindingSource);
                result.Results.Add(dtKeyWords);
                result.Results.Add(dataAdapter);
                result.Status = DBCommandStatus.Success;
            }
            catch (Exception ex)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Reads every key word, unordered, on a caller-supplied connection and transaction. A null
        /// conn falls back to dbConn, and a null trans falls back to the transaction field. The
        /// version string decides whether the table exists at all: "1.0" returns an empty result
        /// with a comment, and null or empty is an error. For example, (null, null, "2.0") runs
        /// SELECT * FROM KeyWords on dbConn inside the current transaction, if one is open.
        /// </summary>
        public DB_Result GetAllKeyWords(SQLiteConnection conn, SQLiteTransaction trans, string version)
        {
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;
            SQLiteCommand cmd = null;

            string sql = "";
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
                        // Throwing here sends the error through the catch, so the caller gets
                        // Status Failed with this text in Comments.
                        throw new Exception("No db connection was provided.");
                    }
                }

                if (trans == null)
                {
                    trans = this.transaction;
                }

                if (string.IsNullOrEmpty(version) == false)
                {
                    // The version is lowercased before comparing, so case differences do not
                    // change the match. Only the exact string "1.0" takes the early return.
                    version = version.ToLower();
                }
                else
                {
                    throw new Exception("No db version specified.");
                }

                if (version == "1.0")
                {
                    result.Comments = "liveChord 1.0 does not have database key words.";
                    return result;
                }
                else
                {
                    sql = "SELECT * FROM KeyWords";
                }

                cmd = new SQLiteCommand(sql, conn);
                // If both the argument and the field are null, the command runs without a
                // transaction.
                cmd.Transaction = trans;
                reader = cmd.ExecuteReader();

                if (reader != null)
                {
                    if (reader.HasRows == true)
                    {
                        result.Results = new SortablSearchableBindingList<object>();

                        while (reader.Read() == true)
                        {
                            KeyWord keyWord = new KeyWord();

                            keyWord.KeyWordID = Utils.getInt32Value(reader["KeyWordID"]);
                            keyWord.KeyWordName = Utils.getStringValue(reader["KeyWordName"]);
                            keyWord.KeyWordStartValue = Utils.getStringValue(reader["KeyWordStartValue"]);
                            keyWord.KeyWordEndValue = Utils.getStringValue(reader["KeyWordEndValue"]);

                            result.Results.Add(keyWord);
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
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Looks up key words by exact name. A null or empty name returns null rather than a
        /// DB_Result, so callers must null-check the result before reading HasResults. Each
        /// matching row is added, and a failure sets Status to Failed with the name and the
        /// exception text in Comments.
        /// </summary>
        public DB_Result GetKeyWord(string keyWordName)
        {
            DB_Result result = new DB_Result();
            SQLiteDataReader reader = null;

            if (string.IsNullOrEmpty(keyWordName) == true)
            {
                return null;
            }

            try
            {
                string sql = "SELECT * FROM KeyWords WHERE KeyWordName = @KEYWORD_NAME";
                SQLiteCommand cmd = new SQLiteCommand(sql, this.dbConn);
                cmd.Parameters.AddWithValue("KEYWORD_NAME", keyWordName);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                reader = cmd.ExecuteReader();

                if ((reader != null) && (reader.HasRows == true))
                {
                    while (reader.Read() == true)
                    {
                        KeyWord keyWord = new KeyWord();

                        keyWord.KeyWordID = Utils.getInt32Value(reader["KeyWordID"]);
                        keyWord.KeyWordName = Utils.getStringValue(reader["KeyWordName"]);
                        keyWord.KeyWordStartValue = Utils.getStringValue(reader["KeyWordStartValue"]);
                        keyWord.KeyWordEndValue = Utils.getStringValue(reader["KeyWordEndValue"]);

                        result.Results.Add(keyWord);

                        result.Comments = "Got the key word.";
                    }
                }
            }
            catch (Exception ex)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to get key word: " + keyWordName + "." + System.Environment.NewLine + ex.Message;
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
        /// Returns all key words sorted by name as a plain list; the list is empty when the table
        /// has none. There is no try/catch, so database exceptions reach the caller.
        /// </summary>
        public List<KeyWord> GetKeyWords()
        {
            List<KeyWord> keyWords = new List<KeyWord>();

            string sql = "SELECT * FROM KeyWords ORDER BY KeyWordName";
            SQLiteCommand cmd = new SQLiteCommand(sql, dbConn);

            if (transaction != null)
            {
                cmd.Transaction = transaction;
            }

            SQLiteDataReader reader = cmd.ExecuteReader();

            if (reader != null)
            {
                if (reader.HasRows == true)
                {
                    while (reader.Read() == true)
                    {
                        KeyWord keyWord = new KeyWord();

                        keyWord.KeyWordID = Utils.getInt32Value(reader["KeyWordID"]);
                        keyWord.KeyWordName = Utils.getStringValue(reader["KeyWordName"]);
                        keyWord.KeyWordStartValue = Utils.getStringValue(reader["KeyWordStartValue"]);
                        keyWord.KeyWordEndValue = Utils.getStringValue(reader["KeyWordEndValue"]);

                        keyWords.Add(keyWord);
                    }
                }
                
                reader.Close();
            }

            return keyWords;
        }

        /// <summary>
        /// Inserts a key word unless one with the same name exists, and returns the stored KeyWord
        /// as Results[0] either way. The read-back by name is how the generated KeyWordID is
        /// obtained. Status is set to Failed only on the error paths; on success it is left as
        /// DB_Result constructed it.
        /// </summary>
        public DB_Result AddKeyWord(KeyWord keyWord, bool showStatus)
        {
            DB_Result result = new DB_Result();
            try
            {
                // Check if the key word already exists
                DB_Result testKeyWordsResult = GetKeyWord(keyWord.KeyWordName);

                // If the name exists, no insert is done and the existing record is returned, even
                // if its start and end values differ from the ones passed in.
                if ((testKeyWordsResult != null) && (testKeyWordsResult.HasResults == true))
                {
                    KeyWord oldKeyWord = testKeyWordsResult.Results[0] as KeyWord;
                    if (oldKeyWord != null)
                    {
                        result.Results.Add(oldKeyWord);
                    }
                    else
                    {
                        result.Status = DBCommandStatus.Failed;
                        result.Comments = "Failed to add key word " + keyWord.KeyWordName + System.Environment.NewLine +
                                          "Found an object but it was not a key word.";
                    }

                    return result;
                }

                if (showStatus == true)
                {
                    SplashScreen.UdpateStatusText("Adding keyword: " + keyWord.KeyWordName + "...");
                }

                // This insert does not call StartTransaction and does not set cmd.Transaction.
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = this.dbConn;

                string sql = "INSERT INTO KeyWords (KeyWordName, KeyWordStartValue, KeyWordEndValue) " +
                             "VALUES (@KEY_WORD_NAME, @KEY_WORD_START_VALUE, @KEY_WORD_END_VALUE)";
                cmd.CommandText = sql;

                cmd.Parameters.AddWithValue("KEY_WORD_NAME", keyWord.KeyWordName);
                cmd.Parameters.AddWithValue("KEY_WORD_START_VALUE", keyWord.KeyWordStartValue);
                cmd.Parameters.AddWithValue("KEY_WORD_END_VALUE", keyWord.KeyWordEndValue);

                int numRowsAffected = cmd.ExecuteNonQuery();

                // The read-back uses GetKeyWord, which joins the transaction field when it is set.
                if (numRowsAffected == 1)
                {
                    testKeyWordsResult = GetKeyWord(keyWord.KeyWordName);

                    if ((testKeyWordsResult != null) && (testKeyWordsResult.HasResults == true))
                    {
                        KeyWord newKeyWord = testKeyWordsResult.Results[0] as KeyWord;
                        if (newKeyWord != null)
                        {
                            result.Results.Add(newKeyWord);
                        }
                        else
                        {
                            result.Status = DBCommandStatus.Failed;
                            result.Comments = "Failed to add key word " + keyWord.KeyWordName + System.Environment.NewLine +
                                              "The key word could not be located after it was added.";
                        }
                    }
                    else
                    {
                        result.Status = DBCommandStatus.Failed;
                        result.Comments = "Failed to add key word " + keyWord.KeyWordName + System.Environment.NewLine +
                                          "The key word could not be located after it was added.";
                    }
                }
                else
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to add key word " + keyWord.KeyWordName + System.Environment.NewLine +
                                      "Unable to add the key word.  No records were added.";
                }
            }
            catch (Exception ex)
            {
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to add key word " + keyWord.KeyWordName + "." + System.Environment.NewLine + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Seeds the fixed list of default key words, one AddKeyWord call each, with splash-screen
        /// status enabled. Each call is handled on its own: when DB_Result.ValidateResult returns a
        /// positive value, that call's first result is collected; otherwise its Comments are
        /// appended to this result's Comments. One failure therefore does not stop the rest. Names
        /// that already exist are returned as stored, so calling this twice adds no duplicates.
        /// </summary>
        public DB_Result AddDefaultKeyWords()
        {
            DB_Result result = new DB_Result();
            DB_Result results = null;

            // The start and end strings are stored exactly as given; nothing here reads or
            // interprets them.
            results = this.AddKeyWord(new KeyWord("VERSE", "soblk", "eoblk"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("BRIDGE", "sob", "eob"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("INTRO", "soi", "eoi"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            // Spelling variants of the same section get separate rows with their own start and end
            // values, because the lookup is by name.
            results = this.AddKeyWord(new KeyWord("INTRODUCTION", "soi2", "eoi2"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("TURNAROUND", "sot", "eot"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            // "TURN AROUND" and "TURN-AROUND" follow "TURNAROUND" as further spellings, each with
            // its own numbered start and end pair.
            results = this.AddKeyWord(new KeyWord("TURN AROUND", "sot2", "eot2"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("TURN-AROUND", "sot3", "eot3"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("CHORUS", "soc", "eoc"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("INTERLUDE", "soint", "eoint"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("PRECHORUS", "sopc", "eopc"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            // "PRE CHORUS" and "PRE-CHORUS" follow the same pattern as the turnaround variants.
            results = this.AddKeyWord(new KeyWord("PRE CHORUS", "sopc2", "eopc2"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("PRE-CHORUS", "sopc3", "eopc3"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("TAG", "sog", "eog"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            // The key word name here is the two-character string "//". It is stored like any other
            // name.
            results = this.AddKeyWord(new KeyWord("//", "socom", "eocom"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("CODA", "socda", "eocda"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("OUTRO", "soout", "eoout"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("END", "soend", "eoend"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            // "ENDING" is stored separately from "END", with its own start and end values.
            results = this.AddKeyWord(new KeyWord("ENDING", "soend2", "eoend2"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            results = this.AddKeyWord(new KeyWord("INSTRUMENTAL", "soinst", "eoinst"), true);
            if (DB_Result.ValidateResult(results) > 0)
            {
                result.Results.Add(results.Results[0]);
            }
            else
            {
                result.Comments += results.Comments + System.Environment.NewLine;
            }

            // Results holds only the key words that passed validation, in the order added.
            // Failures are known only from the accumulated Comments, since Status is not changed
            // here.
            return result;
        }

        /// <summary>
        /// Deletes every key word and seeds the defaults again, but only after a count confirms the
        /// table is empty. The delete joins the transaction field when it is set. A nonzero count
        /// leaves the table without defaults and reports Failed.
        /// </summary>
        public DB_Result RestoreDefaultKeyWords()
        {
            DB_Result result = new DB_Result();

            try
            {
                string sql = "DELETE FROM KeyWords";
                SQLiteCommand cmd = new SQLiteCommand(sql, this.dbConn);

                if (transaction != null)
                {
                    cmd.Transaction = transaction;
                }

                cmd.ExecuteNonQuery();

                // The same command is reused with new text. It has no parameters, so only
                // CommandText needs to change.
                cmd.CommandText = "SELECT COUNT(*) FROM KeyWords";
                int numKeyWords = Utils.getInt32Value(cmd.ExecuteScalar(), 0);

                if (numKeyWords == 0)
                {
                    // The result from AddDefaultKeyWords replaces this one, so its Results and
                    // Comments are returned as they are.
                    result = AddDefaultKeyWords();
                }
                else
                {
                    result.Status = DBCommandStatus.Failed;
                    result.Comments = "Failed to restore the default key words." + System.Environment.NewLine + 
                                      "Not all old key words were deleted.";
                }
            }
            catch (Exception ex)
            {
                // Any exception from the delete, the count or the reseed ends up here; the message
                // text is the same whichever step failed.
                result.Status = DBCommandStatus.Failed;
                result.Comments = "Failed to delete the key word." + System.Environment.NewLine + ex.Message;
            }

            return result;
        }

        #endregion Key Words
    }
}
