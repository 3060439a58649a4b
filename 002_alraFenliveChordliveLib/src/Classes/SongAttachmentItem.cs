/*
 * Holds the settings of one file attached to a song: a record ID, the owning song's ID, the file
 * path, an item type string, a display name, a muted flag and a start volume. Every property is a
 * plain read/write wrapper over its field, with no validation. ToString returns the item type, so
 * any list that displays these items by ToString shows each one by its type.
 */
namespace alraFen.liveChord.liveLib.Classes
{
    public class SongAttachmentItem
    {
        #region private fields

        // DB record ID
        private int iAttachmentID;
        // Should match the matainer song's ID key
        private int iSongID;
        /// <summary>
        /// Empty rather than null after the default constructor. The second constructor stores
        /// whatever path it is given, including null.
        /// </summary>
        private string sPpathToFile;
        private string sItemType;
        private string sName;
        private bool bMuted;
        /// <summary>
        /// No range is enforced: the value is stored exactly as set and is 0 on a new item.
        /// </summary>
        private int iStartVolume;

        #endregion

        #region constructors
        
        /// <summary>
        /// Only the path and type get defaults, with the type set to Unknown. The name stays null,
        /// the IDs and volume stay 0 and Muted stays false.
        /// </summary>
        public SongAttachmentItem()
        {
            this.sPpathToFile = "";
            this.sItemType = "Unknown";
        }
        /// <summary>
        /// The IDs, name, mute flag and volume keep their defaults, so callers set them separately
        /// through the properties.
        /// </summary>
        public SongAttachmentItem(string pathToFile, string itemType)
        {
            this.sPpathToFile = pathToFile;
            this.sItemType = itemType;
        }

        #endregion

        #region public properties

        public int AttachmentID
        {
            get
            {
                return this.iAttachmentID;
            }
            set
            {
                this.iAttachmentID = value;
            }
        }
        public int SongID
        {
            get
            {
                return this.iSongID;
            }
            set
            {
                this.iSongID = value;
            }
        }
        public string PathToFile
        {
            get
            {
                return this.sPpathToFile;
            }
            set
            {
                this.sPpathToFile = value;
            }
        }
        public string ItemType
        {
            get
            {
                return this.sItemType;
            }
            set
            {
                this.sItemType = value;
            }
        }
        public string AttachmentName
        {
            get
            {
                return this.sName;
            }
            set
            {
                this.sName = value;
            }
        }
        public bool Muted
        {
            get
            {
                return this.bMuted;
            }
            set
            {
                this.bMuted = value;
            }
        }
        public int StartVolume
        {
            get
            {
                return this.iStartVolume;
            }
            set
            {
                this.iStartVolume = value;
            }
        }

        #endregion

        #region Other Interface Implementation

        /// <summary>
        /// Override the ToString property to return the item type of the attachment.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the type rather than the name or path, so two attachments of the same type
            // display identically. It returns null if ItemType was set to null.
            return this.sItemType;
        }

        #endregion
    }
}
