using System;

namespace alraFen.liveChord.liveLib.Data
{
    /// <summary>
    /// One recorded use of a purchased chart under a licence key; the count of these limits further
    /// imports.
    /// </summary>
    public class ProductUsage
    {
        #region Accessors...
        /// <summary>
        /// Gets or sets the usage ID.
        /// </summary>
        /// <value>The usage ID.</value>
        public int UsageID { get; set; }

        /// <summary>
        /// Gets or sets the license ID.
        /// </summary>
        /// <value>The license ID.</value>
        public string LicenseID { get; set; }

        /// <summary>
        /// Gets or sets the usage date.
        /// </summary>
        /// <value>The usage date.</value>
        public DateTime UsageDate { get; set; }
        #endregion

        #region Constructors...
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductUsage"/> class.
        /// </summary>
        public ProductUsage() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductUsage"/> class.
        /// </summary>
        /// <param name="usageID">The usage ID.</param>
        /// <param name="licenseID">The license ID.</param>
        /// <param name="usageDate">The usage date.</param>
        public ProductUsage(int usageID, string licenseID, DateTime usageDate)
        {
            // New usages are created with ID -1 and the current time.
            UsageID = usageID;
            LicenseID = licenseID;
            UsageDate = usageDate;
        }
        #endregion
    }
}
