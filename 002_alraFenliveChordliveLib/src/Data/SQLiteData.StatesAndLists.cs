using System;
using System.Data.SQLite;
using System.Collections.Generic;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Data
{
	public partial class SQLiteData
	{

		/// <summary>
		/// Returns null rather than an empty list when the States table has no rows, so callers
		/// must check for null before iterating.
		/// </summary>
		public List<State> States
		{
			get
			{
				List<State> states = null;

				try
				{
					string szCommand = "SELECT * from States";

					SQLiteCommand cmd = new SQLiteCommand( szCommand, dbConn );

					SQLiteDataReader dr = cmd.ExecuteReader();
					if ( dr != null )
					{
						if ( dr.HasRows )
						{
							states = new List<State>();

							while ( dr.Read() )
							{
								State state = new State();

								// getStringValue turns NULL columns into empty strings, so a State
								// read here never holds null in either field.
								state.StateID = Utils.getStringValue( dr["StateID"] );
								state.StateName = Utils.getStringValue( dr["StateName"] );

								states.Add( state );
							}
						}

						dr.Close();
					}
				}
				catch ( Exception ex )
				{
					throw ex;
				}

				return states;
			}
		}

		/// <summary>
		/// Adds a State to the DB.
		/// </summary>
		/// <param name="state">The state object.</param>
		/// <returns>A string with the ID of the state in the DB, if it already exists it simply returns the ID already assigned to it.</returns>
		public string AddState( State state, bool showStatus )
		{
			string newID = string.Empty;

			try
			{
				// A null state, or one missing its ID or name, inserts nothing and returns an
				// empty string.
				if ( state == null || string.IsNullOrEmpty( state.StateID ) || string.IsNullOrEmpty( state.StateName ) )
					return "";

				// An existing ID wins: the stored row's ID is returned and the given name is never
				// written, so this method does not update names.
				DB_Result result = GetStateByID( state.StateID );
				if ( result != null && result.HasResults )
				{
					//they are the same, so get the one from the db
					State newState = result.Results[0] as State;
					if ( newState != null )
						return newState.StateID;
					else
						return "";
				}
				else
				{
					//show status on splash screen
					if ( showStatus )
						SplashScreen.UdpateStatusText( "Adding state: " + state.StateID + "..." );

					SQLiteCommand cmd = new SQLiteCommand();
					cmd.Connection = this.dbConn;

					string szCommand = "INSERT INTO States (StateID, StateName) VALUES (@STATE_ID, @STATE_NAME)";

					cmd.CommandText = szCommand;

					cmd.Parameters.AddWithValue( "STATE_ID", state.StateID );
					cmd.Parameters.AddWithValue( "STATE_NAME", state.StateName );

					int rows = cmd.ExecuteNonQuery();
					// The new ID is read back only when exactly one row was inserted; otherwise an
					// empty string is returned.
					if ( rows == 1 )
					{
						szCommand = "SELECT [StateID] FROM States WHERE [StateID] = @STATE_ID";
						cmd.CommandText = szCommand;
						object obj = cmd.ExecuteScalar();
						if ( obj != null )
							newID = obj as string;
					}
				}
			}
			catch ( Exception ex )
			{
				throw new Exception( "Unable to add state: " + state.StateName + ".", ex );
			}

			return newID;
		}

		/// <summary>
		/// gets a SongOrder object array for databinding to combo boxes
		/// </summary>
		/// <value>The SongOrder object array</value>
		public SongOrder[] SongOrders
		{
			get
			{
				// Slot i holds order i + 1, so the list offers positions 1 through 24.
				SongOrder[] songOrders = new SongOrder[24];

				for ( int i = 0; i < 24; i++ )
				{
					songOrders[i] = new SongOrder( i + 1 );
				}

				return songOrders;
			}
		}

		/// <summary>
		/// gets an FontSize object array for databinding to combo boxes
		/// </summary>
		/// <value>The FontSize object array</value>
		public FontSize[] FontSizes
		{
			get
			{
				// Twelve sizes starting at 6 give the values 6 through 17.
				int iCount = 12;
				int iStartSize = 6;
				int iMinSize = 0;

				FontSize[] fontSizes = new FontSize[iCount];

				for ( int i = 0; i < iCount; i++ )
				{
					fontSizes[i] = new FontSize( i + iStartSize );
					iMinSize++;
				}

				return fontSizes;
			}
		}

		private static string PASSWORD = "";
	}
}
