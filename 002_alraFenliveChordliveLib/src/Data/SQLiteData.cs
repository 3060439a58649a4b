/*
 * Partial class holding the SQLite connection, command and transaction fields; constructing an
 * instance runs Open right away.
 */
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

        string SingleReturn = Environment.NewLine;
        string DoubleReturn = Environment.NewLine + Environment.NewLine;
        string TripleReturn = Environment.NewLine + Environment.NewLine + Environment.NewLine;

        string OldDbFile = "";
        /// <summary>
        /// Any exception that Open lets escape comes out of the constructor, so no instance is
        /// created.
        /// </summary>
        public SQLiteData()
        {
            Open();
        }
    }
}
