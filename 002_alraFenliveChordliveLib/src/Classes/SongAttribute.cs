/*
 * Names a song attribute by id, name and comments; the parameterless constructor uses -1 and empty
 * strings, and instances sort by AttributeName through CompareTo, which needs a non-null name on
 * the instance being compared.
 */
using System;

using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.liveLib.Classes
{
	public class SongAttribute : IComparable<SongAttribute>
	{
		public int AttributeID { get; set; }
		public string AttributeName { get; set; }
		public string AttributeComments { get; set; }

		// constructors
		//
		public SongAttribute() : this(-1,"","") {}

		public SongAttribute(int attributeId, string attributeName, string attributeComments)
		{
			AttributeID = attributeId;
			AttributeName = attributeName;
			AttributeComments = attributeComments;
		}

		public override string ToString() {
			return AttributeName;
		}

		public int CompareTo(SongAttribute other) {
			return AttributeName.CompareTo(other.AttributeName);
		}

	}

}
