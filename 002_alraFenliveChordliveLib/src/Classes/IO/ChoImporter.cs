/*
 * Turns ChordPro text into a Song: ParseSong reads the header directives into Song properties and
 * keeps the remaining lines as the body. It then inserts {newpage:} directives so each page holds
 * about thirteen lines, preferring to break just before another directive. Import wraps this for a
 * file path, reports progress through a BackgroundWorker and returns the outcome in an IOResult
 * instead of throwing. getKeyWord and getValue split a single {key:value} line for ParseSong.
 */
using System;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Collections;

using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Classes.IO
{
	public class ChoImporter : IImporter
	{
		// constructors
		public ChoImporter()
		{
			// directives
			htKeyWords.Add("t", "Title");
			htKeyWords.Add("su", "SubTitle");
			htKeyWords.Add("k", "Key");
			htKeyWords.Add("d_t", "Tempo");
			htKeyWords.Add("d_ok", "TransposeKey");
			htKeyWords.Add("d_time", "Timing");
			htKeyWords.Add("d_ccli", "CCLI_Number");
			htKeyWords.Add("d_artist", "Artist");
			htKeyWords.Add("d_author", "Author");
			htKeyWords.Add("d_album", "Album");
			htKeyWords.Add("f", "Copyright");
			htKeyWords.Add("c", "Comment");
			htKeyWords.Add("soc", "StartOfChorus");
			htKeyWords.Add("define", "");

			htKeyWords.Add("title", "Title");
			htKeyWords.Add("subtitle", "SubTitle");
			htKeyWords.Add("comment", "Comment");
			htKeyWords.Add("comment_italic", "CommentItalic");
			htKeyWords.Add("comment_box", "Comment Box");
		}

		#region Private Variables

		Hashtable htKeyWords = new Hashtable();
		

		#endregion

		#region Public Methods / Properties

		public string Name
		{
			get { return "ChordPro Importer"; }
		}

		/// <summary>
		/// Returns str unless it is null or empty, in which case it returns defaultValue; a null
		/// default is turned into "", so the result is never null.
		/// </summary>
		public string GetStringValue(string str, string defaultValue)
		{
			if (String.IsNullOrEmpty(defaultValue)) {
				defaultValue = "";
			}

			if (String.IsNullOrEmpty(str)) {	
				return defaultValue;
			}
			else {
				return str;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns the text between the first ':' and the first '}' after it, untrimmed, so "{t:
		/// Song}" gives " Song"; without a ':' or a closing '}' after it, the result is "".
		/// </summary>
		private string getValue(string line)
		{
			string retVal = "";

			if(!String.IsNullOrEmpty(line)) {
				int start = line.IndexOf(':');
				if (start >= 0) {
					int end = line.IndexOf('}', start);
					if (end > start) {
						retVal = line.Substring(start+1, end - start - 1);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Returns the lower-cased directive name: the text after the leading '{' up to the first
		/// ':', so "{Title:X}" gives "title"; with no ':', it runs up to '}', so "{soc}" gives
		/// "soc". A line with neither character throws, and ParseSong's per-line catch logs it and
		/// drops the line.
		/// </summary>
		private string getKeyWord(string line)
		{
			string retVal = null;
			
			if (!String.IsNullOrEmpty(line)) {
				string[] sLines = line.Split(':');
                if (sLines.Length > 1) {
                    retVal = sLines[0].Substring(1, sLines[0].Length - 1).ToLower();
                }
                else {
                    retVal = line.Substring(1, line.IndexOf('}') - 1).ToLower();
                }
			}
			
			return retVal;
		}

		#endregion

		#region IImporter members

		public Song ParseSong(string chordProText)
		{
			Song retVal = null;
			string strSongBody = string.Empty;
			ArrayList sbLines = new ArrayList();
			int pos = 0;

			char[] charsToTrim = "\r".ToCharArray();

            if (String.IsNullOrEmpty(chordProText)) {
                return null;
            }
            
			// Song Head
			//
			retVal = new Song();

			// Splitting on '\n' and then trimming '\r' accepts both LF and CRLF text.
			string[] sLines = chordProText.Split('\n');
			
			int i;
			bool addToLines;
			string line;
			string key;
			string value;
			bool foundClosingBracket;

			for (i = 0; i < sLines.Length; i++)
			{
				try
				{
					addToLines = true;
					line = sLines[i];
					line = line.TrimEnd(charsToTrim);

					if (!String.IsNullOrEmpty(line))
					{
						// We are at a directive
                        if (line.StartsWith("{"))
						{
							key = getKeyWord(line);

							if (!String.IsNullOrEmpty(key))
							{
								value = getValue(line);

								// Recognised header directives set Song fields and are left out of
								// the body; soc and eoc are also dropped, while any other
								// directive, such as a comment, stays as a body line.
								if (key == "t" || key.ToLower() == "title")
								{
									retVal.Title = value;
									addToLines = false;
								}
								else if (key == "su" || key.ToLower() == "subtitle")
								{
									retVal.SubTitle = value;
									addToLines = false;
								}
								else if (key == "k")
								{
									retVal.SongKey = value;
									addToLines = false;
								}
								else if (key == "d_t")
								{
									retVal.Tempo = Utils.getInt32Value(value, Common.DefaultTempo);
									addToLines = false;
								}
								else if (key == "d_ok")
								{
									retVal.TransposeKey = value;
									addToLines = false;
								}
								else if (key == "d_time")
								{
									retVal.Timing = value;
									addToLines = false;
								}
								else if (key == "d_ccli")
								{
									retVal.CCLI = value;
									addToLines = false;
								}
								else if (key == "d_artist")
								{
									retVal.Artist = value;
									addToLines = false;
								}
								else if (key == "d_author")
								{
									retVal.Credits = value;
									addToLines = false;
								}
								else if (key == "d_album")
								{
									retVal.AlbumName = value;
									addToLines = false;
								}
								else if (key == "f")
								{
									retVal.Copyright = value;
									addToLines = false;
								}
								else if (key == "soc" || key == "eoc")
								{
									addToLines = false;
								}
							}
						}
						// Check to see if we are at a chord line with brackets
						//
                        else if(line.Contains('[') && line.Contains(']'))
                        {
                            // add a space before opening brackets
							//
							foundClosingBracket = true;
							// Inserts a space before a '[' that directly follows ']' or is
							// followed by '|' or '/', so "[G][C]" becomes "[G] [C]"; pos jumps two
							// past each '[' so an inserted space doesn't make the same bracket be
							// found again. A '[' at index 0 is never changed.
							pos = 0;
							while (foundClosingBracket) 
							{
								// Find the bracket
								pos = line.IndexOf('[', pos);
								if (pos < 0) {
									foundClosingBracket = false; 
								}
								else
								{
									// insert a space before an opening bracket that follows a closing one or precedes '|' or '/'
									if (pos > 0) {
										if(line[pos-1] == ']' || line[pos+1] == '|' || line[pos+1] == '/') {
											line = line.Insert(pos," ");
										}
									}

									pos = pos + 2;
								}
							}
						}
					}
					else
					{
						addToLines = false;
					}

					// A line that threw is neither added nor fatal: the catch below logs it and
					// parsing continues with the next line.
					if (addToLines) {
						sbLines.Add(line);
					}
				}
				catch(Exception ex)
				{
					Logger.WriteToLog(ex);
				}
			}

			// Add new page directives
			
			// Default # of lines per page
			int itemsPerPage = 13;
			// Each round looks back from the page end toward pos for a directive other than
			// {define and inserts {newpage:} just before the nearest one, so a section starts a
			// new page; with none in range, the break goes at the page end. With 30 plain lines,
			// breaks land at 13 and 27, and the loop stops once no more than 13 lines remain from
			// pos on.
			int lineCount = 0;
			int pageEnd = 13;
			int pageStart = pageEnd;
			int li = pageStart;

			pos = 0;

			// if we have more lines than one "page"
			if (sbLines != null && sbLines.Count > itemsPerPage) 
			{
				// Get the currenct count of the  list
				lineCount = sbLines.Count;
				while ((pos + itemsPerPage) < lineCount) 
				{
					// We backup the loop to where we can insert a page directive.
					bool foundSpot = false;
					pageEnd = pageStart;
					
					// Make sure we don't fall off the list range
					while (li > pos && !foundSpot) 
					{
						// See if this line is a directive
						//
                        string currLine = sbLines[li].ToString();

						if(currLine.StartsWith("{") && !currLine.StartsWith("{define")) {
							foundSpot = true; // Found a directive
						}
						else
						{
							// Move up one line
                            li--;
							
							if (!currLine.StartsWith("{define"))
							{
								pageStart = li;
							}
						}
					}
								
					// With no directive in the page, break at the page end.
					if (!foundSpot) {
						pageStart = pageEnd;
					}

					// Insert the directive
					sbLines.Insert(pageStart, "{newpage:}");

					// Incremente linecount
					lineCount++;

					// Set the starting position
					pos = pageStart + 1;
		                    
					// Move our starting and ending line positions.
                    pageStart = pos + itemsPerPage;
                    // Clamping keeps the next look-back inside the list when the last page is
                    // short.
                    if (pageStart > sbLines.Count-1) {
                        pageStart = sbLines.Count - 1;
                    }
                    li = pageStart;
				}
			}

			// Rebuild Song Body
			for (int l=0; l < sbLines.Count; l++) { strSongBody = strSongBody + sbLines[l].ToString() + Environment.NewLine; }

			// Every body line, the last one included, ends with Environment.NewLine.
			retVal.Body = strSongBody;
			return retVal;
		}

		/// <summary>
		/// Doesn't throw for a missing, empty or unreadable file: failures come back in an IOResult
		/// with Successful false and the exception message in Result. bgWorker must not be null and
		/// must report progress, since the final ReportProgress(85) runs outside every try, on
		/// success and failure alike.
		/// </summary>
		public IOResult Import(string filePath, BackgroundWorker bgWorker)
		{
			IOResult retVal = new IOResult();

			// Make sure a file was passed in
			if (String.IsNullOrEmpty(filePath)) {
				retVal.Comments = "No file provided to import.";
				retVal.Result = null;
				retVal.Successful = false;
				return retVal;
			}

			// Make sure the file exists
			if (!File.Exists(filePath)) {
				retVal.Comments = "File " + Path.GetFileName(filePath) + " does not exist.";
				retVal.Result = null;
				retVal.Successful = false;
				return retVal;
			}

			// Get the file info
			try
			{
				string file = Path.GetFileNameWithoutExtension(filePath);
				int progress = 20;

				// Import Presentation
				//
				try
				{
					bgWorker.ReportProgress(progress, "Importing ChordPro Chart...");

					try
					{
						// Import the ChordPro Song
						string chordProText = File.ReadAllText(filePath);
							
						// An empty file is turned into an exception so it follows the same failure
						// path as a read error.
						if (String.IsNullOrEmpty(chordProText)) {
							throw new Exception("File: " + filePath + " contains no song data.");
						}
						
						Song song = ParseSong(chordProText);

						retVal.Results.Add(song);
								
						retVal.Successful = true;
						retVal.Comments = "Successfully imported " + song.Title;
					}
					catch(Exception ex)
					{
						Logger.WriteToLog(ex);
						// Rethrowing after logging lets the enclosing catch fill in the failure
						// fields of the result.
						throw ex;
					}
				}
				catch(Exception ex)
				{
					retVal.Comments = "Failed to import " + filePath + ".";
					retVal.Result = ex.Message;
					retVal.Successful = false;
				}
			}
			catch(Exception ex)
			{
				retVal.Comments = "Failed to import " + filePath + ".";
				retVal.Result = ex.Message;
				retVal.Successful = false;
			}


			bgWorker.ReportProgress(85, "Importing liveChord document...");

			return retVal;
		}

		#endregion

	}
}
