/*
 * Two-value outcome of a database command; Success is zero, the default.
 */
namespace alraFen.liveChord.liveLib.Classes
{
    public enum DBCommandStatus
    {
        Success,
        Failed
    }
}
