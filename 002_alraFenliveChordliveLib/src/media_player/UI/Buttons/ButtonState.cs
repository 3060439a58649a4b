/*
 * Two-state button value; On is 0, so it is the default.
 */
namespace media_player.UI.Buttons
{
    public enum ButtonState
    {
        On,
        Off
    }
}
