/*
 * Picks an importer for a file from its extension and returns the outcome as an IOResult.
 * ImportHelper.Import checks the path, then hands the file and the BackgroundWorker to a concrete
 * IImporter. SngImporter then reads liveChord song XML, first with the current xmlSong schema and,
 * if that throws, with the older xmlSong_1 layout. On that fallback it copies the older row into a
 * row of the current schema, filling the columns the old layout lacks with fixed values. Either
 * way the row is mapped into a Song with defaults from Common and added to the result, while
 * progress is reported at 20, 60 and 85.
 */
using System;
using alraFen.liveChord.liveLib.Data;
using AppLimit.CloudComputing.SharpBox;
using System.IO;
using System.ComponentModel;
using alraFen.liveChord.liveLib.Classes;

namespace alraFen.liveChord.liveLib.Classes.IO
{
    public class ImportHelper
    {
        /// <summary>
        /// Returns a failed IOResult with a reason for an empty or missing path; otherwise the
        /// returned result is whatever the chosen importer built. The worker must have
        /// WorkerReportsProgress set, since BackgroundWorker.ReportProgress throws
        /// InvalidOperationException without it.
        /// </summary>
        public static IOResult Import(string filePath, BackgroundWorker bgWorker)
        {
            IOResult ioResult = new IOResult();
            // Starts as a failure so that both early exits and the catch below return Successful
            // false; a completed importer call replaces this object entirely.
            ioResult.Successful = false;

            if (string.IsNullOrEmpty(filePath))
            {
                ioResult.Comments = "No file specified to import.";
                return ioResult;
            }

            if (!File.Exists(filePath))
            {
                ioResult.Comments = "The specified file could not be found.";
                return ioResult;
            }

            try
            {
                FileInfo fi = new FileInfo(filePath);
                // FileInfo.Extension keeps the leading dot, and ToLower lets "Song.SNG" match
                // ".sng". A file with no extension yields "" and drops to the final else.
                if (fi.Extension.ToLower() == ".sng")
                {
                    IImporter importer = new SngImporter();
                    ioResult = importer.Import(filePath, bgWorker);
                }
                else if (fi.Extension.ToLower() == ".cho")
                {
                    IImporter importer = new ChoImporter();
                    ioResult = importer.Import(filePath, bgWorker);
                }
                else if (fi.Extension.ToLower() == ".lcc")
                {
                    IImporter importer = new LccImporter();
                    ioResult = importer.Import(filePath, bgWorker);
                }
                else if (fi.Extension.ToLower() == ".pdf")
                {
                    IImporter importer = new PdfImporter();
                    ioResult = importer.Import(filePath, bgWorker);
                    // This progress report runs only after the PDF importer has returned, at 90
                    // percent.
                    bgWorker.ReportProgress(90, "Reading Pdf document...");
                }
                else if (fi.Extension.ToLower() == ".doc" || fi.Extension.ToLower() == ".docx")
                {
                    IImporter importer = new OfficeImporter();
                    ioResult = importer.Import(filePath, bgWorker);
                }
                else if (fi.Extension.ToLower() == ".txt" || fi.Extension.ToLower() == ".rtf")
                {
                    IImporter importer = new TextImporter();
                    ioResult = importer.Import(filePath, bgWorker);
                }
                else
                {
                    // Any extension not listed above, including none, is read as plain text, the
                    // same way as .txt and .rtf.
                    IImporter importer = new TextImporter();
                    ioResult = importer.Import(filePath, bgWorker);
                }
            }
            catch (Exception ex)
            {
                // If an importer throws before its result is assigned, ioResult is still the
                // failed object created above, so the caller gets Successful false with the
                // exception message as Comments; the message is also written to the log.
                alraFen.liveChord.liveLib.Classes.Logger.WriteToLog(ex.Message);
                ioResult.Comments = ex.Message;
            }

            return ioResult;
        }
    }

