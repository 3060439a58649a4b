using System;

namespace alraFen.liveChord.liveLib.Data
{
    using System.Collections;
    using System.Linq;
    using alraFen.liveChord.liveLib.Classes;

    /// <summary>
    /// DB_Result is a wrapper class for the ArrayList resulting from a call to 
    /// one of the DB_Command static methods. It was created to provide developers a 
    /// consistent, logical method for examining results from the DB_Command methods
    /// without perusing literature for each method. 
    /// DB_Result can be used to determine whether a DB_Command returned a result,
    /// whether a result was successful and if it had fatal errors.
    /// </summary>
    public class DB_Result
    {
        #region Private Members

        /// <summary>
        /// -1 records affected and -99 for the cached first values act as "not yet set" markers.
        /// </summary>
        DBCommandStatus _Status;
        String _NewRecordID = "";
        int _NumRecordsAffected = -1;
        /// <summary>
        /// Holds the result rows.
        /// </summary>
        SortablSearchableBindingList<object> _Results;
        string _Comments = "";
        string _firstString;
        int _firstInteger = -99;
        decimal _firstDecimal = -99M;

        #endregion

        #region Constructors

        public DB_Result()
        {
            _Results = new SortablSearchableBindingList<object>();
        }

        public DB_Result(DBCommandStatus Status)
        {
            this._Status = Status;
            _Results = new SortablSearchableBindingList<object>();
        }

        #endregion

        #region Properties

        public DBCommandStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public String NewRecordID
        {
            get { return _NewRecordID; }
            set { _NewRecordID = value; }
        }
        public int NumRecordsAffected
        {
            get { return _NumRecordsAffected; }
            set { _NumRecordsAffected = value; }
        }
        /// <summary>
        /// False both when the list is null and when it is empty.
        /// </summary>
        public bool HasResults
        {
            get { return (_Results != null && _Results.Count > 0); }
        }
        public string Comments
        {
            get { return _Comments; }
            set { _Comments = value; }
        }
        public SortablSearchableBindingList<object> Results
        {
            get { return _Results; }
            set { _Results = value; }
        }
        /// <summary>
        /// The first row is converted only once, on first read, while the cache still holds -99. If
        /// the conversion falls back to -1, later reads return -1 without converting again. A
        /// stored value of -99 is never treated as cached, so it is converted again on every read.
        /// Results is used without a null check, so setting it to null makes this getter throw.
        /// </summary>
        public int FirstInteger
        {
            get
            {
                if (_firstInteger == -99 && Results.Count > 0)
                {
                    _firstInteger = Utils.getInt32Value(this.Results[0], -1);
                }
                return this._firstInteger;
            }
            set { _firstInteger = value; }
        }
        /// <summary>
        /// An empty string is cached the same way as null, so an empty first value is converted
        /// again on every read.
        /// </summary>
        public string FirstString
        {
            get
            {
                if (string.IsNullOrEmpty(_firstString) && Results.Count > 0)
                {
                    _firstString = Utils.getStringValue(this.Results[0]);
                }
                return this._firstString;
            }
            set { _firstString = value; }
        }
        /// <summary>
        /// Uses the same -99 cache marker as FirstInteger, with -1 as the fallback.
        /// </summary>
        public decimal FirstDecimal
        {
            get
            {
                if (this._firstDecimal == -99M && Results.Count > 0)
                {
                    _firstDecimal = Utils.getDecimalValue(this.Results[0], -1M);
                }
                return this._firstDecimal;
            }
            set { _firstDecimal = value; }
        }

        /// <summary>
        /// User for old DB_Result method calls.
        /// Takes the resulting array from a Data_Layer transaction and 
        /// checks it to see if it was successful.
        /// </summary>
        /// <param name="result">The resulting DB transaction.</param>
        /// <returns>The length of the result array of a Data Layer method, or -1 if 
        /// the method failed.</returns>
        public static int ValidateResult(DB_Result result)
        {
            // -1 means failure or a null result, 0 means success with no rows, and any other value
            // is the row count.
            if (result == null || result.Status == DBCommandStatus.Failed)
            { return -1; }
            else if(!result.HasResults)
            { return 0; }
            else
            { return result.Results.Count; }
        }

        /// <summary>
        /// Returns an empty string, never null, unless Comments itself was set to null. Comments
        /// are returned only for a failed status.
        /// </summary>
        public static string GetErrorMessage(DB_Result result)
        {
            string message = "";

            if (result != null)
            {
                if (result.Status == DBCommandStatus.Failed)
                {
                    message = result.Comments;
                }
            }
            return message;
        }
        #endregion
    }
}
