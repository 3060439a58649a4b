/*
 * Describes one attachment format by name, abbreviation, numeric ID, image and a playable flag,
 * each a mutable property over a private field. The shorter constructors chain to the
 * four-argument one and fill in the missing arguments with their own defaults.
 */
using System;


namespace alraFen.liveChord.liveLib.Classes
{
    public class SongAttachmentFormat
    {
        private Int32 iAttachmentFormatID;
        private String sAttachmentFormatAbbrv;
        private String sAttachmentFormatName;
        private String sAttachmentFormatImage;
        private Boolean bPlayable;


        /// <summary>
        /// Empty name and abbreviation, ID -1, not playable.
        /// </summary>
        public SongAttachmentFormat() : this("", "", -1, false)
        {
        }

        /// <summary>
        /// Unlike the other short forms, this one marks the format playable, with ID -1.
        /// </summary>
        public SongAttachmentFormat(String name, String abbrev) : this(name, abbrev, -1, true)
        {
        }

        /// <summary>
        /// Takes an explicit ID but sets Playable to false.
        /// </summary>
        public SongAttachmentFormat(String name, String abbrev, Int32 formatId) : this(name, abbrev, formatId, false)
        {
        }

        /// <summary>
        /// No constructor sets the image, so it stays null until assigned.
        /// </summary>
        public SongAttachmentFormat(String name, String abbrev, Int32 formatId, Boolean playable)
        {
            sAttachmentFormatName = name;
            sAttachmentFormatAbbrv = abbrev;
            iAttachmentFormatID = formatId;
            bPlayable = playable;
        }

        public Int32 AttachmentFormatID
        {
            get { return iAttachmentFormatID; }
            set { iAttachmentFormatID = value; }
        }
        public String AttachmentFormatAbbrv
        {
            get { return sAttachmentFormatAbbrv; }
            set { sAttachmentFormatAbbrv = value; }
        }
        public String AttachmentFormatName
        {
            get { return sAttachmentFormatName; }
            set { sAttachmentFormatName = value; }
        }
        public String AttachmentFormatImage
        {
            get { return sAttachmentFormatImage; }
            set { sAttachmentFormatImage = value; }
        }
        public Boolean Playable
        {
            get { return bPlayable; }
            set { bPlayable = value; }
        }
        /// <summary>
        /// Returns the name alone, which is null if the name was set to null.
        /// </summary>
        public override String ToString()
        {
            return AttachmentFormatName;
        }
    }
}
