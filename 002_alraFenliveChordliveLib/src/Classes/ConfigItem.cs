namespace alraFen.liveChord.liveLib.Classes
{
    /// <summary>
    /// Represents the application configuration key/value pair.
    /// </summary>
    public class ConfigItem
    {
        #region Accessors...

        /// <summary>
        /// Gets or sets the config item ID.
        /// </summary>
        /// <value>The config item ID.</value>
        public int ConfigItemID { get; set; }

        /// <summary>
        /// Gets or sets the name of the config item.
        /// </summary>
        /// <value>The name of the config item.</value>
        public string ConfigItemName { get; set; }

        /// <summary>
        /// Gets or sets the config item value.
        /// </summary>
        /// <value>The config item value.</value>
        public string ConfigItemValue { get; set; }
        #endregion

        #region Constructors...
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigItem"/> class.
        /// </summary>
        public ConfigItem() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigItem"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public ConfigItem(string name, string value)
        {
            ConfigItemName = name;
            ConfigItemValue = value;
        }
        #endregion
    }
}
