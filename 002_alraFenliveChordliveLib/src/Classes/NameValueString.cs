/*
 * Holds one name and its string value, both settable after construction.
 */
namespace alraFen.liveChord.liveLib.Classes
{
	public class NameValueString
	{
		public string Name { get; set; }
		public string Value { get; set; }

		public NameValueString( string name, string value )
		{
			Name = name;
			Value = value;
		}
	}
}
