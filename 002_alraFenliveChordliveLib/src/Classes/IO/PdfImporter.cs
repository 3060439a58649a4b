/*
 * Turns a PDF file into an import result. Import checks the path and hands the file to
 * CreateCompatiblePdf, which uses iTextSharp to copy every page into a new PDF 1.4 file with a
 * GUID name. Import then loads that copy with PDFBox and extracts its plain text. On success the
 * text goes into Result, and a Song filled with Common defaults and titled after the source file
 * is added to Results. The finally block deletes the temporary copy and closes the PDFBox document
 * whatever the outcome, and progress is reported to the caller's BackgroundWorker along the way.
 */
using System;
using alraFen.liveChord.liveLib;

namespace alraFen.liveChord.liveLib.Classes.IO
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using org.pdfbox.pdmodel;
    using org.pdfbox.util;
    using iTextSharp.text.pdf;
    using iTextSharp.text;

    /// <summary>
    /// The PdfImporter class imports musical text from a Pdf file and 
    /// creates a Song object from it.
    /// </summary>
    public class PdfImporter : IImporter
    {
        #region IImporter Members

        /// <summary>
        /// Gets the name of the importer.
        /// </summary>
        public string Name
        {
            get { return "Pdf Importer"; }
        }

        /// <summary>
        /// Imports the file into a Song item.
        /// </summary>
        /// <param name="filePath">Full path to the file to import.</param>
        /// <param name="bgWorker">The operation's background worker.</param>
        /// <returns>Song</returns>
        public IOResult Import(string filePath, BackgroundWorker bgWorker)
        {
            IOResult results = new IOResult();
            // Declared outside the try so the finally block can find and delete the temporary copy
            // named in its Result.
            IOResult preparePdfResult = null;

            PDFTextStripper stripper = null;
            // Declared here so the finally block can close it even when text extraction throws.
            PDDocument pdDoc = null;
            string fileNoExt = "";

            // Both guard clauses return before any temporary file exists, so these paths need no
            // cleanup.
            if (string.IsNullOrEmpty(filePath))
            {
                results.Comments = "No file provided to import.";
                results.Result = null;
                results.Successful = false;
                return results;
            }

            if (!File.Exists(filePath))
            {
                results.Comments = "File " + System.IO.Path.GetFileName(filePath) + " does not exist.";
                results.Result = null;
                results.Successful = false;
                return results;
            }


            try
            {
                // Taken before filePath is reassigned below, so a source named Amazing Grace.pdf
                // gives the song title Amazing Grace.
                fileNoExt = Path.GetFileNameWithoutExtension(filePath);

                // Try to create a PDF 1.4 file that pdfbox can work with...
                preparePdfResult = CreateCompatiblePdf(filePath, null);

                // ReportProgress throws if the worker does not have WorkerReportsProgress enabled.
                // Here that exception is caught below and becomes a failed result.
                bgWorker.ReportProgress(40, "Preparing Pdf document...");

                if (preparePdfResult != null && preparePdfResult.Successful)
                {
                    try
                    {
                        // From here on, filePath names the temporary 1.4 copy, so the messages
                        // below report that path rather than the one passed in.
                        filePath = preparePdfResult.Result;

                        pdDoc = PDDocument.load(filePath);
                        stripper = new PDFTextStripper();

                        // The raw text is returned in Result next to the Song, so callers read the
                        // chord text from Result and the song settings from Results.
                        results.Result = stripper.getText(pdDoc);

                        bgWorker.ReportProgress(60, "Reading Pdf document...");

                        // A document that yields null or empty text is reported as a failed
                        // import, and no Song is added.
                        if (!string.IsNullOrEmpty(results.Result))
                        {
                            // Prepare a song ready for import into the DB.
                            Song song = new Song();
                            // Only the title comes from the file. Key, transpose key, genre,
                            // sizes, tempo, timing and metronome all take Common defaults, and
                            // SongID is set to -1.
                            song.Title = fileNoExt;
                            song.SongKey = Common.DefaultKey;
                            song.TransposeKey = Common.DefaultKey;
                            song.Genre = Common.DefaultGenre;
                            song.CenterAlign = false;
                            song.ChordSize = (decimal)Common.DefaultChordSize;
                            song.IsInSongSet = false;
                            song.LyricSize = (decimal)Common.DefaultLyricSize;
                            song.MetronomeOn = Common.DefaultShowMetronome;
                            song.SegmentTitleSize = (decimal)Common.DefaultSegmentTitleSize;
                            song.SongID = -1;
                            song.Tempo = Common.DefaultTempo;
                            song.Timing = Common.DefaultTiming;

                            results.Results.Add(song);

                            results.Successful = true;
                            results.Comments = "Successfully imported " + filePath + ".";
                        }
                        else
                        {
                            results.Successful = false;
                            results.Comments = "Failed to import " + filePath + ".";
                        }
                    }
                    catch (Exception ex)
                    {
                        results.Comments = "Failed to import " + filePath + ".";
                        results.Result = ex.Message;
                        results.Successful = false;
                    }
                }
                else
                {
                    // If a compatible file was not created, the user will be informed by preparePdfResult.Comment.
                    if (preparePdfResult == null)
                    {
                        // Reached only when CreateCompatiblePdf returns null. The early return
                        // still runs the finally block.
                        results.Comments = "Failed to import the PDF file.  It may not be a compatible format." + Environment.NewLine +
                                           "Try opening it with Adobe Acrobat and saving it as a version 1.4 file.";
                        results.Successful = false;
                        results.Result = null;
                        return results;
                    }

                    // Passes a conversion failure through unchanged, so Result holds the
                    // iTextSharp exception message, or null from one of its guard clauses.
                    results.Comments = preparePdfResult.Comments;
                    results.Result = preparePdfResult.Result;
                    results.Successful = preparePdfResult.Successful;
                }

            }
            catch (Exception ex)
            {
                // Catches exceptions outside the inner try, such as one from the first
                // ReportProgress call.
                results.Comments = "Failed to import " + filePath + ".";
                results.Result = ex.Message;
                results.Successful = false;
            }

            finally
            {
                // Clean up any temp file...
                if (preparePdfResult != null && !string.IsNullOrEmpty(preparePdfResult.Result))
                {
                    // After a failed conversion, Result holds a message rather than a path. The
                    // existence check keeps that text from being treated as a file to delete.
                    if (File.Exists(preparePdfResult.Result))
                    {
                        try
                        {
                            // Delete failures are ignored, so cleanup cannot change the outcome
                            // already stored in results.
                            File.Delete(preparePdfResult.Result);
                        }
                        catch { }
                    }
                }
                
                // Done with all pdf files...
                if (pdDoc != null)
                {
                    // Runs after an exception as well as on success.
                    pdDoc.close();
                }
            }

            // This call sits outside any try block, so a null bgWorker or a failing report here
            // throws to the caller.
            bgWorker.ReportProgress(80, "Preparing Pdf document...");

            return results;
        }
        /// <summary>
        /// Rewrites a PDF page by page into a new PDF 1.4 file. On success Result holds the new
        /// file's full path; on failure it holds an error message. A null, empty or missing
        /// workingFolder falls back to the system temp folder.
        /// </summary>
        private static IOResult CreateCompatiblePdf(string filename, string workingFolder)
        {
            IOResult results = new IOResult();

            if (string.IsNullOrEmpty(filename))
            {
                results.Comments = "No pdf file was specified to import.";
                results.Result = null;
                results.Successful = false;
                return results;
            }

            if (!File.Exists(filename))
            {
                results.Comments = "PDF file " + filename + " does not exist.";
                results.Result = null;
                results.Successful = false;
                return results;
            }

            if (string.IsNullOrEmpty(workingFolder))
            {
                workingFolder = Path.GetTempPath();
            }

            if (!Directory.Exists(workingFolder))
            {
                workingFolder = Path.GetTempPath();
            }

            try
            {

                // A fresh GUID per call keeps repeated or concurrent imports from writing to the
                // same temporary file.
                string fullFilePath = Path.Combine(workingFolder, Guid.NewGuid().ToString() + ".pdf");

                PdfReader reader = new PdfReader(filename);
                int n = reader.NumberOfPages;

                // The document starts at page 1's rotated size. Each page below resets the size
                // before NewPage, so a file with mixed page sizes keeps them.
                Document document = new Document(reader.GetPageSizeWithRotation(1));
                PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(fullFilePath, FileMode.Create));

                // Set the pdf version to 1.4
                writer.SetPdfVersion(PdfWriter.PdfVersion14);
                document.Open();

                PdfContentByte cb = writer.DirectContent;
                PdfImportedPage page;
                int rotation;
                int i = 0;

                // iTextSharp numbers pages from 1, so i is incremented before use: with 3 pages
                // the loop copies pages 1, 2 and 3.
                while (i < n)
                {
                    i++;
                    document.SetPageSize(reader.GetPageSizeWithRotation(i));
                    document.NewPage();
                    page = writer.GetImportedPage(reader, i);
                    rotation = reader.GetPageRotation(i);
                    // A page rotated 90 or 270 is drawn with matrix (0, -1, 1, 0, 0, h), where h
                    // is the rotated page height. This maps a point (x, y) to (y, h - x), turning
                    // the content a quarter turn while keeping it on the page.
                    if (rotation == 90 || rotation == 270)
                    {
                        cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(i).Height);
                    }
                    else
                    {
                        // Any other rotation value, including 0 and 180, is copied with the
                        // identity matrix at the origin.
                        cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                    }
                }

                // Closing the document finishes the PDF before its path is handed back to Import.
                document.Close();

                results.Successful = true;
                results.Result = fullFilePath;
                results.Comments = "The PDF file was successfully converted.";
            }
            catch (Exception ex)
            {
                // Import copies this message into its own result when conversion fails.
                results.Comments = "Failed to convert PDF file " + filename + ".";
                results.Result = ex.Message;
                results.Successful = false;
            }

            return results;

        }

        #endregion
    }
}
