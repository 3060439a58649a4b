namespace alraFen.liveChord.liveLib.Classes.IO
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using alraFen.liveChord.liveLib;
    using alraFen.liveChord.liveLib.UI.Controls;

    internal class RtfExporter : IExporter
    {

        /// <summary>
        /// A new editor is assigned on each export that renders text. It is used only inside Export
        /// to build the document before saving.
        /// </summary>
        private LiveEditor liveEditor;

        /// <summary>
        /// Gets the name of the exporter.
        /// </summary>
        public string Name
        {
            get { return "Rtf Exporter"; }
        }

        /// <summary>
        /// Exports the specified song as an Rtf file with chords and lyrics.
        /// </summary>
        /// <param name="song">Song item to export</param>
        /// <param name="filePath">File name to export to</param>
        /// <param name="overwrite">Whether an existing file may be replaced.</param>
        /// <param name="bgWorker">The operation's background worker.</param>
        /// <returns></returns>
        public IOResult Export(Song song, string filePath, bool overwrite, BackgroundWorker bgWorker)
        {
            IOResult returnResult = new IOResult();

            if (song == null)
            {
                returnResult.Successful = false;
                returnResult.Comments = "No song provided to export.";
                return returnResult;
            }
            if (string.IsNullOrEmpty(filePath))
            {
                returnResult.Successful = false;
                returnResult.Comments = "No file name provided to export to.";
                return returnResult;
            }
            // With overwrite false, an existing file is left untouched. With overwrite true, a
            // failed delete is reported with the same already-exists message.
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
                        returnResult.Successful = false;
                        returnResult.Comments = "File " + filePath + " already exists.";
                        return returnResult;
                    }
                }
                else
                {
                    returnResult.Successful = false;
                    returnResult.Comments = "File " + filePath + " already exists.";
                    return returnResult;
                }
            }

            string folder = Path.GetDirectoryName(filePath);

            // If this check fails, nothing is written and the folder name is reported in Comments.
            if (Utils.VerifyDirectory(folder, true))
            {

                try
                {

                    string rtf = "";

                    // The global Nashville setting wins over transposition. Otherwise a song whose
                    // TransposeKey differs from its SongKey, say G transposed to A, is written
                    // transposed; a song with equal keys is written in its original key.
                    if (Common.ShowNashvilleNumbers)
                    {
                        rtf = Common.chordPro.ToRTF(song, EditKeyMode.NashvilleNumbers);
                    }
                    else if (song.TransposeKey != song.SongKey)
                    {
                        rtf = Common.chordPro.ToRTF(song, EditKeyMode.Transposed);
                    }
                    else
                    {
                        rtf = Common.chordPro.ToRTF(song, EditKeyMode.Original);
                    }

                    // If rendering returns null or empty, nothing is written and this method sets
                    // neither success nor failure.
                    if (!string.IsNullOrEmpty(rtf))
                    {
                        // The two leading newlines leave Lines[0] and Lines[1] empty, putting the
                        // title on Lines[2] and the tempo line on Lines[3]; the centering step
                        // relies on this. For Tempo 120 and TransposeKey A the second line reads
                        // "Tempo: 120  Key: A".
                        string title = Environment.NewLine + Environment.NewLine + song.Title + Environment.NewLine;
                        string tempo = "Tempo: " + song.Tempo + "  Key: " + song.TransposeKey + Environment.NewLine + Environment.NewLine + Environment.NewLine;

                        liveEditor = new LiveEditor();

                        // Each long dashed separator in the rendered text is replaced with a
                        // single space.
                        liveEditor.Text = rtf.Replace("--------------------------------------------------", " ");
                        liveEditor.SelectionStart = 0;
                        liveEditor.SelectionLength = 0;

                        Font titleFont = new Font("Arial", 12, FontStyle.Bold|FontStyle.Underline);
                        Font regularFont = new Font("Arial", 8);

                        // Both inserts start from the caret set to 0 above, so the header is
                        // placed in front of the song body.
                        liveEditor.InsertTextAsRtf(title, titleFont, RtfColor.Black);
                        liveEditor.InsertTextAsRtf(tempo, regularFont, RtfColor.Black);

                        // Center the title & key
                        liveEditor.SelectionStart = 0;
                        // The selection starts at 0 and spans the combined lengths of the title
                        // and tempo lines, so center alignment applies to the header block.
                        liveEditor.SelectionLength = liveEditor.Lines[2].Length + liveEditor.Lines[3].Length;
                        liveEditor.SelectionAlignment = HorizontalAlignment.Center;

                        // add some copyright information
                        liveEditor.SelectionStart = liveEditor.Rtf.Length;
                        liveEditor.InsertTextAsRtf("______________________________________________________________________________________________" + Environment.NewLine, regularFont, RtfColor.Black);

                        string copyright = song.Copyright.Replace("\r\n", "  ").Replace("\n", "  ");
                        liveEditor.InsertTextAsRtf(copyright + Environment.NewLine, regularFont, RtfColor.Black);
                        liveEditor.InsertTextAsRtf("liveChord - Interactive digital chord charts for studio and stage.", regularFont, RtfColor.Black);
                        

                        // Saved as RichText, so the fonts and alignment set above are kept in the
                        // file.
                        liveEditor.SaveFile(filePath, RichTextBoxStreamType.RichText);

                        returnResult.Successful = true;
                        returnResult.Comments = "Successfully saved song " + song.Title + ".";
                        returnResult.Result = "Successfully saved song " + song.Title + ".";
                    }
                }
                catch (Exception ex)
                {
                    returnResult.Successful = false;
                    // Result carries the full exception text, including the stack trace, while
                    // Comments holds only the short message.
                    returnResult.Result = ex.ToString();
                    returnResult.Comments = "Failed to save song to " + filePath;
                }
            }
            else
            {
                returnResult.Successful = false;
                returnResult.Comments = "Failed create output folder " + folder;
            }
            return returnResult;
        }

    }
}
