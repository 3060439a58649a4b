/*
 * Describes the two DataSet shapes used to read and write .sng song files. Both shapes name the
 * set "xmlSong" and the table "SONG", so the same XML element names map onto either one. The newer
 * shape has the Columns1 fields plus the Columns2 fields, and each Columns2 column refuses DBNull.
 * The older shape has only Columns1. SongRowBase supplies string accessors for the shared fields
 * and reads DBNull as null. Each typed table overrides row creation, so every row the table
 * builds, including rows made while reading XML, is its own SONGRow.
 */
using System;
using System.Data;

namespace alraFen.liveChord.liveLib.Classes.IO
{
    /// <summary>
    /// The .sng song file: an XML DataSet "xmlSong" holding one SONG row whose fields are all text.
    /// The album, artist, track, year and attribute fields are required, so a file of the older
    /// layout (xmlSong_1) fails to load here and is read through xmlSong_1 instead.
    /// </summary>
    public class xmlSong : DataSet
    {
        /// <summary>
        /// The fields shared by both layouts. Their order here is the column order of each table
        /// that adds them.
        /// </summary>
        internal static readonly string[] Columns1 = { "SONG_ID", "TITLE", "SUBTITLE", "KEY", "TRANSPOSE_KEY", "TEMPO", "TIMING", "GENRE", "CATEGORY", "BODY", "COMMENTS", "COPYRIGHT", "COPYRIGHT2", "COPYRIGHT3", "CREDITS", "CHORD_SIZE", "LYRIC_SIZE", "SEGMENT_TITLE_SIZE", "CENTER_ALIGN", "METRONOME_ON" };
        /// <summary>
        /// Appended after Columns1 and present only in xmlSong.
        /// </summary>
        internal static readonly string[] Columns2 = { "ALBUM", "ARTIST", "TRACK", "YEAR", "STR_ATT_1", "STR_ATT_2", "STR_ATT_3", "STR_ATT_4", "STR_ATT_5", "BOOL_ATT_1", "BOOL_ATT_2", "BOOL_ATT_3", "BOOL_ATT_4", "BOOL_ATT_5", "INT_ATT_1", "INT_ATT_2", "INT_ATT_3", "INT_ATT_4", "INT_ATT_5" };

        public xmlSong()
        {
            this.DataSetName = "xmlSong";
            // The table is created and added in the constructor, so it already exists when a file
            // is read into the set.
            this.SONG = new SONGDataTable();
            this.Tables.Add(this.SONG);
        }

        /// <summary>
        /// Only the constructor assigns the table, so SONG always refers to the table held in
        /// Tables.
        /// </summary>
        public SONGDataTable SONG { get; private set; }

        public class SONGDataTable : DataTable
        {
            public SONGDataTable() : base("SONG")
            {
                foreach (string name in Columns1)
                {
                    this.Columns.Add(name, typeof(string));
                }
                foreach (string name in Columns2)
                {
                    // AllowDBNull is false on each of these columns, so adding a row that lacks
                    // any of them fails with NoNullAllowedException.
                    this.Columns.Add(name, typeof(string)).AllowDBNull = false;
                }
            }

            /// <summary>
            /// Casts the row at index to SONGRow, which holds because of the row-type overrides
            /// below; an index past the last row throws.
            /// </summary>
            public SONGRow this[int index] { get { return (SONGRow)this.Rows[index]; } }
            /// <summary>
            /// The returned row is detached and joins the table only when it is passed to
            /// AddSONGRow.
            /// </summary>
            public SONGRow NewSONGRow() { return (SONGRow)this.NewRow(); }
            public void AddSONGRow(SONGRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Together with NewRowFromBuilder, this makes NewRow and XML loading produce SONGRow;
            /// without both overrides, the casts in the indexer and in NewSONGRow would throw
            /// InvalidCastException.
            /// </summary>
            protected override Type GetRowType() { return typeof(SONGRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SONGRow(builder); }
        }

        /// <summary>
        /// Adds typed accessors for the Columns2 fields on top of the shared ones. A value that is
        /// still DBNull reads as null through Field.
        /// </summary>
        public class SONGRow : SongRowBase
        {
            /// <summary>
            /// The constructor is internal, so rows come from the table's NewRow and not from
            /// callers.
            /// </summary>
            internal SONGRow(DataRowBuilder builder) : base(builder) { }

            public string ALBUM { get { return Field("ALBUM"); } set { this["ALBUM"] = value; } }
            public string ARTIST { get { return Field("ARTIST"); } set { this["ARTIST"] = value; } }
            public string TRACK { get { return Field("TRACK"); } set { this["TRACK"] = value; } }
            public string YEAR { get { return Field("YEAR"); } set { this["YEAR"] = value; } }
            public string STR_ATT_1 { get { return Field("STR_ATT_1"); } set { this["STR_ATT_1"] = value; } }
            public string STR_ATT_2 { get { return Field("STR_ATT_2"); } set { this["STR_ATT_2"] = value; } }
            public string STR_ATT_3 { get { return Field("STR_ATT_3"); } set { this["STR_ATT_3"] = value; } }
            public string STR_ATT_4 { get { return Field("STR_ATT_4"); } set { this["STR_ATT_4"] = value; } }
            public string STR_ATT_5 { get { return Field("STR_ATT_5"); } set { this["STR_ATT_5"] = value; } }
            public string BOOL_ATT_1 { get { return Field("BOOL_ATT_1"); } set { this["BOOL_ATT_1"] = value; } }
            public string BOOL_ATT_2 { get { return Field("BOOL_ATT_2"); } set { this["BOOL_ATT_2"] = value; } }
            public string BOOL_ATT_3 { get { return Field("BOOL_ATT_3"); } set { this["BOOL_ATT_3"] = value; } }
            public string BOOL_ATT_4 { get { return Field("BOOL_ATT_4"); } set { this["BOOL_ATT_4"] = value; } }
            public string BOOL_ATT_5 { get { return Field("BOOL_ATT_5"); } set { this["BOOL_ATT_5"] = value; } }
            public string INT_ATT_1 { get { return Field("INT_ATT_1"); } set { this["INT_ATT_1"] = value; } }
            public string INT_ATT_2 { get { return Field("INT_ATT_2"); } set { this["INT_ATT_2"] = value; } }
            public string INT_ATT_3 { get { return Field("INT_ATT_3"); } set { this["INT_ATT_3"] = value; } }
            public string INT_ATT_4 { get { return Field("INT_ATT_4"); } set { this["INT_ATT_4"] = value; } }
            public string INT_ATT_5 { get { return Field("INT_ATT_5"); } set { this["INT_ATT_5"] = value; } }
        }
    }

