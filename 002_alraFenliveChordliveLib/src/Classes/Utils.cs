/*
 * Static helpers that turn loosely typed database values into strings, numbers, booleans, dates
 * and colors, falling back on defaults for null and DBNull. Further helpers check, create and
 * delete folders and files, write bytes to a file, and copy a database file to the next free "(n)"
 * name. The rest build exception text and an SmtpClient. CopyDBFile relies on VerifyDirectory,
 * which calls CreateDirectory, and on GetFileNumber and GetNextFileName to pick the copy's name.
 * Most readers swallow parse errors and return a default, so callers must treat that default as
 * missing or unreadable.
 */
using System;
using System.IO;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Collections;
using System.Net.Mail;

namespace alraFen.liveChord.liveLib.Classes
{
	public class Utils
	{
		/// <summary>
		/// Returns "" for null or DBNull, so callers never get null from this reader; any other
		/// value goes through Convert.ToString.
		/// </summary>
		public static string getStringValue( object val )
		{
			if ( val == null || val.GetType() == typeof( DBNull ) )
				return "";
			else
				return Convert.ToString( val );
		}

		/// <summary>
		/// Yields -1 when the value is null, DBNull or not an integer string. For example, "12"
		/// gives 12, while "12.5" or "abc" give -1 because Int32.Parse throws and the exception is
		/// swallowed. A stored -1 cannot be told apart from a failure.
		/// </summary>
		public static int getInt32Value( object val )
		{
			int iValue = -1;

			if ( val != null && val.GetType() != typeof( DBNull ) )
			{
				try
				{
					iValue = Int32.Parse( getStringValue( val ) );
				}
				catch
				{ }
			}

			return iValue;
		}

		/// <summary>
		/// Unlike the one-argument overload, this one maps an empty string or "false" (in any case)
		/// to 0 before parsing, so a boolean-false value reads as 0. "true" still fails to parse
		/// and yields defaultValue, as do null, DBNull and text that is not a number.
		/// </summary>
		public static int getInt32Value( object val, int defaultValue )
		{
			int iValue = defaultValue;

			if ( val != null && val.GetType() != typeof( DBNull ) )
			{
				try
				{
					string szValue = Convert.ToString( val );
					if ( string.IsNullOrEmpty( szValue ) || szValue.ToLower() == "false" )
						szValue = "0";

					iValue = Int32.Parse( Convert.ToString( szValue ) );
				}
				catch
				{ }
			}

			return iValue;
		}

		/// <summary>
		/// NumberStyles.Any accepts signs, thousands separators, currency symbols and exponents
		/// under the current culture, so "1,234.5" parses to 1234.5 in an English locale. A parse
		/// failure keeps defaultValue.
		/// </summary>
		public static decimal getDecimalValue( object val, decimal defaultValue )
		{
			decimal dValue = defaultValue;

			if ( val != null && val.GetType() != typeof( DBNull ) )
			{
				try
				{
					dValue = decimal.Parse( Convert.ToString( val ), System.Globalization.NumberStyles.Any );
				}
				catch
				{ }
			}

			return dValue;
		}

		/// <summary>
		/// Null and DBNull give false. Any other value goes to Convert.ToBoolean without a catch,
		/// so text such as "yes" raises a FormatException to the caller.
		/// </summary>
		public static bool getBoolValue( object val )
		{
			if ( val == null || val.GetType() == typeof( DBNull ) )
				return false;
			else
				return Convert.ToBoolean( val );
		}

		/// <summary>
		/// Uses the same conversion as the one-argument form, but swallows any conversion exception
		/// and returns defaultValue.
		/// </summary>
		public static bool getBoolValue( object val, bool defaultValue )
		{
			bool bValue = defaultValue;

			if ( val != null && val.GetType() != typeof( DBNull ) )
			{
				try
				{
					bValue = Convert.ToBoolean( val );
				}
				catch
				{ }
			}

			return bValue;
		}

