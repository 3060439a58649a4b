/*
 * Pairs a string state ID with a name. The parameterless constructor leaves both null until the
 * properties are set.
 */
namespace alraFen.liveChord.liveLib.Classes
{
	public class State
	{
		public State()
		{

		}
		public State( string stateID, string stateName )
		{
			this.stateID = stateID;
			this.stateName = stateName;
		}

		string stateID;
		string stateName;

		public string StateID
		{
			get { return stateID; }
			set { stateID = value; }
		}

		public string StateName
		{
			get { return stateName; }
			set { stateName = value; }
		}
	}
}
