/*
 * Describes a song attachment type by id, name, image and description; each constructor fills more
 * of these fields, and ToString returns the name, so the type shows by name wherever it is
 * rendered as text.
 */
using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.liveLib.Classes
{
	public class SongAttachmentType
	{
		public int AttachmentTypeID { get; set; }
		public string AttachmentTypeName { get; set; }
		public string AttachmentTypeImage { get; set; }
		public string AttachmentTypeDesc { get; set; }

		// constructors
		//
		public SongAttachmentType() {}

		/// <summary>
		/// Constructors without an id leave AttachmentTypeID at 0.
		/// </summary>
		public SongAttachmentType(string name) {
			AttachmentTypeName = name;
		}

		public SongAttachmentType(string name, string image)
		{
			AttachmentTypeName = name;
			AttachmentTypeImage = image;
		}

		public SongAttachmentType(string name, string image, string desc)
		{
			AttachmentTypeName = name;
			AttachmentTypeImage = image;
			AttachmentTypeDesc = desc;
		}

		public SongAttachmentType(int id, string name, string image, string desc)
		{
			AttachmentTypeID = id;
			AttachmentTypeName = name;
			AttachmentTypeImage = image;
			AttachmentTypeDesc = desc;
		}
	
		public override string ToString() {
			return AttachmentTypeName;
		}
	}
}