    /// <summary>
    /// The older .sng layout, without the album, artist, track, year and attribute fields.
    /// </summary>
    public class xmlSong_1 : DataSet
    {
        public xmlSong_1()
        {
            // Uses the same set and table names as xmlSong, so a file written in the older layout
            // matches this shape element for element.
            this.DataSetName = "xmlSong";
            this.SONG = new SONGDataTable();
            this.Tables.Add(this.SONG);
        }

        public SONGDataTable SONG { get; private set; }

        public class SONGDataTable : DataTable
        {
            public SONGDataTable() : base("SONG")
            {
                // Only the shared columns are added, and all of them accept DBNull, so no field is
                // required in this layout.
                foreach (string name in xmlSong.Columns1)
                {
                    this.Columns.Add(name, typeof(string));
                }
            }

            /// <summary>
            /// Same cast as in xmlSong; it is valid because of the overrides that follow.
            /// </summary>
            public SONGRow this[int index] { get { return (SONGRow)this.Rows[index]; } }
            protected override Type GetRowType() { return typeof(SONGRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SONGRow(builder); }
        }

        /// <summary>
        /// Has no accessors of its own; only the shared fields from SongRowBase are available.
        /// </summary>
        public class SONGRow : SongRowBase
        {
            internal SONGRow(DataRowBuilder builder) : base(builder) { }
        }
    }

    /// <summary>
    /// The fields both .sng layouts share; an absent field reads as null.
    /// </summary>
    public abstract class SongRowBase : DataRow
    {
        protected SongRowBase(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// Because every column is typed string, the cast is valid whenever the value is not
        /// DBNull. A name the table does not have throws ArgumentException.
        /// </summary>
        protected string Field(string name)
        {
            return this.IsNull(name) ? null : (string)this[name];
        }

        /// <summary>
        /// Each accessor binds to one Columns1 name, so these names must stay in step with
        /// Columns1.
        /// </summary>
        public string SONG_ID { get { return Field("SONG_ID"); } set { this["SONG_ID"] = value; } }
        public string TITLE { get { return Field("TITLE"); } set { this["TITLE"] = value; } }
        public string SUBTITLE { get { return Field("SUBTITLE"); } set { this["SUBTITLE"] = value; } }
        public string KEY { get { return Field("KEY"); } set { this["KEY"] = value; } }
        public string TRANSPOSE_KEY { get { return Field("TRANSPOSE_KEY"); } set { this["TRANSPOSE_KEY"] = value; } }
        public string TEMPO { get { return Field("TEMPO"); } set { this["TEMPO"] = value; } }
        public string TIMING { get { return Field("TIMING"); } set { this["TIMING"] = value; } }
        public string GENRE { get { return Field("GENRE"); } set { this["GENRE"] = value; } }
        public string CATEGORY { get { return Field("CATEGORY"); } set { this["CATEGORY"] = value; } }
        public string BODY { get { return Field("BODY"); } set { this["BODY"] = value; } }
        public string COMMENTS { get { return Field("COMMENTS"); } set { this["COMMENTS"] = value; } }
        public string COPYRIGHT { get { return Field("COPYRIGHT"); } set { this["COPYRIGHT"] = value; } }
        public string COPYRIGHT2 { get { return Field("COPYRIGHT2"); } set { this["COPYRIGHT2"] = value; } }
        public string COPYRIGHT3 { get { return Field("COPYRIGHT3"); } set { this["COPYRIGHT3"] = value; } }
        public string CREDITS { get { return Field("CREDITS"); } set { this["CREDITS"] = value; } }
        public string CHORD_SIZE { get { return Field("CHORD_SIZE"); } set { this["CHORD_SIZE"] = value; } }
        public string LYRIC_SIZE { get { return Field("LYRIC_SIZE"); } set { this["LYRIC_SIZE"] = value; } }
        public string SEGMENT_TITLE_SIZE { get { return Field("SEGMENT_TITLE_SIZE"); } set { this["SEGMENT_TITLE_SIZE"] = value; } }
        public string CENTER_ALIGN { get { return Field("CENTER_ALIGN"); } set { this["CENTER_ALIGN"] = value; } }
        public string METRONOME_ON { get { return Field("METRONOME_ON"); } set { this["METRONOME_ON"] = value; } }
    }
}
