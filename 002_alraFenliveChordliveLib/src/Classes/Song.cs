/*
 * Holds one song's text, display settings and metadata, plus lists of attachments, alternates and
 * attributes. The constructor either fills defaults or copies another song and then overlays a
 * SongAlternate. ApplySongAlternate writes the alternate's key, sizes, alignment, comment, generic
 * attribute slots and non-empty body onto the song, then records the alternate in the song's list.
 * The Clone methods use MemberwiseClone, so clones share the list objects with the original.
 * ReloadSongAlternates refills the alternate list from Common.songData using SongID.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows.Forms;
using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.liveLib.Classes
{
    public class Song : ICloneable
    {
        int iSongID;
        string sTitle, sKey;
        int iTempo;
        bool bMetronome;
        string sTiming, sCategory;
        /// <summary>
        /// Sizes are decimal here, while SongSetSong holds the same sizes as int.
        /// </summary>
        decimal iLyricSize, iChordSize;
        decimal iSegmentTitleSize;
        bool bCenterAlign;
        string sBody;
        string sGenre;
        string sCopyright;
        string sCopyright2;
        string sCopyright3;
        string sComment;
        string sTrack;
        int iYear;
        string sSubTitle;
        string sCredits;
        string sTransposeKey;
        int iOrder;
        bool bIsInSongSet;
        string sArtist;
        string sAlbumName;
        string sSongNotes;
        /// <summary>
        /// Lists may be null: the default constructor creates only the attachment list, and the add
        /// and clear methods create the others on first use.
        /// </summary>
        List<SongAttachment> lSongAttachments;
        SortablSearchableBindingList<SongAlternate> lSongAlternates;
        List<SongAttribute> lSongAttributes;

        /// <summary>
        /// Private auto-property that backs the public CCLI property.
        /// </summary>
        private string sCCLI { get; set; }

        /// <summary>
        /// Passing (null, null) takes the defaults branch; no alternate is applied.
        /// </summary>
        public Song()
            : this(null, null)
        {
        }

        /// <summary>
        /// A non-null song is copied field by field, but the attachment and attribute lists are
        /// shared by reference, so changes to them show in both songs. The alternate list and
        /// SongAlternateID are not copied.
        /// </summary>
        public Song(Song song, SongAlternate songAlternate)
        {
            if (song == null)
            {
                iSongID = -1;
                sTitle = "";
                sKey = "";
                // These defaults are tempo 96, timing "4/4" and sizes 10. Integer attribute slots
                // start at 0 here, whereas SngImporter fills missing ones with -1.
                iTempo = 96;
                bMetronome = true;
                sTiming = "4/4";
                sCategory = "";
                iLyricSize = 10;
                iChordSize = 10;
                iSegmentTitleSize = 10;
                bCenterAlign = false;
                sBody = "";
                sGenre = "Worship";
                sCopyright = "";
                sCopyright2 = "";
                sCopyright3 = "";
                sComment = "";
                sArtist = "";
                sAlbumName = "";
                sTrack = "";
                iYear = 0;
                sAtt1 = "";
                sAtt2 = "";
                sAtt3 = "";
                sAtt4 = "";
                sAtt5 = "";
                bAtt1 = false;
                bAtt2 = false;
                bAtt3 = false;
                bAtt4 = false;
                bAtt5 = false;
                iAtt1 = 0;
                iAtt2 = 0;
                iAtt3 = 0;
                iAtt4 = 0;
                iAtt5 = 0;
                sCCLI = "";
                sSubTitle = "";
                sCredits = "";
                sTransposeKey = "";
                iOrder = 1;
                sArtist = "";
                sAlbumName = "";
                bIsInSongSet = false;
                lSongAttachments = new List<SongAttachment>();
            }
            else
            {
                iSongID = song.iSongID;
                sTitle = song.sTitle;
                sKey = song.sKey;
                iTempo = song.iTempo;
                bMetronome = song.bMetronome;
                sTiming = song.sTiming;
                sCategory = song.sCategory;
                iLyricSize = song.iLyricSize;
                iChordSize = song.iChordSize;
                iSegmentTitleSize = song.iSegmentTitleSize;
                bCenterAlign = song.bCenterAlign;
                sBody = song.sBody;
                sGenre = song.sGenre;
                sCopyright = song.sCopyright;
                sCopyright2 = song.sCopyright2;
                sCopyright3 = song.sCopyright3;
                sComment = song.sComment;
                Artist = song.Artist;
                AlbumName = song.AlbumName;
                Track = song.Track;
                Year = song.Year;
                sAtt1 = song.sAtt1;
                sAtt2 = song.sAtt2;
                sAtt3 = song.sAtt3;
                sAtt4 = song.sAtt4;
                sAtt5 = song.sAtt5;
                bAtt1 = song.bAtt1;
                bAtt2 = song.bAtt2;
                bAtt3 = song.bAtt3;
                bAtt4 = song.bAtt4;
                bAtt5 = song.bAtt5;
                iAtt1 = song.iAtt1;
                iAtt2 = song.iAtt2;
                iAtt3 = song.iAtt3;
                iAtt4 = song.iAtt4;
                iAtt5 = song.iAtt5;
                sCCLI = song.sCCLI;
                sSubTitle = song.sSubTitle;
                sCredits = song.sCredits;
                sTransposeKey = song.sTransposeKey;
                iOrder = song.iOrder;
                sArtist = song.sArtist;
                sAlbumName = song.sAlbumName;
                bIsInSongSet = song.bIsInSongSet;
                lSongAttachments = song.lSongAttachments;
                sSongNotes = song.sSongNotes;
                lSongAttributes = song.lSongAttributes;

                // Applied last so that the alternate's values override the copied ones; a null
                // alternate leaves the copy as it is.
                ApplySongAlternate(songAlternate);
            }
        }

        /// <summary>
        /// Adds Common.FontIncrement to all three sizes with no upper bound. For example, with an
        /// increment of 2, sizes of 10 become 12.
        /// </summary>
        public void IncreaseFont()
        {
            iSegmentTitleSize = iSegmentTitleSize + Common.FontIncrement;
            iLyricSize = iLyricSize + Common.FontIncrement;
            iChordSize = iChordSize + Common.FontIncrement;
        }

        /// <summary>
        /// The first argument sets the segment title size.
        /// </summary>
        public void SetFontSize(decimal fontSize, decimal lyricSize, decimal chordSize)
        {
            iSegmentTitleSize = fontSize;
            iLyricSize = lyricSize;
            iChordSize = chordSize;
        }

        /// <summary>
        /// Subtracts the same increment with no lower bound, so repeated calls can drive sizes to
        /// zero or below.
        /// </summary>
        public void DecreaseFont()
        {
            iSegmentTitleSize = iSegmentTitleSize - Common.FontIncrement;
            iLyricSize = iLyricSize - Common.FontIncrement;
            iChordSize = iChordSize - Common.FontIncrement;
        }

        /// <summary>
        /// Null is ignored, and duplicates are not checked, unlike the attribute and alternate
        /// adders.
        /// </summary>
        public void AddSongAttachment(SongAttachment songAttachment)
        {
            if (songAttachment != null)
            {
                if (lSongAttachments == null)
                {
                    lSongAttachments = new List<SongAttachment>();
                }

                lSongAttachments.Add(songAttachment);
            }
        }

        /// <summary>
        /// Matches on AttachmentID rather than on reference, so a separate object with the same ID
        /// counts as present.
        /// </summary>
        public bool ContainsSongAttachment(SongAttachment songAttachment)
        {
            bool flag = false;
            if (songAttachment != null)
            {
                if (lSongAttachments != null && lSongAttachments.Count > 0)
                {
                    foreach (SongAttachment sa in lSongAttachments)
                    {
                        if (sa.AttachmentID == songAttachment.AttachmentID)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Returns the first attachment with that ID, or null if there is none or the list is null
        /// or empty.
        /// </summary>
        public SongAttachment GetSongAttachmentByID(int attachmentID)
        {
            SongAttachment songAttachment = null;
            if (lSongAttachments != null && lSongAttachments.Count > 0)
            {
                foreach (SongAttachment sa in lSongAttachments)
                {
                    if (sa.AttachmentID == attachmentID)
                    {
                        songAttachment = sa;
                        break;
                    }
                }
            }

            return songAttachment;
        }

        /// <summary>
        /// Because copies from the constructor or Clone share this list, clearing it empties theirs
        /// as well.
        /// </summary>
        public void ClearSongAttachments()
        {
            if (lSongAttachments != null)
            {
                lSongAttachments.Clear();
            }
            else
            {
                lSongAttachments = new List<SongAttachment>();
            }
        }

        public void AddSongAttribute(SongAttribute songAttribute)
        {
            if (lSongAttributes == null)
            {
                lSongAttributes = new List<SongAttribute>();
            }

            // List.Contains compares with Equals, so this skips only attributes that
            // SongAttribute's equality treats as equal. A null argument can be added once.
            if (!lSongAttributes.Contains(songAttribute))
            {
                lSongAttributes.Add(songAttribute);
            }
        }

        public void ClearSongAttributes()
        {
            if (lSongAttributes != null)
            {
                lSongAttributes.Clear();
            }
            else
            {
                lSongAttributes = new List<SongAttribute>();
            }
        }

        public void AddSongAlternate(SongAlternate songAlternate)
        {
            if (lSongAlternates == null)
            {
                lSongAlternates = new SortablSearchableBindingList<SongAlternate>();
            }
            // The duplicate check is the list's own Contains, not the SongAlternateID comparison
            // used by ContainsSongAlternate.
            if (!lSongAlternates.Contains(songAlternate))
            {
                lSongAlternates.Add(songAlternate);
            }
        }

        /// <summary>
        /// The alternate's key goes into TransposeKey, so SongKey keeps the original key. Body is
        /// replaced only when the alternate's body is non-empty, while comment, sizes and attribute
        /// slots are copied even when empty or zero. Title, tempo and timing are left as they are.
        /// The alternate is then added to this song's list.
        /// </summary>
        public void ApplySongAlternate(SongAlternate songAlternate)
        {
            if (songAlternate != null)
            {
                SongAlternateID = songAlternate.SongAlternateID;
                TransposeKey = songAlternate.SongKey;
                ChordSize = songAlternate.ChordSize;
                CenterAlign = songAlternate.CenterAlign;
                if (!string.IsNullOrEmpty(songAlternate.Body))
                {
                    Body = songAlternate.Body;
                }
                Comment = songAlternate.Comment;
                iAtt1 = songAlternate.iAtt1;
                iAtt2 = songAlternate.iAtt2;
                iAtt3 = songAlternate.iAtt3;
                iAtt4 = songAlternate.iAtt4;
                iAtt5 = songAlternate.iAtt5;
                bAtt1 = songAlternate.bAtt1;
                bAtt2 = songAlternate.bAtt2;
                bAtt3 = songAlternate.bAtt3;
                bAtt4 = songAlternate.bAtt4;
                bAtt5 = songAlternate.bAtt5;
                sAtt1 = songAlternate.sAtt1;
                sAtt2 = songAlternate.sAtt2;
                sAtt3 = songAlternate.sAtt3;
                sAtt4 = songAlternate.sAtt4;
                sAtt5 = songAlternate.sAtt5;
                SegmentTitleSize = songAlternate.SegmentTitleSize;
                LyricSize = songAlternate.LyricSize;
                AddSongAlternate(songAlternate);
            }
        }

        /// <summary>
        /// Compares by SongAlternateID; returns false for null or when there are no alternates.
        /// </summary>
        public bool ContainsSongAlternate(SongAlternate songAlternate)
        {
            bool flag = false;
            if (songAlternate != null)
            {
                if (lSongAlternates != null && lSongAlternates.Count > 0)
                {
                    foreach (SongAlternate sa in lSongAlternates)
                    {
                        if (sa.SongAlternateID == songAlternate.SongAlternateID)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }

            return flag;
        }

        public void ClearSongAlternates()
        {
            if (lSongAlternates != null)
            {
                lSongAlternates.Clear();
            }
            else
            {
                lSongAlternates = new SortablSearchableBindingList<SongAlternate>();
            }
        }

        public SongAlternate GetSongAlternateByID(int songAlternateID)
        {
            SongAlternate songAlternate = null;
            if (lSongAlternates != null && lSongAlternates.Count > 0)
            {
                foreach (SongAlternate sa in lSongAlternates)
                {
                    if (sa.SongAlternateID == songAlternateID)
                    {
                        songAlternate = sa;
                        break;
                    }
                }
            }

            return songAlternate;
        }

        /// <summary>
        /// Uses an exact, case-sensitive match on DisplayID and skips alternates whose DisplayID is
        /// empty; returns null when nothing matches.
        /// </summary>
        public SongAlternate GetSongAlternateByDisplayID(string displayID)
        {
            SongAlternate songAlternate = null;
            if (string.IsNullOrEmpty(displayID))
            {
                return null;
            }

            if (lSongAlternates == null || lSongAlternates.Count < 1)
            {
                return null;
            }

            foreach (SongAlternate currentAlternate in lSongAlternates)
            {
                if (!string.IsNullOrEmpty(currentAlternate.DisplayID))
                {
                    if (currentAlternate.DisplayID == displayID)
                    {
                        songAlternate = currentAlternate;
                        break;
                    }
                }
            }

            return songAlternate;
        }

        public void UpdateSongAlternates()
        {
            if (lSongAlternates == null || lSongAlternates.Count < 1)
                return;

            foreach (SongAlternate currentAlternate in lSongAlternates)
            {
                // Every stored alternate receives the song's current Body, so a later
                // ApplySongAlternate with any of them puts back this same text.
                currentAlternate.Body = this.Body;
            }
        }

        public void ReloadSongAlternates()
        {
            // Clearing first also guarantees the list exists before the Add calls below.
            ClearSongAlternates();

            List<SongSearchParameter> lsp = new List<SongSearchParameter>();
            lsp.Add(new SongSearchParameter("SongAlternate.SongID", "SongID", SongID));
            DB_Result results = Common.songData.SearchSongAlternates(lsp);
            // Alternates are added only when DB_Result.ValidateResult returns a positive value;
            // otherwise the list stays empty.
            if (DB_Result.ValidateResult(results) > 0)
            {
                foreach (SongAlternate sa in results.Results)
                {
                    lSongAlternates.Add(sa);
                }
            }
        }

        public int SongID
        {
            get { return iSongID; }
            set { iSongID = value; }
        }

        public string Title
        {
            get { return sTitle; }
            set { sTitle = value; }
        }

        public string SubTitle
        {
            get { return sSubTitle; }
            set { sSubTitle = value; }
        }

        public string Body
        {
            get { return sBody; }
            set { sBody = value; }
        }

        public string Credits
        {
            get { return sCredits; }
            set { sCredits = value; }
        }

        public string Copyright
        {
            get { return sCopyright; }
            set { sCopyright = value; }
        }

        public string Copyright2
        {
            get { return sCopyright2; }
            set { sCopyright2 = value; }
        }

        public string Copyright3
        {
            get { return sCopyright3; }
            set { sCopyright3 = value; }
        }

        public int SongOrder
        {
            get { return iOrder; }
            set { iOrder = value; }
        }

        public string Comment
        {
            get { return sComment; }
            set { sComment = value; }
        }

        public string Track
        {
            get { return sTrack; }
            set { sTrack = value; }
        }

        public int Year
        {
            get { return iYear; }
            set { iYear = value; }
        }

        public string Timing
        {
            get { return sTiming; }
            set { sTiming = value; }
        }

        public decimal SegmentTitleSize
        {
            get { return iSegmentTitleSize; }
            set { iSegmentTitleSize = value; }
        }

        public bool CenterAlign
        {
            get { return bCenterAlign; }
            set { bCenterAlign = value; }
        }

        public bool IsInSongSet
        {
            get { return bIsInSongSet; }
            set { bIsInSongSet = value; }
        }

        public decimal LyricSize
        {
            get { return iLyricSize; }
            set { iLyricSize = value; }
        }

        public decimal ChordSize
        {
            get { return iChordSize; }
            set { iChordSize = value; }
        }

        public int Tempo
        {
            get { return iTempo; }
            set { iTempo = value; }
        }

        public bool MetronomeOn
        {
            get { return bMetronome; }
            set { bMetronome = value; }
        }

        public string Genre
        {
            get { return sGenre; }
            set { sGenre = value; }
        }

        public string Artist
        {
            get { return sArtist; }
            set { sArtist = value; }
        }

        public string AlbumName
        {
            get { return sAlbumName; }
            set { sAlbumName = value; }
        }

        public string SongNotes
        {
            get { return sSongNotes; }
            set { sSongNotes = value; }
        }

        public string SongKey
        {
            get { return sKey; }
            set { sKey = value; }
        }

        public string TransposeKey
        {
            get { return sTransposeKey; }
            set { sTransposeKey = value; }
        }

        public string Category
        {
            get { return sCategory; }
            set { sCategory = value; }
        }

        /// <summary>
        /// Set only by ApplySongAlternate; a song built from defaults or through the copy branch of
        /// the constructor has 0 until an alternate is applied.
        /// </summary>
        public int SongAlternateID { get; set; }

        public string CCLI
        {
            get { return sCCLI; }
            set { sCCLI = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy, and it can be shared with other songs.
        /// </summary>
        public List<SongAttachment> SongAttachments
        {
            get { return lSongAttachments; }
        }

        public List<SongAttribute> SongAttributes
        {
            get { return lSongAttributes; }
            set { lSongAttributes = value; }
        }

        /// <summary>
        /// The generic slots sAtt1–sAtt5, bAtt1–bAtt5 and iAtt1–iAtt5 are copied by the constructor
        /// and overwritten by ApplySongAlternate. SngImporter reads sAtt4 as a comma-separated
        /// attribute list.
        /// </summary>
        public string sAtt1 { get; set; }

        public string sAtt2 { get; set; }

        public string sAtt3 { get; set; }

        public string sAtt4 { get; set; }

        public string sAtt5 { get; set; }

        public bool bAtt1 { get; set; }

        public bool bAtt2 { get; set; }

        public bool bAtt3 { get; set; }

        public bool bAtt4 { get; set; }

        public bool bAtt5 { get; set; }

        public int iAtt1 { get; set; }

        public int iAtt2 { get; set; }

        public int iAtt3 { get; set; }

        public int iAtt4 { get; set; }

        public int iAtt5 { get; set; }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone is shallow: the clone shares all three list objects with this song.
            return this.MemberwiseClone() as Song;
        }

        /// <summary>
        /// Because the lists are shared, the AddSongAlternate inside ApplySongAlternate also adds
        /// the alternate to this song's list, unless that list was still null, in which case the
        /// clone creates its own.
        /// </summary>
        public object Clone(SongAlternate songAlternate)
        {
            Song song = this.MemberwiseClone() as Song;
            if (song != null)
            {
                song.ApplySongAlternate(songAlternate);
            }

            return song;
        }

        /// <summary>
        /// Looks the alternate up in this song's own list. When no DisplayID matches, the lookup
        /// returns null and the clone stays an unchanged copy. A found alternate is already in the
        /// shared list, so adding it again does nothing.
        /// </summary>
        public object Clone(string displayName)
        {
            Song song = this.MemberwiseClone() as Song;
            if (!string.IsNullOrEmpty(displayName))
            {
                SongAlternate songAlternate = GetSongAlternateByDisplayID(displayName);
                song.ApplySongAlternate(songAlternate);
            }

            return song;
        }

        #endregion
    }
}
