namespace alraFen.liveChord.liveLib.Classes
{
    /// <summary>
    /// Where a quick-message popup is placed on a display.
    /// </summary>
    public class PopupLocation
    {
        public PopupLocation(MessagePopupLocations location)
        {
            this.Location = location;
        }

        public MessagePopupLocations Location { get; set; }
    }
}
