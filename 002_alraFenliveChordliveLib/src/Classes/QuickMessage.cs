namespace alraFen.liveChord.liveLib.Classes
{
	public class QuickMessage
	{
		public int MessageID { get; set; }
		public int MessageNumber { get; set; }
		public string Message { get; set; }

		/// <summary>
		/// Gives -1 for both numbers and an empty message.
		/// </summary>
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
