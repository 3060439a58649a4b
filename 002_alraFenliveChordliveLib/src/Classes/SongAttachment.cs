/*
 * Describes one file attached to a song: IDs, name, file name, default flag, volume and mute
 * state. Its type and format are held as SongAttachmentType and SongAttachmentFormat objects. The
 * type and format ID, name, image and abbreviation properties read through to those objects,
 * giving -1 or null when the object is absent. Setting either ID creates the object on demand.
 */
using System;

namespace alraFen.liveChord.liveLib.Classes
{
    public class SongAttachment
    {
        /// <summary>
        /// Identifies this attachment. It is 0 until set.
        /// </summary>
        private Int32 iAttachmentID;

        private Int32 iAttachmentTypeID;

        /// <summary>
        /// The song this attachment belongs to. It is 0 until set.
        /// </summary>
        private Int32 iSongID;

        private String sAttachmentName = null;

        private String sFileName = null;

        private Boolean bDefaultAttachment = false;

        /// <summary>
        /// Backs AttachmentType and all the derived type properties. It is null until assigned or
        /// created by the AttachmentTypeID setter.
        /// </summary>
        private SongAttachmentType songAttachmentType = null;

        /// <summary>
        /// Backs AttachmentFormat and the derived format properties. It is null until assigned or
        /// created by the AttachmentFormatID setter.
        /// </summary>
        private SongAttachmentFormat songAttachmentFormat = null;

        private String sAttachmentType = null;

        private String sAttachmentTypeImage = null;

        private Int32 iAttachmentFormatID;

        private String sAttachmentFormat = null;

        private String sAttachmentFormatAbbrv = null;

        private String sAttachmentFormatImage = null;

        private Boolean bMuted = false;

        /// <summary>
        /// Starts at 0. The setter accepts any integer without range checks.
        /// </summary>
        private Int32 iStartVolume = 0;

        public SongAttachment()
        {
            
        }

        public Int32 AttachmentID
        {
            get
            {
                return iAttachmentID;
            }
            set
            {
                iAttachmentID = value;
            }
        }

        public Int32 SongID
        {
            get
            {
                return iSongID;
            }
            set
            {
                iSongID = value;
            }
        }

        public String AttachmentName
        {
            get
            {
                return sAttachmentName;
            }
            set
            {
                sAttachmentName = value;
            }
        }

        public String FileName
        {
            get
            {
                return sFileName;
            }
            set
            {
                sFileName = value;
            }
        }

        public Boolean DefaultAttachment
        {
            get
            {
                return bDefaultAttachment;
            }
            set
            {
                bDefaultAttachment = value;
            }
        }

        public Int32 StartVolume
        {
            get
            {
                return iStartVolume;
            }
            set
            {
                iStartVolume = value;
            }
        }

        public Boolean Muted
        {
            get
            {
                return bMuted;
            }
            set
            {
                bMuted = value;
            }
        }

        public SongAttachmentType AttachmentType
        {
            get
            {
                return songAttachmentType;
            }
            set
            {
                songAttachmentType = value;
            }
        }

        public SongAttachmentFormat AttachmentFormat
        {
            get
            {
                return songAttachmentFormat;
            }
            set
            {
                songAttachmentFormat = value;
            }
        }

        /// <summary>
        /// Reads -1 when there is no format object. Setting a value first creates an empty
        /// SongAttachmentFormat if needed and then stores the ID on it, so a later read returns
        /// that value.
        /// </summary>
        public Int32 AttachmentFormatID
        {
            get
            {
                if (songAttachmentFormat != null) return songAttachmentFormat.AttachmentFormatID;
                else return -1;
            }
            set
            {
                if (songAttachmentFormat == null) songAttachmentFormat = new SongAttachmentFormat();
                songAttachmentFormat.AttachmentFormatID = value;
            }
        }

        /// <summary>
        /// This property and the next two are read-only and give null only when no format object
        /// exists. After the ID setter creates one, they return whatever that new object holds.
        /// </summary>
        public String AttachmentFormatName
        {
            get
            {
                if (songAttachmentFormat != null) return songAttachmentFormat.AttachmentFormatName;
                else return null;
            }
        }

        public String AttachmentFormatImage
        {
            get
            {
                if (songAttachmentFormat != null) return songAttachmentFormat.AttachmentFormatImage;
                else return null;
            }
        }

        public String AttachmentFormatAbbrv
        {
            get
            {
                if (songAttachmentFormat != null) return songAttachmentFormat.AttachmentFormatAbbrv;
                else return null;
            }
        }

        /// <summary>
        /// Mirrors AttachmentFormatID for the type. It reads -1 when the type object is absent, and
        /// setting the value creates one on demand.
        /// </summary>
        public Int32 AttachmentTypeID
        {
            get
            {
                if (songAttachmentType != null) return songAttachmentType.AttachmentTypeID;
                else return -1;
            }
            set
            {
                if (songAttachmentType == null) songAttachmentType = new SongAttachmentType();
                songAttachmentType.AttachmentTypeID = value;
            }
        }

        /// <summary>
        /// AttachmentTypeName and AttachmentTypeImage are read-only. They return null only while no
        /// type object is present.
        /// </summary>
        public String AttachmentTypeName
        {
            get
            {
                if (songAttachmentType != null) return songAttachmentType.AttachmentTypeName;
                else return null;
            }
        }

        public String AttachmentTypeImage
        {
            get
            {
                if (songAttachmentType != null) return songAttachmentType.AttachmentTypeImage;
                else return null;
            }
        }
    }
}
