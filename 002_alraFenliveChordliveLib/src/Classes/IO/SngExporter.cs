/*
 * Writes one Song to disk as XML through the typed xmlSong DataSet and reports the outcome in an
 * IOResult instead of throwing. Export runs in a fixed order: argument checks, then handling of an
 * existing file, then checking the target folder, then copying the fields into a single SONG row
 * and calling WriteXml. Each early exit sets Successful to false and puts a readable reason in
 * Comments. On a failure while writing, Result holds the exception text.
 */
using System;
using System.ComponentModel;
using System.IO;
using alraFen.liveChord.liveLib.Data;

namespace alraFen.liveChord.liveLib.Classes.IO
{
    class SngExporter : IExporter
    {
        public String Name
        {
            get
            {
                return "SNG Exporter";
            }
        }

        /// <summary>
        /// The bgWorker argument is not read, so no progress is reported. Every path returns the
        /// same IOResult instance.
        /// </summary>
        public IOResult Export(Song song, String filePath, Boolean overwrite, BackgroundWorker bgWorker)
        {
            IOResult thisResult = new IOResult();

            if (song == null)
            {
                thisResult.Successful = false;
                thisResult.Comments = "No song provided to export.";

                return thisResult;
            }

            if (String.IsNullOrEmpty(filePath))
            {
                thisResult.Successful = false;
                thisResult.Comments = "No file name provided to export to.";

                return thisResult;
            }

            // An existing file is never written over in place: without overwrite the export stops,
            // and with it the file is deleted first.
            if (File.Exists(filePath))
            {
                if (overwrite)
                {
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch
                    {
                        thisResult.Successful = false;
                        thisResult.Comments = "File " + filePath + " already exists.";
                        return thisResult;
                    }
                }
                else
                {
                    thisResult.Successful = false;
                    thisResult.Comments = "File " + filePath + " already exists.";
                    return thisResult;
                }
            }
            
            // For a bare file name such as "song.sng", GetDirectoryName gives an empty string, and
            // that value is what VerifyDirectory receives.
            String directory = Path.GetDirectoryName(filePath);

            // Nothing is written unless Utils.VerifyDirectory returns true for the folder, with
            // its second argument set to true.
            if (Utils.VerifyDirectory(directory, true))
            {                
                try
                {
                    // A new DataSet is built for each call, so the file holds exactly one SONG
                    // row.
                    xmlSong ds = new xmlSong();
                    xmlSong.SONGRow row = ds.SONG.NewSONGRow();
                    // Numeric, boolean and nullable fields go through Utils.getStringValue because
                    // the row's columns are strings.
                    row.SONG_ID = Utils.getStringValue(song.SongID);
                    row.TITLE = song.Title;
                    row.SUBTITLE = song.SubTitle;
                    row.TEMPO = Utils.getStringValue(song.Tempo);
                    row.ALBUM = song.AlbumName;
                    row.ARTIST = song.Artist;
                    row.BODY = song.Body;
                    row.CHORD_SIZE = Utils.getStringValue(song.ChordSize);
                    row.COMMENTS = Utils.getStringValue(song.Comment);
                    row.COPYRIGHT = Utils.getStringValue(song.Copyright);
                    row.COPYRIGHT2 = Utils.getStringValue(song.Copyright2);
                    row.COPYRIGHT3 = Utils.getStringValue(song.Copyright3);
                    row.CATEGORY = Utils.getStringValue(song.Category);
                    row.CENTER_ALIGN = Utils.getStringValue(song.CenterAlign);
                    // ALBUM and ARTIST are assigned a second time here, so these getStringValue
                    // results, not the raw values above, are what gets written.
                    row.ALBUM = Utils.getStringValue(song.AlbumName);
                    row.ARTIST = Utils.getStringValue(song.Artist);
                    row.TRACK = Utils.getStringValue(song.Track);
                    row.YEAR = Utils.getStringValue(song.Year);
                    row.STR_ATT_1 = Utils.getStringValue(song.sAtt1);
                    row.STR_ATT_2 = Utils.getStringValue(song.sAtt2);
                    row.STR_ATT_3 = Utils.getStringValue(song.sAtt3);
                    row.STR_ATT_4 = Utils.getStringValue(song.sAtt4);
                    row.STR_ATT_5 = Utils.getStringValue(song.sAtt5);
                    row.BOOL_ATT_1 = Utils.getStringValue(song.bAtt1);
                    row.BOOL_ATT_2 = Utils.getStringValue(song.bAtt2);
                    row.BOOL_ATT_3 = Utils.getStringValue(song.bAtt3);
                    row.BOOL_ATT_4 = Utils.getStringValue(song.bAtt4);
                    row.BOOL_ATT_5 = Utils.getStringValue(song.bAtt5);
                    row.INT_ATT_1 = Utils.getStringValue(song.iAtt1);
                    row.INT_ATT_2 = Utils.getStringValue(song.iAtt2);
                    row.INT_ATT_3 = Utils.getStringValue(song.iAtt3);
                    row.INT_ATT_4 = Utils.getStringValue(song.iAtt4);
                    row.INT_ATT_5 = Utils.getStringValue(song.iAtt5);
                    // Credits, Genre, SongKey and TransposeKey are assigned as they are, without
                    // the getStringValue conversion used for most other fields.
                    row.CREDITS = song.Credits;
                    row.GENRE = song.Genre;
                    row.KEY = song.SongKey;
                    row.LYRIC_SIZE = Utils.getStringValue(song.LyricSize);
                    row.METRONOME_ON = Utils.getStringValue(song.MetronomeOn);
                    row.SEGMENT_TITLE_SIZE = Utils.getStringValue(song.SegmentTitleSize);
                    row.TIMING = Utils.getStringValue(song.Timing);
                    row.TRANSPOSE_KEY = song.TransposeKey;
                    ds.SONG.AddSONGRow(row);
                    // WriteXml is called here with only a path and no XmlWriteMode argument. Any
                    // exception it raises lands in the catch below.
                    ds.WriteXml(filePath);
                    thisResult.Successful = true;
                    thisResult.Comments = "Successfully saved song " + song.Title + ".";
                    // On success Comments and Result carry the same message built from the song
                    // title.
                    thisResult.Result = "Successfully saved song " + song.Title + ".";
                }
                catch (Exception lEx)
                {
                    thisResult.Successful = false;
                    // Result receives the full exception text, including the stack trace, while
                    // Comments gets a short message naming the path.
                    thisResult.Result = lEx.ToString();
                    thisResult.Comments = "Failed to save song to " + filePath;
                }
            }
            else
            {
                thisResult.Successful = false;
                thisResult.Comments = "Failed create output folder " + directory;
            }

            return thisResult;
        }
    }
}
