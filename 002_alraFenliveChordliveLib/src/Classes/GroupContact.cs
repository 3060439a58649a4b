/*
 * Holds two integer IDs, groupID and memberID, with no other behavior.
 */
namespace alraFen.liveChord.liveLib.Classes
{
    public class GroupContact
    {
        #region public Properties
        public int groupID { get; set; }
        public int memberID { get; set; }
        #endregion
    }
}
