using System;

namespace alraFen.liveChord.liveLib.Data
{
    /// <summary>
    /// A media blob stored in a product package, linked to a song attachment by AttachmentID.
    /// </summary>
    public class ProductMedia
    {
        #region Accessors...
        /// <summary>
        /// The media ID.
        /// </summary>
        /// <value>The media ID.</value>
        public int MediaID { get; set; }

        /// <summary>
        /// Gets or sets the name of the media.
        /// </summary>
        /// <value>The name of the media.</value>
        public string MediaName { get; set; }

        /// <summary>
        /// Gets or sets the media type.
        /// </summary>
        /// <value>The media type.</value>
        public ProductMediaTypes MediaType { get; set; }

        /// <summary>
        /// Gets or sets the attachment ID.
        /// </summary>
        /// <value>The attachment ID.</value>
        public int AttachmentID { get; set; }

        // The blob...
        public byte[] MediaData { get; set; }
        #endregion

        #region Constructors...
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductMedia"/> class.
        /// </summary>
        public ProductMedia()
        {}

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductMedia"/> class.
        /// </summary>
        /// <param name="mediaID">The media ID.</param>
        /// <param name="mediaName">Name of the media.</param>
        /// <param name="mediaType">Type of the media.</param>
        /// <param name="attachmentID">The attachment ID.</param>
        /// <param name="mediaData">The media data.</param>
        public ProductMedia(int mediaID, string mediaName, ProductMediaTypes mediaType, int attachmentID, byte[] mediaData)
        {
            // The constructor copies the reference of the data array and does not clone it.
            this.MediaID = mediaID;
            this.MediaName = mediaName;
            this.MediaType = mediaType;
            this.AttachmentID = attachmentID;
            this.MediaData = mediaData;
        }
        #endregion
    }
}
