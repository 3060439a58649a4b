/*
 * Holds one alternate version of a song: its own ID, the ID of the song it belongs to, a key, a
 * body, a comment, font sizes for segment titles, lyrics and chords, a centering flag, and fifteen
 * numbered attribute properties in string, bool and int form. The three font sizes are changed
 * together through IncreaseFont, DecreaseFont and SetFontSize and read back through the size
 * properties. SongKey reads and writes the sKey field.
 */
#region NameSpaces
#endregion

namespace alraFen.liveChord.liveLib.Classes
{
	public class SongAlternate
	{
		#region CC
		/// <summary>
		/// New instances use -1 for both IDs, 10 for each of the three font sizes, empty strings
		/// for text, and false or 0 for every attribute slot.
		/// </summary>
		public SongAlternate()
		{
			iSongAlternateID = -1;
			iSongID = -1;
			DisplayID = "";
			sKey = "";
			iLyricSize = 10;
			iChordSize = 10;
			iSegmentTitleSize = 10;
			bCenterAlign = false;
			sBody = "";
			sComment = "";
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
		}

		#endregion

		#region methods

		/// <summary>
		/// Adds Common.FontIncrement to all three sizes at once, so the gaps between them stay the
		/// same; with an increment of 2, sizes 10, 10, 10 become 12, 12, 12. No bound is applied to
		/// the result.
		/// </summary>
		public void IncreaseFont()
		{
			iSegmentTitleSize += Common.FontIncrement;
			iLyricSize += Common.FontIncrement;
			iChordSize += Common.FontIncrement;
		}

		/// <summary>
		/// The first argument sets the segment title size, not a general font size; lyric and chord
		/// sizes follow in that order.
		/// </summary>
		public void SetFontSize( decimal fontSize, decimal lyricSize, decimal chordSize )
		{
			iSegmentTitleSize = fontSize;
			iLyricSize = lyricSize;
			iChordSize = chordSize;
		}

		/// <summary>
		/// Mirror of IncreaseFont, subtracting the same increment from all three sizes with no
		/// lower bound.
		/// </summary>
		public void DecreaseFont()
		{
			iSegmentTitleSize -= Common.FontIncrement;
			iLyricSize -= Common.FontIncrement;
			iChordSize -= Common.FontIncrement;
		}

		#endregion

		#region private variables

		private int iSongAlternateID;
		private int iSongID;
		private string sKey;
		private decimal iLyricSize;
		private decimal iChordSize;
		private decimal iSegmentTitleSize;
		private bool bCenterAlign;
		private string sBody;
		private string sComment;
		private int iOrder;
		private bool bIsInSongSet;
		private string sSongNotes;

		#endregion

		#region Properties

		/// <summary>
		/// A custom title for this song, typically with the name and version
		/// </summary>
		public string DisplayID { get; set; }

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

		public int SongAlternateID
		{
			get { return iSongAlternateID; }
			set { iSongAlternateID = value; }
		}

		public int SongID
		{
			get { return iSongID; }
			set { iSongID = value; }
		}

		public string Body
		{
			get { return sBody; }
			set { sBody = value; }
		}

		public string Comment
		{
			get { return sComment; }
			set { sComment = value; }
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

		public string SongKey
		{
			get { return sKey; }
			set { sKey = value; }
		}

		#endregion
	}
}
