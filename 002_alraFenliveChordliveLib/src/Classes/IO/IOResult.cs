/*
 * Carries one import or export outcome: a success flag, message text, a text result and a list of
 * produced objects. New instances start failed, with an empty list, errors shown, editing on and
 * opening off.
 */
namespace alraFen.liveChord.liveLib.Classes.IO
{
	/// <summary>
	/// Summary description for IOResult.
	/// </summary>
	public class IOResult
	{
		SortablSearchableBindingList<object> _Results;

		public string Comments { get; set; }

		public bool Successful { get; set; }

		public string Result { get; set; }

		public bool ShowError { get; set; }

		public bool OpenSong { get; set; }

		public bool EditSong { get; set; }

		public IOResult()
		{
			this.Comments = "";
			this.Successful = false;
			this.Result = "";
			this.Results = new SortablSearchableBindingList<object>();
			this.ShowError = true;
			this.EditSong = true;
			this.OpenSong = false;
		}

		/// <summary>
		/// False when Results has been set to null or the list is empty.
		/// </summary>
		public bool HasResults
		{
			get
			{
				return ( _Results != null && _Results.Count > 0 );
			}
		}

		public SortablSearchableBindingList<object> Results
		{

			get { return _Results; }
			set { _Results = value; }
		}

	}
}