		/// <summary>
		/// Builds a six-character MMDDYY string by zero-padding the month and day. For example, 5
		/// March of a year written 2024 gives "03" + "05" + "24" = "030524"; the year part is
		/// characters 2 and 3 of the four-digit year.
		/// </summary>
		public static string formatDate( DateTime datetime )
		{
			string szDate = "";
			string szMonth = "";
			string szDay = "";

			int iMonth = datetime.Month;
			int iDay = datetime.Day;

			if ( iMonth < 10 )
				szMonth = "0" + iMonth;
			else
				szMonth = Convert.ToString( iMonth );

			if ( iDay < 10 )
				szDay = "0" + iDay;
			else
				szDay = Convert.ToString( iDay );

			szDate = szMonth + szDay + Convert.ToString( datetime.Year ).Substring( 2, 2 );

			return szDate;
		}

		/// <summary>
		/// Null or DBNull returns null rather than "". Any other value is converted to its string
		/// form, parsed as a date and reformatted with the current culture's short date pattern, so
		/// text that cannot be parsed throws a FormatException.
		/// </summary>
		public static string getShortDateValue( object val )
		{
			if ( val == null || val.GetType() == typeof( DBNull ) )
			{
				return null;
			}
			else
			{
				string szDate = Convert.ToDateTime( Convert.ToString( val ) ).ToShortDateString();
				return szDate;
			}
		}

		/// <summary>
		/// Returns DateTime.MinValue for null or DBNull to stand for a missing value. Text that
		/// cannot be parsed as a date throws.
		/// </summary>
		public static DateTime getDateTimeValue( object val )
		{
			if ( val == null || val.GetType() == typeof( DBNull ) )
			{
				return DateTime.MinValue;
			}
			else
			{
				DateTime dtDate = Convert.ToDateTime( Convert.ToString( val ) );
				return dtDate;
			}
		}

		/// <summary>
		/// Accepts either "R,G,B" as three decimal components, such as "255,128,0", or a single
		/// integer taken as a packed ARGB value. Any other number of parts, a parse error, or a
		/// component outside 0 to 255 (which makes Color.FromArgb throw) leaves defaultColor.
		/// </summary>
		public static Color getColorValue( string color, Color defaultColor )
		{
			Color retColor = defaultColor;

			if ( string.IsNullOrEmpty( color ) )
				return retColor;

			string[] szColorParts = color.Split( new char[] { ',' } );

			if ( szColorParts == null )
				return retColor;

			try
			{
				if ( szColorParts.Length == 3 )
				{
					//rgb
					int R = Int32.Parse( szColorParts[0] );
					int G = Int32.Parse( szColorParts[1] );
					int B = Int32.Parse( szColorParts[2] );

					retColor = Color.FromArgb( R, G, B );
				}
				else if ( szColorParts.Length == 1 )
				{
					int argbCol = getInt32Value( szColorParts[0] );
					retColor = Color.FromArgb( argbCol );
				}
			}
			catch
			{ }

			return retColor;
		}

		/// <summary>
		/// Returns true only when the text parses as a date equal to DateTime.MinValue or to
		/// SqlDateTime.MinValue. Text that does not parse as a date returns false.
		/// </summary>
		public static bool IsDateAMinValue( string szDate )
		{
			bool bret = false;

			DateTime dtTemp = DateTime.MinValue;

			if ( DateTime.TryParse( szDate, out dtTemp ) )
			{
				SqlBoolean isTest = ( dtTemp == DateTime.MinValue );

				if ( isTest == true )
				{ }
				else
				{
					// This branch is reached only when the date is not DateTime.MinValue, which
					// the SqlDateTime cast cannot represent; that is why the DateTime check must
					// run first.
					isTest = isTest | ( SqlDateTime )dtTemp == SqlDateTime.MinValue;
				}

				if ( isTest == true )
					bret = true;
			}

			return bret;
		}

		#region Utils
		/// <summary>
		/// Checks a specified folder to see if it exists.
		/// </summary>
		/// <param name="path">the full path to the folder.</param>
		/// <returns>bool indicating the success of the check.</returns>
		public static bool VerifyDirectory( string path )
		{
			// Only checks; this overload never creates the folder.
			return VerifyDirectory( path, false );
		}

