// Stand-in for the Constants class of the Windows IFilter interop code that OfficeImporter
// uses beside CFilter: the HRESULT values it compares against.
namespace alraFen.liveChord.liveLib.Classes.IO
{
	/// <summary>
	/// HRESULT values of the filter interop.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Success.
		/// </summary>
		public const int S_Ok = 0;
	}
}
