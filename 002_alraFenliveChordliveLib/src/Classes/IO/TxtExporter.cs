using System;
using System.IO;
using System.ComponentModel;

namespace alraFen.liveChord.liveLib.Classes.IO
{
	class TxtExporter : IExporter
	{
		public string Name
		{
			get { return "Txt Exporter"; }
		}


		/// <summary>
		/// Errors come back through the result rather than being thrown. If ToRTF returns empty
		/// text, Successful stays false and no file is written.
		/// </summary>
		public IOResult Export( Song song, string filePath, bool overwrite, BackgroundWorker bgWorker )
		{
			IOResult result = new IOResult();

			#region check required params
			if ( song == null )
			{
				result.Successful = false;
				result.Comments = "No song provided to export.";

				return result;
			}

			if ( string.IsNullOrEmpty( filePath ) )
			{
				result.Successful = false;
				result.Comments = "No file name provided to export to.";

				return result;
			}

			//determine if the file alredy exist, if we are not overwriting then return error
			if ( File.Exists( filePath ) )
			{
				if ( overwrite )
				{
					//delete the file
					try
					{
						File.Delete( filePath );
					}
					catch
					{
						//since overwriting is true, but we still cannot delete the file
						//it must be opened or in use, so return error
						result.Successful = false;
						result.Comments = "File " + filePath + " already exists.";
						return result;
					}
				}
				else
				{
					result.Successful = false;
					result.Comments = "File " + filePath + " already exists.";
					return result;
				}
			}

			//get the directory
			string szOutDir = Path.GetDirectoryName( filePath );
			//determine if the directory exists
			if ( Utils.VerifyDirectory( szOutDir, true ) == false )
			{
				//if not return message
				result.Successful = false;
				result.Comments = "Failed create output folder " + szOutDir;
				return result;
			}
			#endregion

			try
			{
				//update key display based on the application setting for showing
				//nashville numbers or not.
				string chordPro = "";
				// Nashville numbers take priority over transposition; transposed text is used only
				// when TransposeKey differs from SongKey.
				if ( Common.ShowNashvilleNumbers )
					chordPro = Common.chordPro.ToRTF( song, EditKeyMode.NashvilleNumbers );
				else if ( song.TransposeKey != song.SongKey )
					chordPro = Common.chordPro.ToRTF( song, EditKeyMode.Transposed );
				else
					chordPro = Common.chordPro.ToRTF( song, EditKeyMode.Original );

				if ( !string.IsNullOrEmpty( chordPro ) )
				{
					string szHeader = Environment.NewLine + Environment.NewLine + song.Title + Environment.NewLine;
					// The key shown is TransposeKey in every mode; when nothing is transposed it
					// equals SongKey.
					string szKeyHeader = "Tempo: " + song.Tempo + "  Key: " + song.TransposeKey + Environment.NewLine + Environment.NewLine + Environment.NewLine;
					string szFooter = "_________________________________________________________________________________________________"
						+ Environment.NewLine
						+ song.Copyright.Replace( "\r\n", "  " ).Replace( "\n", "  " ) + Environment.NewLine + "liveChord - Interactive digital chord charts for studio and stage.";

					// Output order is two blank lines, title, tempo and key line, chart body, then
					// footer.
					chordPro = szHeader + szKeyHeader + chordPro + szFooter;

					//write out the txt file using the proper encoding
					File.WriteAllText( filePath, chordPro );


					result.Successful = true;
					result.Comments = "Successfully saved song " + song.Title + ".";
					result.Result = "Successfully saved song " + song.Title + ".";
				}
			}
			catch ( Exception ex )
			{
				result.Successful = false;
				result.Result = ex.ToString();
				result.Comments = "Failed to save song to " + filePath;
			}

			return result;
		}
	}
}