		/// <summary>
		/// Checks a specified folder to see if it exists, if not it will create the specified folder if requested.
		/// </summary>
		/// <param name="path">the full path to the folder.</param>
		/// <param name="createIt">determines if the system should try to authomatically create the directory.</param>
		/// <returns>bool indicating the success of the check, when creating this is also reflected here.</returns>
		public static bool VerifyDirectory( string path, bool createIt )
		{
			// Returns true only if the folder already exists, or if createIt is set, no file
			// occupies the path and creating the folder succeeds. A null or empty path gives
			// false. Errors from CreateDirectory are logged, not rethrown.
			bool bret = false;

			if ( !String.IsNullOrEmpty( path ) )
			{
				if ( Directory.Exists( path ) )
				{
					//path exists, ok continue
					bret = true;
				}
				else
				{
					// A file at the same path would make folder creation fail, so that case
					// returns false without trying.
					if ( createIt && !File.Exists( path ) )
					{
						DirectoryInfo di = null;
						try
						{
							di = CreateDirectory( path );
						}
						catch ( Exception ex )
						{
							Logger.WriteToLog( ex );
						}
						finally
						{
							// Runs on both success and failure, so bret reflects whether the
							// folder exists after the attempt.
							bret = ( di != null && di.Exists );
						}
					}
				}
			}

			return bret;
		}

		/// <summary>
		/// Creates a folder with the specified path.
		/// </summary>
		/// <param name="path">the full path.</param>
		public static DirectoryInfo CreateDirectory( string path )
		{
			// Returns null for an empty path, or the DirectoryInfo as it stands when the folder
			// already exists. After Create it builds a fresh DirectoryInfo so that Exists reports
			// the new folder. Any failure is rethrown wrapped in a message that names the folder.
			DirectoryInfo dirInfo = null;

			try
			{
				if ( string.IsNullOrEmpty( path ) )
					return dirInfo;

				dirInfo = new DirectoryInfo( path );
				if ( !dirInfo.Exists )
				{
					//try to create the directory
					dirInfo.Create();
					dirInfo = new DirectoryInfo( path );
				}
			}
			catch ( Exception ex )
			{
				throw new Exception( "Failed to create folder " + path + ".", ex );
			}

			return dirInfo;
		}

		/// <summary>
		/// Deletes a file at the specified path
		/// </summary>
		/// <param name="sFileName">the full path to the file.</param>
		public static void DeleteFile( string sFileName )
		{
			// An empty name does nothing. Failures, including a missing file, are logged and not
			// thrown.
			if ( String.IsNullOrEmpty( sFileName ) )
				return;

			try
			{
				//remove readonly attribute
				File.SetAttributes( sFileName, FileAttributes.Normal );

				File.Delete( sFileName );
			}
			catch ( Exception ex )
			{
				Logger.WriteToLog( ex );
			}
		}

		/// <summary>
		/// Writes the given bytes to a file at the specified path
		/// </summary>
		/// <param name="sFileName">the full path to the file.</param>
		public static AppResult WriteFile( string sFileName, byte[] fileBytes )
		{
			AppResult appResult = new AppResult();

			if ( String.IsNullOrEmpty( sFileName ) )
			{
				appResult.Successful = false;
				appResult.Message = "No file specified for writing.";
				return appResult;
			}

			if ( fileBytes == null || fileBytes.Length == 0 )
			{
				appResult.Successful = false;
				appResult.Message = "No bytes provided for writing.";
				return appResult;
			}

			// An existing file is left untouched and still reported as a success, so callers can
			// tell a skipped write from a fresh one only by the message.
			if ( File.Exists( sFileName ) )
			{
				appResult.Successful = true;
				appResult.Message = "File " + sFileName + " already exists.";
			}
			else
			{
				try
				{
					File.WriteAllBytes( sFileName, fileBytes );

					//verify if the file was successfully saved.
					FileInfo fi = new FileInfo( sFileName );
					if ( fi == null || fi.Exists == false )
						throw new Exception( "File " + sFileName + " was not successfully written." );

					//verify the file was writte completely
					long sizeDiff = fileBytes.Length - fi.Length;
					// A positive sizeDiff means fewer bytes reached the disk than were given. For
					// example, a 100-byte array and a 60-byte file give 40, so the partial file is
					// removed before the failure is raised.
					if ( sizeDiff > 0 )
					{
						//delete the file
						DeleteFile( sFileName );

						throw new Exception( "File " + sFileName + " was not completely written." );
					}

					appResult.Successful = true;
					appResult.Message = "File " + sFileName + " was successfully written.";
				}
				catch ( Exception ex )
				{
					appResult.Successful = false;
					appResult.Message = ex.Message;

					// Write failures come back as Successful = false with the exception text, and
					// are logged rather than thrown.
					Logger.WriteToLog( "Failed to write file: " + sFileName + Environment.NewLine + Environment.NewLine + appResult.Message );
				}
			}

			return appResult;
		}

