/*
 * Turns a plain text file into a new Song that carries only the file name as title plus program
 * defaults, and returns the raw text in IOResult.Result for the caller to place in the song.
 * Nothing is written to the song database here; the Song is only added to the result list.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace alraFen.liveChord.liveLib.Classes.IO
{
    public class TextImporter : IImporter
    {
        #region IImporter Members

        /// <summary>
        /// Gets the name of this importer.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get { return "Text Importer"; } }

        public IOResult Import(string filePath, BackgroundWorker bgWorker)
        {
            IOResult result = new IOResult();
            string fileName = "";

            // Unlike the chart importer, no file extension is checked, so any existing file is
            // read.
            if (String.IsNullOrEmpty(filePath))
            {
                result.Comments = "No file provided to import.";
                result.Result = null;
                result.Successful = false;
                return result;
            }

            if (!File.Exists(filePath))
            {
                result.Comments = "File " + Path.GetFileName(filePath) + " does not exist.";
                result.Result = null;
                result.Successful = false;
                return result;
            }

            try
            {
                fileName = Path.GetFileNameWithoutExtension(filePath);

                try
                {
                    string text = File.ReadAllText(filePath);
                    // Progress is reported at 40 after reading and at 85 before returning.
                    bgWorker.ReportProgress(40, "Importing text document...");
                    // An empty file gives a failed result rather than an empty song.
                    if (!String.IsNullOrEmpty(text))
                    {
                        // The text to and from old liveChord files was the chords and
                        // lyrics; no segments at all.
                        Song newSong = new Song();
                        // The title is the file name without its extension; e.g.
                        // C:\charts\Amazing.txt gives Amazing.
                        newSong.Title = fileName;
                        newSong.SongKey = Common.DefaultKey;
                        newSong.TransposeKey = Common.DefaultKey;
                        newSong.Genre = Common.DefaultGenre;
                        newSong.CenterAlign = false;
                        newSong.ChordSize = Common.DefaultChordSize;
                        newSong.IsInSongSet = false;
                        newSong.LyricSize = Common.DefaultLyricSize;
                        newSong.MetronomeOn = Common.DefaultShowMetronome;
                        newSong.SegmentTitleSize = Common.DefaultSegmentTitleSize;
                        newSong.SongID = -1;
                        newSong.Tempo = Common.DefaultTempo;
                        newSong.Timing = Common.DefaultTiming;

                        // Add the new song to the results list...
                        result.Results.Add(newSong);

                        // The whole file text travels in Result, not in the Song, because the song
                        // gets no segments or lyrics here.
                        result.Result = text;
                        result.Successful = true;
                        result.Comments = "Successfully imported " + filePath + ".";
                    }
                    else
                    {
                        result.Successful = false;
                        result.Comments = "Failed to import " + filePath + ".";
                    }
                }
                catch (Exception ex)
                {
                    // Both catch blocks build the same failed result, with the exception message
                    // in Result.
                    result.Comments = "Failed to import " + filePath + ".";
                    result.Result = ex.Message;
                    result.Successful = false;
                }
            }
            catch (Exception ex)
            {
                result.Comments = "Failed to import " + filePath + ".";
                result.Result = ex.Message;
                result.Successful = false;
            }

            // This final report runs on every path past the early returns, whether the import
            // succeeded or not.
            bgWorker.ReportProgress(85, "Importing text document...");
            return result;
        }

        #endregion
    }
}
