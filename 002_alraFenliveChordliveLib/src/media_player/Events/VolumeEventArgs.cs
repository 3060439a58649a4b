namespace media_player.Events
{
	using System;

	/// <summary>
	/// Summary description for VolumeEventArgs.
	/// </summary>
	public class VolumeEventArgs : System.EventArgs
	{
		public int VolumeLevel {get; set;}
		public int SongID { get; set; }
		public int SongAttachmentID { get; set; }
		/// <summary>
		/// All three values start at 0 until set.
		/// </summary>
		public VolumeEventArgs()
		{
		}
	}
}