    /// <summary>
    /// Imports a single song from a liveChord .sng XML file, accepting both the current and the
    /// older song layout.
    /// </summary>
    public class SngImporter : IImporter
    {
        #region IImporter Members

        public string Name
        {
            get { return "liveChord Sng Importer"; }
        }

        /// <summary>
        /// Returns str unless it is null or empty, then the default, with a null default turned
        /// into "". For example, (null, "Untitled") gives "Untitled" and ("", null) gives "". A
        /// whitespace-only str is returned unchanged.
        /// </summary>
        public string GetStringValue(string str, string defaultValue)
        {
            if (string.IsNullOrEmpty(defaultValue))
            {
                defaultValue = "";
            }

            if (string.IsNullOrEmpty(str))
            {
                return defaultValue;
            }
            return str;
        }

        public IOResult Import(string filePath, BackgroundWorker bgWorker)
        {
            IOResult ioResult = new IOResult();

            #region Parameter checking

            if (string.IsNullOrEmpty(filePath))
            {
                ioResult.Comments = "No file provided to import.";
                ioResult.Result = null;
                ioResult.Successful = false;
                return ioResult;
            }

            if (!File.Exists(filePath))
            {
                ioResult.Comments = "File " + Path.GetFileName(filePath) + " does not exist.";
                ioResult.Result = null;
                ioResult.Successful = false;
                return ioResult;
            }

            #endregion Parameter checking

            try
            {
                string fileName = Path.GetFileNameWithoutExtension(filePath);

                // Raised by 40 to 60 once the XML has been read. The final 85 report below runs on
                // every path past the parameter checks, including failures.
                int ProgressPercentage = 20;

                try
                {
                    bgWorker.ReportProgress(ProgressPercentage, "Importing liveChord song...");

                    xmlSong xmlSongV1 = new xmlSong();
                    xmlSong_1 xmlSongV1_1 = new xmlSong_1();
                    xmlSong.SONGRow songRow = null;

                    try
                    {
                        // Any exception from this read or from the row access below sends control
                        // to the older-layout fallback in the catch.
                        xmlSongV1.ReadXml(filePath);

                        // When the current schema reads cleanly but SONG holds zero rows or
                        // several, songRow stays null and nothing is imported, and no exception is
                        // raised to trigger the fallback.
                        if (xmlSongV1.SONG.Rows.Count == 1)
                        {
                            songRow = xmlSongV1.SONG[0];
                        }
                    }
                    catch (Exception ex2)
                    {
                        // The first failure is logged with full exception formatting before the
                        // retry. If the retry also throws, the catch after the mapping block
                        // reports the failure.
                        Logger.WriteToLog(ex2);

                        xmlSongV1_1.ReadXml(filePath);

                        // Only the first row of the old layout is used; an empty table throws here
                        // and ends in the failure handler.
                        xmlSong_1.SONGRow songrow_old = xmlSongV1_1.SONG[0];

                        // NewSONGRow gives a row with the current schema that is not added to the
                        // table; it serves only to carry values into the mapping below.
                        songRow = xmlSongV1.SONG.NewSONGRow();

                        // Columns the old layout lacks get empty strings, "false" flags, "-1"
                        // integers and year "0", matching the defaults the mapping below applies
                        // to missing values.
                        songRow.ALBUM = "";
                        songRow.ARTIST = "";
                        songRow.BODY = songrow_old.BODY;
                        songRow.BOOL_ATT_1 = "false";
                        songRow.BOOL_ATT_2 = "false";
                        songRow.BOOL_ATT_3 = "false";
                        songRow.BOOL_ATT_4 = "false";
                        songRow.BOOL_ATT_5 = "false";
                        songRow.CATEGORY = songrow_old.CATEGORY;
                        songRow.CENTER_ALIGN = songrow_old.CENTER_ALIGN;
                        songRow.CHORD_SIZE = songrow_old.CHORD_SIZE;
                        songRow.COMMENTS = songrow_old.COMMENTS;
                        songRow.COPYRIGHT = songrow_old.COPYRIGHT;
                        songRow.COPYRIGHT2 = songrow_old.COPYRIGHT2;
                        songRow.COPYRIGHT3 = songrow_old.COPYRIGHT3;
                        songRow.CREDITS = songrow_old.CREDITS;
                        songRow.GENRE = songrow_old.GENRE;
                        songRow.INT_ATT_1 = "-1";
                        songRow.INT_ATT_2 = "-1";
                        songRow.INT_ATT_3 = "-1";
                        songRow.INT_ATT_4 = "-1";
                        songRow.INT_ATT_5 = "-1";
                        songRow.KEY = songrow_old.KEY;
                        songRow.LYRIC_SIZE = songrow_old.LYRIC_SIZE;
                        songRow.METRONOME_ON = songrow_old.METRONOME_ON;
                        songRow.SEGMENT_TITLE_SIZE = songrow_old.SEGMENT_TITLE_SIZE;
                        songRow.SONG_ID = songrow_old.SONG_ID;
                        songRow.STR_ATT_1 = "";
                        songRow.STR_ATT_2 = "";
                        songRow.STR_ATT_3 = "";
                        songRow.STR_ATT_4 = "";
                        songRow.STR_ATT_5 = "";
                        songRow.SUBTITLE = songrow_old.SUBTITLE;
                        songRow.TEMPO = songrow_old.TEMPO;
                        songRow.TIMING = songrow_old.TIMING;
                        songRow.TITLE = songrow_old.TITLE;
                        songRow.TRACK = "";
                        songRow.TRANSPOSE_KEY = songrow_old.TRANSPOSE_KEY;
                        songRow.YEAR = "0";
                    }

                    // 20 + 40 = 60.
                    ProgressPercentage = ProgressPercentage + 40;
                    bgWorker.ReportProgress(ProgressPercentage, "Importing liveChord document...");

                    // A null row here means the current schema read succeeded but did not hold
                    // exactly one song.
                    if (songRow != null)
                    {
                        Song song = new Song();

                        // -1 is also the SongID the Song constructor gives a fresh song.
                        song.SongID = -1;
                        song.Title = GetStringValue(songRow.TITLE, "Untitled");
                        song.AlbumName = GetStringValue(songRow.ALBUM, "");
                        song.Artist = GetStringValue(songRow.ARTIST, "");
                        song.Body = GetStringValue(songRow.BODY, "");
                        // Numeric and boolean columns go through the Utils converters with a
                        // Common default; text columns go through GetStringValue.
                        song.ChordSize = Utils.getInt32Value(songRow.CHORD_SIZE, Common.DefaultChordSize);
                        song.Comment = GetStringValue(songRow.COMMENTS, "");
                        song.Copyright = GetStringValue(songRow.COPYRIGHT, "");
                        song.Copyright2 = GetStringValue(songRow.COPYRIGHT2, "");
                        song.Copyright3 = GetStringValue(songRow.COPYRIGHT3, "");
                        song.Credits = GetStringValue(songRow.CREDITS, "");
                        song.Category = GetStringValue(songRow.CATEGORY, "");
                        song.CenterAlign = Utils.getBoolValue(songRow.CENTER_ALIGN, Common.DefaultCenterAlign);
                        song.Genre = GetStringValue(songRow.GENRE, Common.DefaultGenre);
                        song.LyricSize = Utils.getInt32Value(songRow.LYRIC_SIZE, Common.DefaultLyricSize);
                        song.MetronomeOn = Utils.getBoolValue(songRow.METRONOME_ON, Common.DefaultShowMetronome);
                        song.SegmentTitleSize = Utils.getInt32Value(songRow.SEGMENT_TITLE_SIZE, Common.DefaultSegmentTitleSize);
                        song.SongKey = GetStringValue(songRow.KEY, Common.DefaultKey);
                        song.SubTitle = GetStringValue(songRow.SUBTITLE, "");
                        song.Tempo = Utils.getInt32Value(songRow.TEMPO, Common.DefaultTempo);
                        song.Timing = GetStringValue(songRow.TIMING, Common.DefaultTiming);
                        // Must come after SongKey, since an empty TRANSPOSE_KEY falls back to it.
                        // For example, KEY "G" with no TRANSPOSE_KEY gives TransposeKey "G"; if
                        // both are empty, both end up as Common.DefaultKey.
                        song.TransposeKey = GetStringValue(songRow.TRANSPOSE_KEY, song.SongKey);
                        song.Track = GetStringValue(songRow.TRACK, "");
                        song.Year = Utils.getInt32Value(songRow.YEAR, 0);
                        song.sAtt1 = GetStringValue(songRow.STR_ATT_1, "");
                        song.sAtt2 = GetStringValue(songRow.STR_ATT_2, "");
                        song.sAtt3 = GetStringValue(songRow.STR_ATT_3, "");
                        song.sAtt4 = GetStringValue(songRow.STR_ATT_4, "");

                        // sAtt4 is read as a comma-separated list, and each piece becomes a
                        // SongAttribute with its position. "Fast,Opening" yields (0,"Fast","") and
                        // (1,"Opening",""); ",," yields three attributes with empty text.
                        if (!string.IsNullOrEmpty(song.sAtt4))
                        {
                            string[] arr = song.sAtt4.Split(',');
                            // string.Split never returns null and always returns at least one
                            // element, so this check passes whenever sAtt4 is non-empty.
                            if (arr != null && arr.Length > 0)
                            {
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    SongAttribute songAttribute = new SongAttribute(i, arr[i], "");
                                    song.AddSongAttribute(songAttribute);
                                }
                            }
                        }

                        song.sAtt5 = GetStringValue(songRow.STR_ATT_5, "");
                        song.bAtt1 = Utils.getBoolValue(songRow.BOOL_ATT_1, false);
                        song.bAtt2 = Utils.getBoolValue(songRow.BOOL_ATT_2, false);
                        song.bAtt3 = Utils.getBoolValue(songRow.BOOL_ATT_3, false);
                        song.bAtt4 = Utils.getBoolValue(songRow.BOOL_ATT_4, false);
                        song.bAtt5 = Utils.getBoolValue(songRow.BOOL_ATT_5, false);
                        song.iAtt1 = Utils.getInt32Value(songRow.INT_ATT_1, -1);
                        song.iAtt2 = Utils.getInt32Value(songRow.INT_ATT_2, -1);
                        song.iAtt3 = Utils.getInt32Value(songRow.INT_ATT_3, -1);
                        song.iAtt4 = Utils.getInt32Value(songRow.INT_ATT_4, -1);
                        song.iAtt5 = Utils.getInt32Value(songRow.INT_ATT_5, -1);
                        song.IsInSongSet = false;

                        // Successful and the comment are set only after the song has been added,
                        // so a failure in the mapping above leaves no song in Results.
                        ioResult.Results.Add(song);
                        ioResult.Successful = true;
                        ioResult.Comments = "Successfully imported " + song.Title;
                    }
                }
                catch (Exception ex)
                {
                    // The full path goes into Comments and the exception message into Result, in
                    // place of a song.
                    ioResult.Comments = "Failed to import " + filePath + ".";
                    ioResult.Result = ex.Message;
                    ioResult.Successful = false;
                }
            }
            catch (Exception ex)
            {
                // Gives the same failure result as the inner handler, for anything thrown before
                // the inner try starts.
                ioResult.Comments = "Failed to import " + filePath + ".";
                ioResult.Result = ex.Message;
                ioResult.Successful = false;
            }

            // Reported after success and failure alike, so the caller's progress always reaches 85
            // when the method returns normally.
            bgWorker.ReportProgress(85, "Importing liveChord document...");
            return ioResult;
        }

        #endregion IImporter Members
    }
}