		/// <summary>
		/// Copies sourcePath into the destination folder. If that folder already holds .spd files
		/// numbered with "(n)", the copy takes the name after the highest number; otherwise it uses
		/// destinationPath as given. On success, Message holds the path actually written, not a
		/// status text.
		/// </summary>
		public static AppResult CopyDBFile( string sourcePath, string destinationPath )
		{
			AppResult appResult = new AppResult();

			try
			{
				if ( String.IsNullOrEmpty( sourcePath ) )
				{
					appResult.Successful = false;
					appResult.Message = "No file specified to copy.";
					return appResult;
				}

				if ( File.Exists( sourcePath ) == false )
				{
					appResult.Successful = false;
					appResult.Message = "File " + sourcePath + " does not exits.";
					return appResult;
				}

				if ( String.IsNullOrEmpty( destinationPath ) )
				{
					appResult.Successful = false;
					appResult.Message = "No destination provided to copy the file to.";
					return appResult;
				}

				//get the directory of the destination
				string destinationFolder = Path.GetDirectoryName( destinationPath );
				//verify if the directory exists, ifnot create it
				if ( String.IsNullOrEmpty( destinationFolder ) )
				{
					appResult.Successful = false;
					appResult.Message = "The destination path provided appears to be invalid.";
				}

				if ( VerifyDirectory( destinationFolder, true ) == false )
				{
					appResult.Successful = false;
					appResult.Message = "The destination path provided does not exist and could not be created.";
				}

				string newFileName = "";

				string fileNameWOExt = Path.GetFileNameWithoutExtension( destinationPath );
				string extension = Path.GetExtension( destinationPath );

				// Only *.spd files are scanned, whatever extension destinationPath has.
				string[] files = Directory.GetFiles( destinationFolder, "*.spd" );
				Hashtable fileNbrs = new Hashtable();

				if ( files != null && files.Length > 0 )
				{
					for ( int i = 0; i < files.Length; i++ )
					{
						try
						{
							string currentFileName = files[i];
							int fileNbr = Utils.GetFileNumber( currentFileName );
							// Hashtable.Add throws on a repeated number, and the empty catch then
							// skips that file. Files without a suffix all map to 0, so only the
							// first of them is kept.
							fileNbrs.Add( fileNbr, currentFileName );
						}
						catch
						{ }
					}

					string maxFile = "";
					if ( fileNbrs != null && fileNbrs.Count > 0 )
					{
						// Picks the highest number. For example, files "x.spd", "x(1).spd" and
						// "x(3).spd" give 3, so GetNextFileName names the copy "x(4).spd"; a
						// folder holding only "x.spd" gives "x(1).spd".
						int maxNbr = int.MinValue;
						foreach ( int nbr in fileNbrs.Keys )
						{
							if ( nbr > maxNbr )
								maxNbr = nbr;
						}
						maxFile = fileNbrs[maxNbr] as string;
						if ( maxFile != null )
							newFileName = Utils.GetNextFileName( Path.GetFileName( maxFile ) );
					}
				}

				if ( !string.IsNullOrEmpty( newFileName ) )
				{
					newFileName = Path.Combine( destinationFolder, newFileName );
				}
				else
				{
					newFileName = destinationPath;
				}

				// File.Copy without overwrite throws if the chosen name already exists; the catch
				// logs the error and reports a generic failure.
				File.Copy( sourcePath, newFileName );

				appResult.Successful = true;
				appResult.Message = newFileName;
			}
			catch ( Exception ex )
			{
				Logger.WriteToLog( ex );

				appResult.Successful = false;
				appResult.Message = "An error occurred copying the file.";
			}

			return appResult;
		}

