/*
 * Two plain data holders with no logic. SongSetSong describes one song's entry inside a song set:
 * its IDs, title, the key used in the set next to the original key, tempo, timing, sizes, text,
 * position, a default flag and notes. SongOrder wraps a single integer position. Every property
 * reads and writes its own backing field, and the parameterless constructors leave numbers at 0,
 * strings null and flags false until they are assigned.
 */
using System.Data.SQLite;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Data;


namespace alraFen.liveChord.liveLib.Classes
{
    public class SongSetSong
    {
        int iObjectID;
        int iSongID;
        int iSongSetID;
        string sSongTitle;
        string sSongKey;
        string sSongOriginalKey;
        int iTempo;
        string sTiming;
        /// <summary>
        /// Sizes are int here, whereas Song stores them as decimal, so moving values between the
        /// two needs a conversion.
        /// </summary>
        int iLyricSize;
        int iChordSize;
        int iSegmentTitleSize;
        bool bShowMetronome;
        string sSongText;
        int iSongOrder;
        bool bDefault;
        string sSongNotes;

        public SongSetSong()
        {

        }

        public int ObjectID
        {
            get { return iObjectID; }
            set { iObjectID = value; }
        }

        public int SongID
        {
            get { return iSongID; }
            set { iSongID = value; }
        }

        public int SongSetID
        {
            get { return iSongSetID; }
            set { iSongSetID = value; }
        }

        public string SongTitle
        {
            get { return sSongTitle; }
            set { sSongTitle = value; }
        }

        public string SongKey
        {
            get { return sSongKey; }
            set { sSongKey = value; }
        }

        /// <summary>
        /// Kept apart from SongKey so that the key used in the set and the key the song was written
        /// in can be held side by side.
        /// </summary>
        public string OriginalKey
        {
            get { return sSongOriginalKey; }
            set { sSongOriginalKey = value; }
        }

        public int Tempo
        {
            get { return iTempo; }
            set { iTempo = value; }
        }

        public string Timing
        {
            get { return sTiming; }
            set { sTiming = value; }
        }

        public int LyricSize
        {
            get { return iLyricSize; }
            set { iLyricSize = value; }
        }

        public int ChordSize
        {
            get { return iChordSize; }
            set { iChordSize = value; }
        }

        public int SegmentTitleSize
        {
            get { return iSegmentTitleSize; }
            set { iSegmentTitleSize = value; }
        }

        public bool ShowMetronome
        {
            get { return bShowMetronome; }
            set { bShowMetronome = value; }
        }

        public string SongText
        {
            get { return sSongText; }
            set { sSongText = value; }
        }

        public int SongOrder
        {
            get { return iSongOrder; }
            set { iSongOrder = value; }
        }

        public bool DefaultSong
        {
            get { return bDefault; }
            set { bDefault = value; }
        }

        public string SongNotes
        {
            get { return sSongNotes; }
            set { sSongNotes = value; }
        }
    }

    public class SongOrder
    {
        private int iOrder;

        public SongOrder()
        {

        }

        /// <summary>
        /// Sets the position directly; the parameterless constructor leaves it at 0.
        /// </summary>
        public SongOrder(int order)
        {
            iOrder = order;
        }

        public int Order
        {
            get { return iOrder; }
            set { iOrder = value; }
        }
    }
}
