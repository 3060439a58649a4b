/*
 * Holds one quick message: an ID, a slot number and its text. The parameterless constructor chains
 * to the full one with -1 for both numbers and an empty string for the text.
 */
namespace alraFen.liveChord.liveLib.Classes
{
	public class QuickMessage
	{
		public int MessageID { get; set; }
		public int MessageNumber { get; set; }
		public string Message { get; set; }

		/// <summary>
		/// The numbered quick-message slots, 0 to 9 as SQLiteData.GetQuickMessages keeps them.
		/// </summary>
		public enum Messages
		{
			MESSAGE_001 = 0, MESSAGE_002, MESSAGE_003, MESSAGE_004, MESSAGE_005,
			MESSAGE_006, MESSAGE_007, MESSAGE_008, MESSAGE_009, MESSAGE_010
		}

		public QuickMessage() : this( -1, -1, "" )
		{}
		public QuickMessage( int messageId, int messageNumber, string message )
		{
			this.MessageID = messageId;
			this.MessageNumber = messageNumber;
			this.Message = message;
		}
	}
}