		/// <summary>
		/// Reads the integer between the last "(" and the next ")". For example, "song(12).spd"
		/// finds "(" at 4 and ")" at 7, takes the substring "12" and returns 12. A name with
		/// neither parenthesis, a "(" at index 0, or text that is not a number between them gives
		/// 0.
		/// </summary>
		public static int GetFileNumber( string fileName )
		{
			int fileNbr = 0;

			if ( String.IsNullOrEmpty( fileName ) )
				return fileNbr;

			if ( fileName.Contains( "(" ) == false && fileName.Contains( ")" ) == false )
				return 0;

			int start = fileName.LastIndexOf( '(' );
			int end = fileName.IndexOf( ')', start );

			if ( start > 0 && end < fileName.Length )
			{
				start++;
				int length = end - start;

				string szNbr = fileName.Substring( start, length );
				fileNbr = Utils.getInt32Value( szNbr, 0 );
			}

			return fileNbr;
		}

		/// <summary>
		/// Returns the name with its "(n)" number raised by one, or with "(1)" inserted before the
		/// extension when the name has neither parenthesis. For example, "set.spd" gives
		/// "set(1).spd" and "set(9).spd" gives "set(10).spd". In the "(1)" case any directory part
		/// is dropped. A null or empty name, or a "(" at index 0, gives an empty string.
		/// </summary>
		public static string GetNextFileName( string fileName )
		{
			string newFileName = "";
			string extension = "";

			if ( String.IsNullOrEmpty( fileName ) )
				return ""; ;

			extension = Path.GetExtension( fileName );


			if ( fileName.Contains( "(" ) == false && fileName.Contains( ")" ) == false )
			{
				string fileNameWOExt = Path.GetFileNameWithoutExtension( fileName );
				newFileName = fileNameWOExt + "(1)" + extension;
				return newFileName;
			}

			int start = fileName.LastIndexOf( '(' );
			int end = fileName.IndexOf( ')', start );

			if ( start > 0 && end < fileName.Length )
			{
				start++;
				int length = end - start;

				string szNbr = fileName.Substring( start, length );
				int oldNbr = getInt32Value( szNbr, 0 );

				oldNbr++;
				// prevString keeps everything up to and including "(", and lastString starts at
				// ")", so only the digits between them are replaced.
				string prevString = fileName.Substring( 0, start );
				string lastString = fileName.Substring( end, fileName.Length - end );

				newFileName = prevString + oldNbr + lastString;
			}

			return newFileName;
		}

		/// <summary>
		/// Formats an exception to display the exception message, stack trace, and inner exception message and stack trace.
		/// </summary>
		/// <param name="ex">the exception to format.</param>
		/// <param name="includeStackTrace">indicates whether to format the message with the stack trace.</param>
		/// <returns></returns>
		public static string FormatExceptionMessage( Exception ex, bool includeStackTrace )
		{
			// A null exception gives "". Otherwise the text is a fixed lead line and the message,
			// then one level of inner exception after a blank line; deeper inner exceptions are
			// left out.
			string sExceptionMessge = "";

			if ( ex != null )
			{
				sExceptionMessge = "An application error has occurred." + Environment.NewLine + ex.Message;

				if ( includeStackTrace )
					sExceptionMessge += Environment.NewLine + ex.StackTrace;

				if ( ex.InnerException != null )
				{
					sExceptionMessge += Environment.NewLine + Environment.NewLine + ex.InnerException.Message;

					if ( includeStackTrace )
						sExceptionMessge += Environment.NewLine + ex.InnerException.StackTrace;
				}
			}

			return sExceptionMessge;
		}

		/// <summary>
		/// An empty host returns null. A port of -1 keeps SmtpClient's default port. Credentials
		/// are set only when both the user ID and the password are non-empty; otherwise the
		/// client's default credential settings stay. The client is only configured here, and no
		/// connection is opened.
		/// </summary>
		public static SmtpClient ConnectToSmtpServer( string strHost, int nPort, string strUserID, string strPassword, bool useSSL )
		{
			SmtpClient client = null;

			if ( string.IsNullOrEmpty( strHost ) )
				return null;

			client = new SmtpClient( strHost );

			if ( nPort != -1 )
				client.Port = nPort;

			if ( useSSL )
				client.EnableSsl = true;

			if ( !String.IsNullOrEmpty( strUserID ) && !String.IsNullOrEmpty( strPassword ) )
			{
				NetworkCredential SMTPUserInfo = new NetworkCredential( strUserID, strPassword );

				client.UseDefaultCredentials = false;
				client.Credentials = SMTPUserInfo;
			}

			return client;
		}

		#endregion
	}
}
