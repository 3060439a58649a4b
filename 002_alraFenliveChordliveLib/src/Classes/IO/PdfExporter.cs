/*
 * Exports a song's chart to a PDF file and reports the outcome in an IOResult instead of throwing.
 * Export first checks the song and path, then deletes or refuses an existing file according to
 * overwrite, and makes sure the output folder exists. It renders the chart text through
 * Common.chordPro.ToRTF, choosing the mode from the shared Common.ShowNashvilleNumbers setting and
 * the song's keys. It then lays out a title, a tempo and key line, the chart and a footer with
 * iTextSharp.
 */
using System;
using System.IO;
using System.ComponentModel;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace alraFen.liveChord.liveLib.Classes.IO
{
	/// <summary>
	/// Writes the song's chart as a PDF: title, tempo and key, the chart text in a fixed-width font
	/// so chords stay over their lyrics, and the copyright footer.
	/// </summary>
	class PdfExporter : IExporter
	{
		public string Name
		{
			get { return "Pdf Exporter"; }
		}

		/// <summary>
		/// Every early exit sets Successful to false and puts a readable reason in Comments;
		/// exceptions from rendering or writing are caught below and reported the same way.
		/// </summary>
		public IOResult Export( Song song, string filePath, bool overwrite, BackgroundWorker bgWorker )
		{
			IOResult result = new IOResult();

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

			// When overwrite is false, or when the delete fails, the same "already exists" message
			// is returned and the old file is left in place.
			if ( File.Exists( filePath ) )
			{
				if ( overwrite )
				{
					try
					{
						File.Delete( filePath );
					}
					catch
					{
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

			string szOutDir = Path.GetDirectoryName( filePath );
			// A false return ends the export with a message naming the folder, before any PDF is
			// opened.
			if ( Utils.VerifyDirectory( szOutDir, true ) == false )
			{
				result.Successful = false;
				result.Comments = "Failed create output folder " + szOutDir;
				return result;
			}

			try
			{
				string chordPro = "";
				// Nashville numbers take precedence over transposition. For example, a song in G
				// transposed to A renders as numbers while the setting is on, and as chords in A
				// otherwise.
				if ( Common.ShowNashvilleNumbers )
					chordPro = Common.chordPro.ToRTF( song, EditKeyMode.NashvilleNumbers );
				else if ( song.TransposeKey != song.SongKey )
					chordPro = Common.chordPro.ToRTF( song, EditKeyMode.Transposed );
				else
					chordPro = Common.chordPro.ToRTF( song, EditKeyMode.Original );

				// If the rendered text is empty, no file is written and the result goes back
				// without Successful or Comments being set here.
				if ( !string.IsNullOrEmpty( chordPro ) )
				{
					// A4 page with 40-point margins on the left, right, top and bottom.
					Document document = new Document( PageSize.A4, 40, 40, 40, 40 );
					using ( FileStream stream = new FileStream( filePath, FileMode.Create ) )
					{
						// Binding the writer before Open is what sends the document's content into
						// the stream.
						PdfWriter.GetInstance( document, stream );
						document.Open();

						Paragraph title = new Paragraph( song.Title, FontFactory.GetFont( FontFactory.HELVETICA_BOLD, 14 ) );
						title.Alignment = Element.ALIGN_CENTER;
						document.Add( title );

						Paragraph key = new Paragraph( "Tempo: " + song.Tempo + "  Key: " + song.TransposeKey + Environment.NewLine + Environment.NewLine, FontFactory.GetFont( FontFactory.HELVETICA, 8 ) );
						key.Alignment = Element.ALIGN_CENTER;
						document.Add( key );

						// The page-break marker becomes a space, so the PDF carries no breaks
						// taken from the chart, and CRLF line ends are reduced to a single \n.
						document.Add( new Paragraph( chordPro.Replace( Common.NewPage, " " ).Replace( "\r\n", "\n" ), FontFactory.GetFont( FontFactory.COURIER, 9 ) ) );

						document.Add( new Paragraph( "_________________________________________________________________________________________________"
							+ Environment.NewLine + song.Copyright.Replace( "\r\n", "  " ).Replace( "\n", "  " ) + Environment.NewLine
							+ "liveChord - Interactive digital chord charts for studio and stage.", FontFactory.GetFont( FontFactory.HELVETICA, 8 ) ) );

						// Close finishes the PDF while the stream is still open; the using block
						// disposes the stream afterwards.
						document.Close();
					}

					result.Successful = true;
					result.Comments = "Successfully saved song " + song.Title + ".";
					result.Result = "Successfully saved song " + song.Title + ".";
				}
			}
			catch ( Exception ex )
			{
				// The full exception text goes into Result and the path into Comments.
				result.Successful = false;
				result.Result = ex.ToString();
				result.Comments = "Failed to save song to " + filePath;
			}

			return result;
		}
	}
}
