using System;
using System.Data.SQLite;

namespace alraFen.liveChord.liveLib.Data
{
    public partial class SQLiteData
    {
        const string CurrentDbVersion = "2.4";

        SQLiteConnectionStringBuilder connBldr;
        SQLiteConnection dbConn;
        SQLiteCommand dbCommand;
        SQLiteTransaction transaction;

        /// <summary>
        /// Line breaks follow the host platform, so assembled text uses its native separator.
        /// </summary>
        string SingleReturn = Environment.NewLine;
        string DoubleReturn = Environment.NewLine + Environment.NewLine;
        string TripleReturn = Environment.NewLine + Environment.NewLine + Environment.NewLine;

        string OldDbFile = "";
        public SQLiteData()
        {
            // Constructing an instance opens the database connection immediately, so a failure in
            // Open surfaces from the constructor.
            Open();
        }
    }
}
