/*
 * Reads and writes the Genre, AgendaTheme and States tables through the shared connection
 * `dbConn`, and enlists in the shared `transaction` when one is open. Lookups by name or ID build
 * model objects row by row into a `DB_Result`. The add methods first look the row up by name,
 * insert only when it is missing, then read it back so the result carries the stored ID. The
 * default-seeding methods call the add method once per built-in name, and the restore methods
 * empty the table before seeding it. Agenda themes can also be loaded into a DataTable with an
 * adapter, for grid binding and write-back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using alraFen.liveChord.liveLib.Classes;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace alraFen.liveChord.liveLib.Data
{
	public partial class SQLiteData
	{

		/// <summary>
		/// Looks up genres whose GenreName equals the given text, using a bound parameter, and puts
		/// one `Genre` per matching row into `Results`. A null or empty name returns null rather
		/// than a `DB_Result`, so callers must handle a null return. When nothing matches,
		/// `Results` stays empty and `Comments` is left unset. Errors are caught and reported
		/// through `Status` and `Comments` instead of being thrown.
		/// </summary>
		public DB_Result GetGenre(string genreName)
		{
			DB_Result res = new DB_Result();
			SQLiteDataReader rdr = null;

			if (String.IsNullOrEmpty(genreName))
			{
				return null;
			}
			try
			{
				String query = "SELECT * FROM Genre WHERE GenreName = @GENRE_NAME";
				SQLiteCommand cmd = new SQLiteCommand(query, dbConn);

				cmd.Parameters.AddWithValue("GENRE_NAME", genreName);

				// Enlisting in the open transaction lets this read see rows written earlier in
				// that same transaction, such as the insert that `AddGenre` checks right
				// afterwards.
				if (transaction != null)
				{
					cmd.Transaction = transaction;
				}

				rdr = cmd.ExecuteReader();
				if (rdr != null)
				{
					if (rdr.HasRows)
					{
						// Every matching row is added, so a duplicated name in the table yields
						// several entries, and `Comments` is rewritten on each pass.
						while (rdr.Read())
						{
							Genre genre = new Genre();
							genre.GenreID = Utils.getInt32Value(rdr["GenreID"]);
							genre.GenreName = Utils.getStringValue(rdr["GenreName"]);
							genre.GenreDesc = Utils.getStringValue(rdr["GenreDesc"]);

							res.Results.Add(genre);
							res.Comments = "Got the genre.";
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Status = DBCommandStatus.Failed;
				res.Comments = "Failed to get the genre for key: " + genreName + "." + Environment.NewLine + ex.Message;
			}
			finally
			{
				// The finally block closes the reader on both the success path and the failure
				// path, so the connection is not left with an open reader.
				if (rdr != null)
				{
					rdr.Close();
				}
			}
			return res;
		}

		/// <summary>
		/// Returns every genre sorted by name, building a new list on each access. An empty table
		/// gives null rather than an empty list, so callers must check for null before iterating.
		/// This command is not attached to `transaction`. Exceptions are rethrown to the caller
		/// instead of being wrapped in a `DB_Result`.
		/// </summary>
		public List<Genre> Genres
		{
			get
			{
				List<Genre> genres = null;
				String query = "";

				try
				{
					query = "SELECT * from Genre ORDER BY GenreName";
					SQLiteCommand cmd = new SQLiteCommand(query, dbConn);
					SQLiteDataReader rdr = cmd.ExecuteReader();

					if (rdr != null)
					{
						if (rdr.HasRows)
						{
							genres = new List<Genre>();

							while (rdr.Read())
							{
								Genre genre = new Genre();
								genre.GenreID = Utils.getInt32Value(rdr["GenreID"]);
								genre.GenreName = Utils.getStringValue(rdr["GenreName"]);
								genre.GenreDesc = Utils.getStringValue(rdr["GenreDesc"]);

								genres.Add(genre);
							}
						}
						rdr.Close();
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}

				return genres;
			}
		}

		/// <summary>
		/// Inserts a genre unless one with the same name is already stored. In that case the
		/// existing rows are returned with an "already exists" comment, and the duplicate check
		/// counts as success. `showStatus` pushes a progress line to the splash screen, which the
		/// default seeding uses. Failures are logged and reported with the log file path.
		/// </summary>
		public DB_Result AddGenre(Genre genre, bool showStatus)
		{
			DB_Result res = new DB_Result();

			SQLiteCommand cmd;
			String query;
			int numRows;

			try
			{
				DB_Result preGenreRes = GetGenre(genre.GenreName);
				// A positive value from `ValidateResult` is taken to mean the lookup found at
				// least one row, so no insert is attempted.
				if (DB_Result.ValidateResult(preGenreRes) > 0)
				{
					res.Results = preGenreRes.Results;
					res.Comments = "The Genre already exists.";

					return res;
				}

				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding genre: " + genre.GenreName + "...");
				}

				cmd = new SQLiteCommand();
				cmd.Connection = dbConn;
				query = "INSERT INTO Genre (GenreName, GenreDesc) VALUES (@GENRE_NAME, @GENRE_DESC)";
				cmd.CommandText = query;

				cmd.Parameters.AddWithValue("GENRE_NAME", genre.GenreName);
				cmd.Parameters.AddWithValue("GENRE_DESC", genre.GenreDesc);

				// The statement inserts a single row, so one affected row is the only count
				// treated as success. For any other count, `res` is returned with no results and
				// no comment set here.
				numRows = cmd.ExecuteNonQuery();

				if (numRows == 1)
				{
					// Reading the row back by name is how the caller receives the
					// database-assigned GenreID, because the insert itself returns only a row
					// count.
					DB_Result postGenreRes = GetGenre(genre.GenreName);
					if (DB_Result.ValidateResult(postGenreRes) > 0)
					{
						res.Results = postGenreRes.Results;
						res.Comments = "The Genre was successfully added.";
					}
					else
					{
						res.Status = DBCommandStatus.Failed;
						res.Comments = "Could not locate the Genre after it was added.";
					}
				}
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex);
				res.Status = DBCommandStatus.Failed;
				res.Comments = "Unable to add the Genre." + Environment.NewLine + "More information may be available in the application log at: " + Environment.NewLine + Common.logFile + ".";
			}
			return res;
		}

		/// <summary>
		/// Seeds the 21 built-in genre names, from Worship to Other, one `AddGenre` call each. A
		/// failure on one name does not stop the others. For each success, the first returned genre
		/// is appended to `totalRes.Results`. For each failure, that call's comment is appended on
		/// its own line. A name that already exists counts as a success, so running this twice adds
		/// no duplicates and still returns a genre for each name.
		/// </summary>
		public DB_Result AddDefaultGenres()
		{
			DB_Result totalRes = new DB_Result();
			DB_Result res = null;

			res = AddGenre(new Genre("Worship"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				// `Results[0]` is the only entry taken, so if a name matched several stored rows,
				// just the first goes into the totals.
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Choir"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Christmas"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Blues"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Country"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Folk"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Jazz"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Metal"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Pop"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Punk"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("R&B"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Rap"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Rock"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Big Band"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Classical"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Funk"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Gospel"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Latin"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Reggae"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Swing"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddGenre(new Genre("Other"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			return totalRes;
		}

		/// <summary>
		/// Deletes every genre, checks that the table is empty, then reseeds it with the defaults.
		/// The returned result is the one from `AddDefaultGenres`, so its `Results` list the
		/// recreated genres.
		/// </summary>
		public DB_Result RestoreDefaultGenres()
		{
			DB_Result totalRes = new DB_Result();

			try
			{
				String query = "DELETE FROM Genre";
				SQLiteCommand cmd = new SQLiteCommand(query, dbConn);

				if (transaction != null)
				{
					cmd.Transaction = transaction;
				}

				cmd.ExecuteNonQuery();

				// The same command object is reused for the count, so it keeps whatever
				// transaction was attached for the delete.
				cmd.CommandText = "SELECT COUNT(*) FROM Genre";
				// The zero passed to `getInt32Value` is the value used when the scalar cannot be
				// read as a number. The defaults are added only when the count comes back as
				// exactly 0. For example, if 3 rows survive the delete, nothing is added and the
				// result is marked Failed.
				Int32 numRows = Utils.getInt32Value(cmd.ExecuteScalar(), 0);

				if (numRows == 0)
				{
					totalRes = AddDefaultGenres();
				}
				else
				{
					totalRes.Status = DBCommandStatus.Failed;
					totalRes.Comments = "Failed to restore the default Genres." + Environment.NewLine + "Could not delete existing Genres.";
				}
			}
			catch (Exception ex)
			{
				totalRes.Status = DBCommandStatus.Failed;
				totalRes.Comments = "Failed to delete the Genres." + Environment.NewLine + ex.Message;
			}

			return totalRes;
		}

		/// <summary>
		/// Loads the AgendaTheme table into a DataTable and wraps it in a BindingSource for data
		/// binding. The results are returned at fixed positions: index 0 is the BindingSource,
		/// index 1 is the DataTable and index 2 is the adapter. Callers read them by position, so
		/// this order must not change.
		/// </summary>
		public DB_Result GetBindableAgendaThemes()
		{
			DB_Result res = new DB_Result();
			SQLiteDataAdapter da = null;
			SQLiteCommand cmd = null;

			DataTable dt = new DataTable();
			BindingSource bindingSource = new BindingSource();
			String sql = "";

			try
			{
				sql = "SELECT * FROM AgendaTheme ORDER BY AgendaThemeName";
				cmd = new SQLiteCommand(sql, dbConn);

				if (transaction != null)
				{
					cmd.Transaction = transaction;
				}
				da = new SQLiteDataAdapter(cmd);
				// `ResetFailedCommand` is subscribed to `RowUpdated`, so it runs after each row
				// the adapter writes back when `Update` is later called on it.
				da.RowUpdated += ResetFailedCommand;
				// Constructing a `SQLiteCommandBuilder` on the adapter registers it to generate
				// the INSERT, UPDATE and DELETE commands. This is what lets the returned adapter
				// push grid edits back, even though `cb` is never read again.
				SQLiteCommandBuilder cb = new SQLiteCommandBuilder(da);

				da.Fill(dt);
				bindingSource.DataSource = dt;

				res.Results.Add(bindingSource);
				res.Results.Add(dt);
				res.Results.Add(da);

				res.Status = DBCommandStatus.Success;
			}
			catch (Exception ex)
			{
				res.Status = DBCommandStatus.Failed;
				res.Comments = ex.Message;
			}

			return res;
		}

		/// <summary>
		/// Lists every agenda theme sorted by name for a given schema version, on a caller-supplied
		/// connection and transaction. A null connection or transaction falls back to the shared
		/// ones. With no connection available at all, the method reports a failure in the result
		/// instead of throwing.
		/// </summary>
		public DB_Result GetAllAgendaThemes(SQLiteConnection conn, SQLiteTransaction trans, String version)
		{
			DB_Result res = new DB_Result();
			SQLiteDataReader rdr = null;
			SQLiteCommand cmd = null;
			// The version string is parsed with the invariant culture, so "2.1" reads as two point
			// one even under a locale that uses a comma as its decimal separator.
			double dVersion = Double.Parse(version, System.Globalization.CultureInfo.InvariantCulture);
			String sql = "";

			try
			{
				if (conn == null)
				{
					if (dbConn != null)
					{
						conn = dbConn;
					}
					else
					{
						throw new Exception("No db connection was provided.");
					}
				}

				if (trans == null)
				{
					trans = transaction;
				}

				// Lower-casing only changes how the version appears in the comment below, because
				// the numeric check uses `dVersion`, which was parsed earlier.
				if (!String.IsNullOrEmpty(version))
				{
					version = version.ToLower();
				}
				else
				{
					throw new Exception("No db version specified.");
				}

				// Schemas older than 2.1 have no AgendaTheme table, so the method returns an empty
				// result with an explanatory comment instead of querying. For example, version
				// "2.0" parses to 2.0, which is below 2.1, so it returns early, while "2.1" goes
				// on to run the query.
				if (dVersion < 2.1)
				{
					res.Comments = "liveChord database version " + version + " does not have Agenda Themes.";
					return res;
				}

				sql = "SELECT * FROM AgendaTheme ORDER BY AgendaThemeName";
				cmd = new SQLiteCommand(sql, conn);
				cmd.Transaction = trans;

				rdr = cmd.ExecuteReader();

				if (rdr != null)
				{
					if (rdr.HasRows)
					{
						// A sortable, searchable list replaces the default `Results` only when
						// rows exist, so an empty table returns the default list from `DB_Result`.
						res.Results = new SortablSearchableBindingList<Object>();

						while (rdr.Read())
						{
							AgendaTheme agendaTheme = new AgendaTheme();
							agendaTheme.AgendaThemeID = Utils.getInt32Value(rdr["AgendaThemeID"]);
							agendaTheme.AgendaThemeName = Utils.getStringValue(rdr["AgendaThemeName"]);
							agendaTheme.AgendaThemeDesc = Utils.getStringValue(rdr["AgendaThemeDesc"]);
							
							res.Results.Add(agendaTheme);
						}
					}
					rdr.Close();
				}
			}
			catch (Exception ex)
			{
				res.Status = DBCommandStatus.Failed;
				res.Comments = ex.Message;
			}
			finally
			{
				if (rdr != null)
				{
					rdr.Close();
				}
			}

			return res;
		}

		/// <summary>
		/// Looks up agenda themes whose name equals the given text, using a bound parameter. It
		/// works like `GetGenre`: a null or empty name returns null, and no match leaves `Results`
		/// empty.
		/// </summary>
		public DB_Result GetAgendaTheme(String agendaThemeName)
		{
			DB_Result res = new DB_Result();
			SQLiteDataReader rdr = null;

			if (String.IsNullOrEmpty(agendaThemeName))
			{
				return null;
			}
			try
			{
				String query = "SELECT * FROM AgendaTheme WHERE AgendaThemeName = @AGENDA_THEME_NAME";
				SQLiteCommand cmd = new SQLiteCommand(query, dbConn);

				cmd.Parameters.AddWithValue("AGENDA_THEME_NAME", agendaThemeName);

				if (transaction != null)
				{
					cmd.Transaction = transaction;
				}

				rdr = cmd.ExecuteReader();
				if (rdr != null)
				{
					if (rdr.HasRows)
					{
						while (rdr.Read())
						{
							AgendaTheme agendaTheme = new AgendaTheme();
							agendaTheme.AgendaThemeID = Utils.getInt32Value(rdr["AgendaThemeID"]);
							agendaTheme.AgendaThemeName = Utils.getStringValue(rdr["AgendaThemeName"]);
							agendaTheme.AgendaThemeDesc = Utils.getStringValue(rdr["AgendaThemeDesc"]);

							res.Results.Add(agendaTheme);
							res.Comments = "Got the agenda theme.";
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Status = DBCommandStatus.Failed;
				res.Comments = "Failed to get the agenda theme for key: " + agendaThemeName + "." + Environment.NewLine + ex.Message;
			}
			finally
			{
				if (rdr != null)
				{
					rdr.Close();
				}
			}
			return res;
		}

		/// <summary>
		/// Returns every agenda theme sorted by name. An empty table gives null rather than an
		/// empty list. The command runs outside `transaction`, and errors are rethrown to the
		/// caller.
		/// </summary>
		public List<AgendaTheme> AgendaThemes
		{
			get
			{
				List<AgendaTheme> agendaThemes = null;
				String query = "";

				try
				{
					query = "SELECT * from AgendaTheme ORDER BY AgendaThemeName";
					SQLiteCommand cmd = new SQLiteCommand(query, dbConn);
					SQLiteDataReader rdr = cmd.ExecuteReader();

					if (rdr != null)
					{
						if (rdr.HasRows)
						{
							agendaThemes = new List<AgendaTheme>();

							while (rdr.Read())
							{
								AgendaTheme agendaTheme = new AgendaTheme();
								agendaTheme.AgendaThemeID = Utils.getInt32Value(rdr["AgendaThemeID"]);
								agendaTheme.AgendaThemeName = Utils.getStringValue(rdr["AgendaThemeName"]);
								agendaTheme.AgendaThemeDesc = Utils.getStringValue(rdr["AgendaThemeDesc"]);

								agendaThemes.Add(agendaTheme);
							}
						}
						rdr.Close();
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}

				return agendaThemes;
			}
		}

		/// <summary>
		/// Inserts an agenda theme only when no theme of that name exists, then reads it back by
		/// name to return the stored ID. An existing theme is returned with an "already exists"
		/// comment and counts as success. Failures are logged and reported with the log file path.
		/// </summary>
		public DB_Result AddAgendaTheme(AgendaTheme agendaTheme, bool showStatus)
		{
			DB_Result res = new DB_Result();

			SQLiteCommand cmd;
			String query;
			int numRows;

			try
			{
				DB_Result preAgendaThemeRes = GetAgendaTheme(agendaTheme.AgendaThemeName);
				if (DB_Result.ValidateResult(preAgendaThemeRes) > 0)
				{
					res.Results = preAgendaThemeRes.Results;
					res.Comments = "The Theme already exists.";

					return res;
				}

				if (showStatus)
				{
					SplashScreen.UdpateStatusText("Adding theme: " + agendaTheme.AgendaThemeName + "...");
				}

				cmd = new SQLiteCommand();
				cmd.Connection = dbConn;
				query = "INSERT INTO AgendaTheme (AgendaThemeName, AgendaThemeDesc) VALUES (@THEME_NAME, @THEME_DESC)";
				cmd.CommandText = query;

				cmd.Parameters.AddWithValue("THEME_NAME", agendaTheme.AgendaThemeName);
				cmd.Parameters.AddWithValue("THEME_DESC", agendaTheme.AgendaThemeDesc);

				numRows = cmd.ExecuteNonQuery();

				// Only a single affected row counts as an insert; any other count returns `res`
				// with no results and no comment set here.
				if (numRows == 1)
				{
					DB_Result postAgendaThemeRes = GetAgendaTheme(agendaTheme.AgendaThemeName);
					if (DB_Result.ValidateResult(postAgendaThemeRes) > 0)
					{
						res.Results = postAgendaThemeRes.Results;
						res.Comments = "The Theme was successfully added.";
					}
					else
					{
						res.Status = DBCommandStatus.Failed;
						res.Comments = "Could not locate the Theme after it was added.";
					}
				}
			}
			catch (Exception ex)
			{
				Logger.WriteToLog(ex);
				res.Status = DBCommandStatus.Failed;
				res.Comments = "Failed to add the Theme." + Environment.NewLine + "More information may be available in the application log at: " + Environment.NewLine + Common.logFile + ".";
			}
			return res;
		}

		/// <summary>
		/// Seeds the seven built-in agenda themes, from Worship to Other, one `AddAgendaTheme` call
		/// each. The first row of each success is collected into `totalRes.Results`, and each
		/// failure's comment is appended on its own line. One failure does not stop the rest.
		/// </summary>
		public DB_Result AddDefaultAgendaThemes()
		{
			DB_Result totalRes = new DB_Result();
			DB_Result res = null;

			res = AddAgendaTheme(new AgendaTheme("Worship"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddAgendaTheme(new AgendaTheme("Easter"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddAgendaTheme(new AgendaTheme("Christmas"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddAgendaTheme(new AgendaTheme("Celebration"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddAgendaTheme(new AgendaTheme("Concert"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddAgendaTheme(new AgendaTheme("Rehearsal"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			res = AddAgendaTheme(new AgendaTheme("Other"), true);
			if (DB_Result.ValidateResult(res) > 0)
			{
				totalRes.Results.Add(res.Results[0]);
			}
			else
			{
				totalRes.Comments += res.Comments + Environment.NewLine;
			}
			return totalRes;
		}

		/// <summary>
		/// Deletes every agenda theme and reseeds the defaults, but only if a follow-up count shows
		/// the table is empty. Otherwise the result is marked Failed without adding anything.
		/// </summary>
		public DB_Result RestoreDefaultAgendaThemes()
		{
			DB_Result totalRes = new DB_Result();

			try
			{
				String query = "DELETE FROM AgendaTheme";
				SQLiteCommand cmd = new SQLiteCommand(query, dbConn);

				if (transaction != null)
				{
					cmd.Transaction = transaction;
				}

				cmd.ExecuteNonQuery();

				cmd.CommandText = "SELECT COUNT(*) FROM AgendaTheme";
				// The count reuses the delete command, so it runs in the same transaction. A value
				// that cannot be read as a number becomes 0.
				Int32 numRows = Utils.getInt32Value(cmd.ExecuteScalar(), 0);

				if (numRows == 0)
				{
					totalRes = AddDefaultAgendaThemes();
				}
				else
				{
					totalRes.Status = DBCommandStatus.Failed;
					totalRes.Comments = "Failed to restore the default Themes." + Environment.NewLine + "Could not delete existing themes.";
				}
			}
			catch (Exception ex)
			{
				totalRes.Status = DBCommandStatus.Failed;
				totalRes.Comments = "Failed to delete the themes." + Environment.NewLine + ex.Message;
			}

			return totalRes;
		}

		/// <summary>
		/// Reads every row of States in storage order, on a caller-supplied or shared connection
		/// and transaction. Each `State` keeps both StateID and StateName as strings. Failures are
		/// returned in `Status` and `Comments` rather than thrown.
		/// </summary>
		public DB_Result GetAllStates(SQLiteConnection conn, SQLiteTransaction trans, String version)
		{
			DB_Result res = new DB_Result();
			SQLiteDataReader rdr = null;
			SQLiteCommand cmd = null;
			String sql = "";

			try
			{
				if (conn == null)
				{
					if (dbConn != null)
					{
						conn = dbConn;
					}
					else
					{
						throw new Exception("No db connection was provided.");
					}
				}

				if (trans == null)
				{
					trans = transaction;
				}

				if (!String.IsNullOrEmpty(version))
				{
					version = version.ToLower();
				}

				sql = "SELECT * FROM States";
				cmd = new SQLiteCommand(sql, conn);
				cmd.Transaction = trans;

				rdr = cmd.ExecuteReader();
				if (rdr != null)
				{
					if (rdr.HasRows)
					{
						// A new sortable, searchable list is created only when rows exist, so with
						// no states the default `Results` list comes back empty.
						res.Results = new SortablSearchableBindingList<Object>();
						while (rdr.Read())
						{
							State state = new State();
							state.StateID = Utils.getStringValue(rdr["StateID"]);
							state.StateName = Utils.getStringValue(rdr["StateName"]);

							res.Results.Add(state);
						}
					}
					rdr.Close();
				}
			}
			catch (Exception ex)
			{
				res.Status = DBCommandStatus.Failed;
				res.Comments = ex.Message;
			}
			finally
			{
				if (rdr != null)
				{
					rdr.Close();
				}
			}

			return res;
		}

		/// <summary>
		/// Looks up states by their text StateID, using a bound parameter. An empty or null ID
		/// returns null, no match leaves `Results` empty, and any error is reported in the result.
		/// </summary>
		public DB_Result GetStateByID(String stateID)
		{
			DB_Result res = new DB_Result();
			SQLiteDataReader rdr = null;

			if (String.IsNullOrEmpty(stateID))
			{
				return null;
			}
			try
			{
				String query = "SELECT * FROM States WHERE StateID = @ID";
				SQLiteCommand cmd = new SQLiteCommand(query, dbConn);

				cmd.Parameters.AddWithValue("ID", stateID);

				if (transaction != null)
				{
					cmd.Transaction = transaction;
				}

				rdr = cmd.ExecuteReader();
				if (rdr != null)
				{
					if (rdr.HasRows)
					{
						while (rdr.Read())
						{
							State state = new State();
							state.StateID = Utils.getStringValue(rdr["StateID"]);
							state.StateName = Utils.getStringValue(rdr["StateName"]);

							res.Results.Add(state);
							res.Comments = "Got the state.";
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Status = DBCommandStatus.Failed;
				res.Comments = "Failed to get the state for key: " + stateID + "." + Environment.NewLine + ex.Message;
			}
			finally
			{
				if (rdr != null)
				{
					rdr.Close();
				}
			}
			return res;
		}

		/// <summary>
		/// Looks up states by exact StateName instead of by ID, using a bound parameter. It
		/// otherwise follows the same null, empty-result and error rules as `GetStateByID`.
		/// </summary>
		public DB_Result GetStateByName(String name)
		{
			DB_Result res = new DB_Result();
			SQLiteDataReader rdr = null;

			if (String.IsNullOrEmpty(name))
			{
				return null;
			}
			try
			{
				String query = "SELECT * FROM States WHERE StateName = @NAME";
				SQLiteCommand cmd = new SQLiteCommand(query, dbConn);

				cmd.Parameters.AddWithValue("NAME", name);

				if (transaction != null)
				{
					cmd.Transaction = transaction;
				}

				rdr = cmd.ExecuteReader();
				if (rdr != null)
				{
					if (rdr.HasRows)
					{
						while (rdr.Read())
						{
							State state = new State();
							state.StateID = Utils.getStringValue(rdr["StateID"]);
							state.StateName = Utils.getStringValue(rdr["StateName"]);

							res.Results.Add(state);
							res.Comments = "Got the state.";
						}
					}
				}
			}
			catch (Exception ex)
			{
				res.Status = DBCommandStatus.Failed;
				res.Comments = "Failed to get the state for key: " + name + "." + Environment.NewLine + ex.Message;
			}
			finally
			{
				if (rdr != null)
				{
					rdr.Close();
				}
			}
			return res;
		}
	}
}
