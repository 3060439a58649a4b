/*
 * Holds a set of songs with an ID, title, theme, comments and date. AddSong appends to the list,
 * and Contains checks membership by SongID.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Windows.Forms;
#endregion

namespace alraFen.liveChord.liveLib.Classes
{
	/// <summary>
	/// Summary description for Set.
	/// </summary>
	public class SongSet
	{
		#region private variables

		private int iSongSetID = -1;
		/// <summary>
		/// Stamped with the local time when the instance is created, until SongSetDate is set.
		/// </summary>
		private DateTime dateTime = DateTime.Now;
		private string sTitle = "";
		private string sTheme = "";
		private string sComments = "";
		private List<Song> songs;

		#endregion

		#region CC

		public SongSet()
		{
			songs = new List<Song>();
		}

		#endregion

		#region Properties

		public DateTime SongSetDate
		{
			get { return dateTime; }
			set { dateTime = value; }
		}

		public int SongSetID
		{
			get { return iSongSetID; }
			set { iSongSetID = value; }
		}

		public string Title
		{
			get { return sTitle; }
			set { sTitle = value; }
		}

		public string Theme
		{
			get { return sTheme; }
			set { sTheme = value; }
		}

		public string Comments
		{
			get { return sComments; }
			set { sComments = value; }
		}

		/// <summary>
		/// Appends without a duplicate check, so the same song can be added twice.
		/// </summary>
		public void AddSong( Song song )
		{
			songs.Add( song );
		}

		/// <summary>
		/// Returns the internal list itself, so changes made through it change the set.
		/// </summary>
		public List<Song> Songs
		{
			get { return songs; }
		}

		/// <summary>
		/// Matches by SongID, not by reference, so a different Song object with the same ID counts
		/// as present; a null song returns false.
		/// </summary>
		public bool Contains( Song song )
		{
			if ( song == null )
				return false;

			if ( songs == null || songs.Count < 1 )
				return false;

			foreach ( Song sTemp in songs )
			{
				if ( sTemp.SongID == song.SongID )
					return true;
			}

			return false;
		}

		#endregion

	}
}
