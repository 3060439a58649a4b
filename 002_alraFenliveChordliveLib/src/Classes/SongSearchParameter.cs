using System;

namespace alraFen.liveChord.liveLib.Classes
{
    /// <summary>
    /// One term of a song search, or a logical operator or group bracket when only a search type is
    /// given.
    /// </summary>
    public class SongSearchParameter
    {
        #region SearchType Enum...
        /// <summary>
        /// The SearchType enum.
        /// </summary>
        public enum SearchType
        {
            /// <summary>
            /// Indicates it's a LIKE search for a value contained anywhere
            /// </summary>
            Contains,
            /// <summary>
            /// Indicates it's an exact search
            /// </summary>
            Exact,
            /// <summary>
            /// Indicates it's StartsWith
            /// </summary>
            StartsWith,
            /// <summary>
            /// Indicates it's EndsWith.
            /// </summary>
            EndsWith,
            /// <summary>
            /// Indicates it's an AND.
            /// </summary>
            Logical_AND,
            /// <summary>
            /// Indicates it's an OR.
            /// </summary>
            Logical_OR,
            /// <summary>
            /// Indicates to start a group ( clause.
            /// </summary>
            StartGroup,
            /// <summary>
            /// Indicates end group ).
            /// </summary>
            EndGroup
        }
        #endregion

        #region Member Variables
        string parameterColumnName;
        string parameterName;
        object parameterValue;
        SearchType parameterSearchType;
        #endregion

        #region Constructors
        /// <summary>
        /// Defaults to an empty LIKE term with no value.
        /// </summary>
        public SongSearchParameter()
            : this("", "", null, SearchType.Contains)
        { }

        public SongSearchParameter(SearchType searchType)
            : this("", "", null, searchType)
        { }

        public SongSearchParameter(string parameterColumnName, string parameterName, object parameterValue)
            : this(parameterColumnName, parameterName, parameterValue, SearchType.Contains)
        { }

        public SongSearchParameter(string parameterColumnName, string parameterName, object parameterValue, SearchType searchType)
        {
            this.parameterColumnName = parameterColumnName;
            this.parameterValue = parameterValue;
            this.parameterName = parameterName;
            this.parameterSearchType = searchType;
        }
        #endregion

        #region Accessors...

        public string ParameterColumnName
        {
            get { return parameterColumnName; }
            set { parameterColumnName = value; }
        }

        public string ParameterName
        {
            // The stored name has no prefix; the getter adds "@" each time, so a name set with "@"
            // already comes back as "@@name".
            get { return "@" + parameterName; }
            set { parameterName = value; }
        }

        public object ParameterValue
        {
            get { return parameterValue; }
            set { parameterValue = value; }
        }

        public SearchType ParameterSearchType
        {
            get { return parameterSearchType; }
            set { parameterSearchType = value; }
        }
        #endregion
    }
}
