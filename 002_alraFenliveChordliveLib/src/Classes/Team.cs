/*
 * Pairs an integer team ID with a team name. The parameterless constructor leaves the ID at 0 and
 * the name null.
 */
namespace alraFen.liveChord.liveLib.Classes
{
	public class Team
	{
		private int iTeamID;
		private string sTeamName;

		public Team()
		{

		}
		public Team( int teamID, string teamName )
		{
			iTeamID = teamID;
			sTeamName = teamName;
		}
		public int TeamID
		{
			get { return iTeamID; }
			set { iTeamID = value; }
		}

		public string TeamName
		{
			get { return sTeamName; }
			set { sTeamName = value; }
		}
	}
}
