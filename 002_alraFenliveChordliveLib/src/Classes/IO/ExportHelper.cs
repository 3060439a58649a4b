/*
 * Chooses an exporter from the target file's extension, compared case-insensitively, and hands the
 * song to it; .sng, .pdf, .txt and .rtf are handled, and anything else returns a failure message.
 * The exporter's own IOResult replaces the one built here, and any exception is logged with its
 * message put in Comments while Successful stays false.
 */
using System;

using System.ComponentModel;
using System.IO;

using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Classes.IO 
{
	public class ExportHelper
	{
		public static IOResult Export(Song song, string filePath, bool overwrite, BackgroundWorker bgWorker)
		{
			IOResult retVal = new IOResult();
			IExporter exporter = null;

			retVal.Successful = false;

			if (song == null) {
				retVal.Comments = "No song provided to export.";
				return retVal;
			}
		
			if (String.IsNullOrEmpty(filePath)) {
				retVal.Comments = "No file specified to export to.";
				return retVal;
			}

			try
			{
				FileInfo targetFile = new FileInfo(filePath);

				switch (targetFile.Extension.ToLower())
				{
					case(".sng"):
					{
						exporter = new SngExporter();
						break;
					}
					case(".pdf"):
					{
						exporter = new PdfExporter();
						break;
					}
					case(".txt"):
					{
						exporter = new TxtExporter();
						break;
					}
					case(".rtf"):
					{
						exporter = new RtfExporter();
						break;
					}
					default:
					{
						break;
					}
				}

				if (exporter != null) {
					retVal = exporter.Export(song, filePath, overwrite, bgWorker);
				}
				else
				{
					retVal.Comments = "liveChord cannot export to the chosen format.";
					retVal.Successful = false;
				}
			}
			catch(Exception ex){
				Logger.WriteToLog(ex.Message);
				retVal.Comments = ex.Message;
			}
			
			return retVal;
		}
	}
}
